/*
 * Registers message 50182 through the attribute, the constant and the constructor, which must
 * agree; decoding and encoding stop at the base.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50182)]
	public class s2c_set_petname_res : Protocol_base
	{
	
		public const ushort t_msg_type = 50182;
		public s2c_set_petname_res()
		{
			msg_type_ = 50182;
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
