/*
 * Decodes the reply to an equipment change: a 16-bit result and, when it is 1, an optional added
 * item id and an optional list of removed item ids. Each part sits behind its own presence flag,
 * so either add or rmv can remain null.
 */
using System;
using System.Collections.Generic;


namespace NetSocket.Request
{
	[MessagePortal(s2c_change_eqp_res.t_msg_type)]
	public class s2c_change_eqp_res : Protocol_base
	{
		
		public const ushort t_msg_type = 50069;
		public Int32 res;
		public addC add;
		public List<rmvC>	rmv;

		public s2c_change_eqp_res()
		{
			 msg_type_ = s2c_change_eqp_res.t_msg_type;
			

		}

		public override byte[] writebyte()
		{
			
			base.writebyte();
			return ms.OutByte();
					
		}

		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			UInt32 cntrmv = 0,nNvko0 =0;
			if(buff.read_bits_available()>=16)
			{res=buff.read_int(16);
				if(res==(Int32)1)
				{if(buff.read_bits_available()>1 && buff.read_bool()){add = new addC();
					add.id=buff.read_uint(32);}
				// The removal count is 2 bits wide, so at most 3 ids of 32 bits follow; the count
				// is read only when the flag is set and at least 2 bits remain.
				if(buff.read_bits_available()>1 && buff.read_bool() && buff.read_bits_available()>=2)
				{cntrmv = buff.read_uint(2);rmv = new List<rmvC>();
					for(nNvko0=0;nNvko0<cntrmv;nNvko0++)
					{
					var strarrNvko0 =new rmvC();
					strarrNvko0.id=buff.read_uint(32);rmv.Add(strarrNvko0);}}

				}

			}
			return this;
		}
		public class addC
		{
			public UInt32 id;
		}

		public class rmvC
		{
			public UInt32 id;
		}
	}
}
