namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50210)]
	public class s2c_create_clan_res : Protocol_base
	{
	
		public const ushort t_msg_type = 50210;
		/// <summary>
		/// id
		/// </summary>
		public uint id;
		/// <summary>
		/// level
		/// </summary>
		public uint lvl;
		/// <summary>
		/// yuanbao
		/// </summary>
		public uint yb;
		/// <summary>
		/// gold
		/// </summary>
		public uint gold;
		/// <summary>
		/// clan_pt
		/// </summary>
		public uint clan_pt;
		/// <summary>
		/// pcid
		/// </summary>
		public uint pcid;
		/// <summary>
		/// plycnt
		/// </summary>
		public uint plycnt;
		/// <summary>
		/// rankidx
		/// </summary>
		public uint rankidx;
		/// <summary>
		/// 战斗力
		/// </summary>
		public uint combpt;
		/// <summary>
		/// 创建者名字
		/// </summary>
		public string name;
		/// <summary>
		/// clname
		/// </summary>
		public string clname;
		/// <summary>
		/// slogen
		/// </summary>
		public string slogen;
		/// <summary>
		/// board
		/// </summary>
		public string board;
		/// <summary>
		/// direct join
		/// </summary>
		public uint direct_join = 2;
		public s2c_create_clan_res()
		{
			msg_type_ = 50210;
		}


		public override byte[] writebyte()
		{
			base.writebyte();
			
			
			
			return ms.OutByte();
		}
		/// <summary>
		/// The layout is fixed, with no presence bits up to direct_join. The four strings must be
		/// read in this order.
		/// </summary>
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			id = buff.read_uint(20);
			
			lvl = buff.read_uint(10);
			
			yb = buff.read_uint(32);
			
			gold = buff.read_uint(32);
			
			clan_pt = buff.read_uint(32);
			
			pcid = buff.read_uint(24);
			
			plycnt = buff.read_uint(10);
			
			rankidx = buff.read_uint(12);
			
			combpt = buff.read_uint(24);
			
			name = buff.read_str();
			
			clname = buff.read_str();
			
			slogen = buff.read_str();
			
			board = buff.read_str();
			
			// This is one bit, so after a read direct_join is 0 or 1. The initial 2 remains only
			// on an instance that was never read.
			direct_join = buff.read_uint(1);
			// An optional trailing id overwrites the 20-bit id read at the start.
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			id = buff.read_uint(20);
			
			}
			
			
			return this;
		}
	
	}
}
