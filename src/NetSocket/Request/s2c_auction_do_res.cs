/*
 * Registers message 50205 through the attribute, the constant and the constructor, which must
 * agree; reading and writing add nothing beyond the base.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50205)]
	public class s2c_auction_do_res : Protocol_base
	{
	
		public const ushort t_msg_type = 50205;
		public s2c_auction_do_res()
		{
			msg_type_ = 50205;
		}


		public override byte[] writebyte()
		{
			base.writebyte();
			
			
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			
			
			return this;
		}
	
	}
}
