/*
 * Registers message 50195 via the attribute, the constant and the constructor, which must match;
 * it decodes and writes nothing past the base.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50195)]
	public class s2c_pet_learn_skil : Protocol_base
	{
	
		public const ushort t_msg_type = 50195;
		public s2c_pet_learn_skil()
		{
			msg_type_ = 50195;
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
