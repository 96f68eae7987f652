/*
 * Registers message 50196 through the attribute, the constant and the constructor, which must
 * agree; decoding and encoding stop at the base.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50196)]
	public class s2c_pet_mod_exp : Protocol_base
	{
	
		public const ushort t_msg_type = 50196;
		public s2c_pet_mod_exp()
		{
			msg_type_ = 50196;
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
