namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50191)]
	public class s2c_pet_show : Protocol_base
	{
		public class curpetC
		{
			/// <summary>
			/// tpid
			/// </summary>
			public uint tpid;
			/// <summary>
			/// pet quality
			/// </summary>
			public uint qual;
			/// <summary>
			/// pet level
			/// </summary>
			public uint lvl;
			/// <summary>
			/// attribute percent
			/// </summary>
			public uint attper;
			/// <summary>
			/// pet name
			/// </summary>
			public string name;
		}
	
		public const ushort t_msg_type = 50191;
		/// <summary>
		/// iid
		/// </summary>
		public uint iid;
		/// <summary>
		/// show
		/// </summary>
		public uint show;
		/// <summary>
		/// curpet
		/// </summary>
		public curpetC curpet;
		public s2c_pet_show()
		{
			msg_type_ = 50191;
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
			
			show = buff.read_uint(1);
			// curpet is present only when show is 1. Otherwise curpet stays null and nothing more
			// is read.
			if(show == 1)
			{
			curpet = new curpetC();
			// tpid is 12 bits here and qual is 4 bits (0 to 15).
			curpet.tpid = buff.read_uint(12);
			
			curpet.qual = buff.read_uint(4);
			
			curpet.lvl = buff.read_uint(10);
			
			// attper is 7 bits, 0 to 127.
			curpet.attper = buff.read_uint(7);
			
			curpet.name = buff.read_str();
			
			}
			
			
			return this;
		}
	
	}
}
