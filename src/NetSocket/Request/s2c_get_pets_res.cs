/*
 * Registers message 50183 through the attribute, the constant and the constructor, which must
 * agree; decoding and encoding stop at the base.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50183)]
	public class s2c_get_pets_res : Protocol_base
	{
	
		public const ushort t_msg_type = 50183;
		public s2c_get_pets_res()
		{
			msg_type_ = 50183;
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
