/*
 * Decodes the reply to a forge transfer between two items. It reads a 16-bit result and, only if
 * that is 1, the 24-bit gold cost, the source and target ids, the forge values and a bound flag.
 */
using System;


namespace NetSocket.Request
{
	[MessagePortal(s2c_eqp_frg_trans_res.t_msg_type)]
	public class s2c_eqp_frg_trans_res : Protocol_base
	{
		
		public const ushort t_msg_type = 50059;
		public Int32 res;
		public UInt32 gld_cost;
		public UInt32 frmid;
		public UInt32 toid;
		public UInt32 flvl;
		public UInt32 fpt;
		public UInt32 fp;
		public UInt32 exatt;
		public UInt32 flag;
		public bool	bnd;

		public s2c_eqp_frg_trans_res()
		{
			 msg_type_ = s2c_eqp_frg_trans_res.t_msg_type;
			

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
				{gld_cost=buff.read_uint(24);
				frmid=buff.read_uint(32);
				toid=buff.read_uint(32);
				flvl=buff.read_uint(5);
				fpt=buff.read_uint(30);
				fp=buff.read_uint(22);
				exatt=buff.read_uint(22);
				flag=buff.read_uint(24);
				bnd=buff.read_bool();
				}

			}
			return this;
		}
	}
}
