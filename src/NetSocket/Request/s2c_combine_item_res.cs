/*
 * Decodes the result of merging item stacks. When the 16-bit res equals 1, it fills to with a
 * target id and a 10-bit count, then frm with a source id and a 32-bit left value. Any other
 * result leaves both objects null.
 */
using System;


namespace NetSocket.Request
{
	[MessagePortal(s2c_combine_item_res.t_msg_type)]
	public class s2c_combine_item_res : Protocol_base
	{
		
		public const ushort t_msg_type = 50067;
		public Int32 res;
		public toC to;
		public frmC frm;

		public s2c_combine_item_res()
		{
			 msg_type_ = s2c_combine_item_res.t_msg_type;
			

		}

		public override byte[] writebyte()
		{
			
			base.writebyte();
			return ms.OutByte();
					
		}

		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);

			if(buff.read_bits_available()>=16)
			{res=buff.read_int(16);
				if(res==(Int32)1)
				{to = new toC();
				to.id=buff.read_uint(32);
				to.cnt=buff.read_uint(10);
				frm = new frmC();
				frm.id=buff.read_uint(32);
				frm.left=buff.read_uint(32);
				}

			}
			return this;
		}
		public class toC
		{
			public UInt32 id;
			public UInt32 cnt;
		}

		public class frmC
		{
			public UInt32 id;
			public UInt32 left;
		}
	}
}
