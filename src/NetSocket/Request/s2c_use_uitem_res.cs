/*
 * Decodes the result of using an item. When the 16-bit result is 1, it reads the item id, a 10-bit
 * count and a 24-bit cdtm, then an optional list of pkgsC entries, each pairing a 32-bit val with
 * a string name.
 */
using System;
using System.Collections.Generic;


namespace NetSocket.Request
{
	[MessagePortal(s2c_use_uitem_res.t_msg_type)]
	public class s2c_use_uitem_res : Protocol_base
	{
		
		public const ushort t_msg_type = 50068;
		public Int32 res;
		public UInt32 id;
		public UInt32 cnt;
		public UInt32 cdtm;
		public List<pkgsC>	pkgs;

		public s2c_use_uitem_res()
		{
			 msg_type_ = s2c_use_uitem_res.t_msg_type;
			

		}

		public override byte[] writebyte()
		{
			
			base.writebyte();
			return ms.OutByte();
					
		}

		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			UInt32 cntpkgs = 0,nguqy5 =0;
			if(buff.read_bits_available()>=16)
			{res=buff.read_int(16);
				if(res==(Int32)1)
				{id=buff.read_uint(32);
				cnt=buff.read_uint(10);
				cdtm=buff.read_uint(24);
				// The list needs its flag set and 3 bits for the count, so it holds at most 7
				// entries; otherwise pkgs stays null.
				if(buff.read_bits_available()>1 && buff.read_bool() && buff.read_bits_available()>=3)
				{cntpkgs = buff.read_uint(3);pkgs = new List<pkgsC>();
					for(nguqy5=0;nguqy5<cntpkgs;nguqy5++)
					{
					var strarrguqy5 =new pkgsC();
					strarrguqy5.val=buff.read_uint(32);
					strarrguqy5.name=buff.read_str();pkgs.Add(strarrguqy5);}}

				}

			}
			return this;
		}
		public class pkgsC
		{
			public UInt32 val;
			public string name;
		}
	}
}
