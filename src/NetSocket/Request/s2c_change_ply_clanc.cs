/*
 * Decodes message 50217 for one character: a 24-bit cid and a 3-bit clanc, then optional 2-bit
 * oldclanc and atp, then a name string.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50217)]
	public class s2c_change_ply_clanc : Protocol_base
	{
	
		public const ushort t_msg_type = 50217;
		/// <summary>
		/// cid
		/// </summary>
		public uint cid;
		/// <summary>
		/// clanc
		/// </summary>
		public uint clanc;
		/// <summary>
		/// oldclanc
		/// </summary>
		public uint oldclanc;
		/// <summary>
		/// atp
		/// </summary>
		public uint atp;
		/// <summary>
		/// name
		/// </summary>
		public string name;
		public s2c_change_ply_clanc()
		{
			msg_type_ = 50217;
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
			
			clanc = buff.read_uint(3);
			
			// Without its presence bit oldclanc stays 0; its 2 bits hold 0 to 3, while clanc's 3
			// bits hold 0 to 7.
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			oldclanc = buff.read_uint(2);
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			atp = buff.read_uint(2);
			
			}
			
			name = buff.read_str();
			
			
			return this;
		}
	
	}
}
