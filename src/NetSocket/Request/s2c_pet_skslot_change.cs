/*
 * Decodes message 50194 into a 16-bit petid followed by a 4-bit sslot (0 to 15), both always
 * present; note that the name-change message carries its id in 12 bits.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50194)]
	public class s2c_pet_skslot_change : Protocol_base
	{
	
		public const ushort t_msg_type = 50194;
		/// <summary>
		/// pet id
		/// </summary>
		public uint petid;
		/// <summary>
		/// s sslot
		/// </summary>
		public uint sslot;
		public s2c_pet_skslot_change()
		{
			msg_type_ = 50194;
		}


		public override byte[] writebyte()
		{
			base.writebyte();
			
			
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			petid = buff.read_uint(16);
			
			sslot = buff.read_uint(4);
			
			
			return this;
		}
	
	}
}
