/*
 * Binds message type 50181 to this class; reading and writing add nothing to what the base does,
 * so it has no payload fields here.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50181)]
	public class s2c_set_curpet_res : Protocol_base
	{
	
		public const ushort t_msg_type = 50181;
		public s2c_set_curpet_res()
		{
			msg_type_ = 50181;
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
