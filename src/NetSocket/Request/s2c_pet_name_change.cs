/*
 * Decodes message 50192 into a 12-bit iid (0 to 4095) followed by a name string; both are always
 * present, and writing adds nothing past the base output.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50192)]
	public class s2c_pet_name_change : Protocol_base
	{
	
		public const ushort t_msg_type = 50192;
		/// <summary>
		/// iid
		/// </summary>
		public uint iid;
		/// <summary>
		/// pet name
		/// </summary>
		public string name;
		public s2c_pet_name_change()
		{
			msg_type_ = 50192;
		}


		public override byte[] writebyte()
		{
			base.writebyte();
			
			
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			iid = buff.read_uint(12);
			
			name = buff.read_str();
			
			
			return this;
		}
	
	}
}
