/*
 * Registers message 50218 via the attribute, the constant and the constructor, which must match;
 * it decodes and writes nothing past the base.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50218)]
	public class s2c_clan_dismiss : Protocol_base
	{
	
		public const ushort t_msg_type = 50218;
		public s2c_clan_dismiss()
		{
			msg_type_ = 50218;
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
