/*
 * Decodes message 50202 into inherited auction-item fields: auction type, a 24-bit cid and the
 * item id always, then optional gld_cost, yb_cost and item, each behind its own presence bit.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50202)]
	public class s2c_buy_auc_itm_res : auc_itm
	{
	
		public const ushort t_msg_type = 50202;
		public s2c_buy_auc_itm_res()
		{
			msg_type_ = 50202;
		}


		public override byte[] writebyte()
		{
			base.writebyte();
			
			
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			auctp = buff.read_uint(4);
			
			cid = buff.read_uint(24);
			
			itmid = buff.read_uint(32);
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			this.gld_cost = (int)buff.read_uint(32);
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			this.yb_cost = (int)buff.read_uint(32);
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			// The item's layout is decoded by ProtoCodec.read_ItemInfo, and it is the last field
			// read.
			this.itm = ProtoCodec.read_ItemInfo(buff);
			}
			
			
			return this;
		}
	
	}
}
