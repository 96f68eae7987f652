/*
 * Decodes the result of selling an item: a 16-bit res and, only when res is 1, the item's 32-bit
 * id and a 24-bit earn value (0 to 16777215). Any other result leaves id and earn at their
 * defaults.
 */
using System;


namespace NetSocket.Request
{
	[MessagePortal(s2c_sell_item_res.t_msg_type)]
	public class s2c_sell_item_res : Protocol_base
	{
		
		public const ushort t_msg_type = 50063;
		public Int32 res;
		public UInt32 id;
		public UInt32 earn;

		public s2c_sell_item_res()
		{
			 msg_type_ = s2c_sell_item_res.t_msg_type;
			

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
				{id=buff.read_uint(32);
				earn=buff.read_uint(24);
				}

			}
			return this;
		}
	}
}
