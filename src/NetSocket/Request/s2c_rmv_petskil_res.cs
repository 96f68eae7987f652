/*
 * Registers message 50186 via the attribute, the constant and the constructor, which must match;
 * it decodes and writes nothing past the base.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50186)]
	public class s2c_rmv_petskil_res : Protocol_base
	{
	
		public const ushort t_msg_type = 50186;
		public s2c_rmv_petskil_res()
		{
			msg_type_ = 50186;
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
