/*
 * Decodes message 50201 into only the inherited auctp (4 bits) and itmid (32 bits); every other
 * auction-item field keeps its initial value.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50201)]
	public class s2c_rmv_auc_itm_res : auc_itm
	{
	
		public const ushort t_msg_type = 50201;
		public s2c_rmv_auc_itm_res()
		{
			msg_type_ = 50201;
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
			
			itmid = buff.read_uint(32);
			
			
			return this;
		}
	
	}
}
