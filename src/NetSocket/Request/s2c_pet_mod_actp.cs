/*
 * Binds message type 50197 to this class; reading and writing add nothing to what the base does,
 * so it has no payload fields here.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50197)]
	public class s2c_pet_mod_actp : Protocol_base
	{
	
		public const ushort t_msg_type = 50197;
		public s2c_pet_mod_actp()
		{
			msg_type_ = 50197;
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
