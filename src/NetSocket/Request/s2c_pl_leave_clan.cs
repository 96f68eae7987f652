/*
 * Decodes message 50214 into a 24-bit cid, a one-bit forced flag, and an optional name that stays
 * null when its presence bit is clear.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50214)]
	public class s2c_pl_leave_clan : Protocol_base
	{
	
		public const ushort t_msg_type = 50214;
		/// <summary>
		/// cid
		/// </summary>
		public uint cid;
		/// <summary>
		/// forced
		/// </summary>
		public bool forced;
		/// <summary>
		/// name
		/// </summary>
		public string name;
		public s2c_pl_leave_clan()
		{
			msg_type_ = 50214;
		}


		public override byte[] writebyte()
		{
			base.writebyte();
			
			
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			cid = buff.read_uint(24);
			
			// forced is a single bit with no presence flag in front of it, so it is always part of
			// the message.
			forced = buff.read_bool();
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			name = buff.read_str();
			
			}
			
			
			return this;
		}
	
	}
}
