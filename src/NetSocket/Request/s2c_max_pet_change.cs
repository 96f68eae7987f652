/*
 * Decodes message 50193 into maxpet, a single 6-bit field whose value ranges from 0 to 63; writing
 * adds nothing beyond the base output.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50193)]
	public class s2c_max_pet_change : Protocol_base
	{
	
		public const ushort t_msg_type = 50193;
		/// <summary>
		/// max pet num
		/// </summary>
		public uint maxpet;
		public s2c_max_pet_change()
		{
			msg_type_ = 50193;
		}


		public override byte[] writebyte()
		{
			base.writebyte();
			
			
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			maxpet = buff.read_uint(6);
			
			
			return this;
		}
	
	}
}
