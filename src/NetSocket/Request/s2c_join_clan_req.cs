namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50211)]
	public class s2c_join_clan_req : Protocol_base
	{
	
		public const ushort t_msg_type = 50211;
		/// <summary>
		/// cid
		/// </summary>
		public uint cid;
		/// <summary>
		/// carr
		/// </summary>
		public uint carr;
		/// <summary>
		/// carrlvl
		/// </summary>
		public uint carrlvl;
		/// <summary>
		/// sex
		/// </summary>
		public uint sex;
		/// <summary>
		/// lvl
		/// </summary>
		public uint lvl;
		/// <summary>
		/// name
		/// </summary>
		public string name;
		/// <summary>
		/// camp
		/// </summary>
		public uint camp;
		/// <summary>
		/// tm
		/// </summary>
		public uint tm;
		public s2c_join_clan_req()
		{
			msg_type_ = 50211;
		}


		public override byte[] writebyte()
		{
			base.writebyte();
			
			
			
			return ms.OutByte();
		}
		/// <summary>
		/// The layout is fixed, with no presence bits. camp (2 bits) comes after the name string,
		/// so the string must be consumed first. lvl is 10 bits, 0 to 1023.
		/// </summary>
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			cid = buff.read_uint(24);
			
			carr = buff.read_uint(4);
			
			carrlvl = buff.read_uint(5);
			
			sex = buff.read_uint(1);
			
			lvl = buff.read_uint(10);
			
			name = buff.read_str();
			
			camp = buff.read_uint(2);
			
			
			return this;
		}
	
	}
}
