/*
 * Decodes message 50212 into fixed fields cid (24 bits), clanc (3), carr (4), carrlvl (5), lvl
 * (10) and clana (32), then an optional 32-bit lastlogin, then a name string.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50212)]
	public class s2c_pl_join_clan : Protocol_base
	{
	
		public const ushort t_msg_type = 50212;
		/// <summary>
		/// cid
		/// </summary>
		public uint cid;
		/// <summary>
		/// clanc
		/// </summary>
		public uint clanc;
		/// <summary>
		/// carr
		/// </summary>
		public uint carr;
		/// <summary>
		/// carrlvl
		/// </summary>
		public uint carrlvl;
		/// <summary>
		/// lvl
		/// </summary>
		public uint lvl;
		/// <summary>
		/// clana
		/// </summary>
		public uint clana;
		/// <summary>
		/// lastlogin
		/// </summary>
		public uint lastlogin;
		/// <summary>
		/// name
		/// </summary>
		public string name;
		public s2c_pl_join_clan()
		{
			msg_type_ = 50212;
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
			
			carr = buff.read_uint(4);
			
			carrlvl = buff.read_uint(5);
			
			lvl = buff.read_uint(10);
			
			clana = buff.read_uint(32);
			
			// If lastlogin's presence bit is clear, lastlogin stays 0 and the name follows at
			// once, so the flag bit must still be consumed to keep the name aligned.
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			lastlogin = buff.read_uint(32);
			
			}
			
			name = buff.read_str();
			
			
			return this;
		}
	
	}
}
