/*
 * Decodes a level-up notice. A 12-bit iid and a 10-bit level (0 to 1023) are always read. Next
 * comes an optional block of pinfo stats with mod_exp, then an optional boolean stored in if_fly
 * as a Cross.Variant.
 */
using System;


namespace NetSocket.Request
{
	[MessagePortal(s2c_lvl_up.t_msg_type)]
	public class s2c_lvl_up : Protocol_base
	{
		
		public const ushort t_msg_type = 50060;
		public UInt32 iid;
		public UInt32 level;
		public pinfo pinfo;
		public Int32 mod_exp;
		public Cross.Variant if_fly;

		public s2c_lvl_up()
		{
			 msg_type_ = s2c_lvl_up.t_msg_type;
			

		}

		public override byte[] writebyte()
		{
			
			base.writebyte();
			return ms.OutByte();
					
		}

		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			iid=buff.read_uint(12);
			level=buff.read_uint(10);
			if(buff.read_bits_available()>1 && buff.read_bool()){pinfo = new pinfo();
				pinfo.exp=buff.read_uint(32);
				pinfo.max_hp=buff.read_uint(32);
				pinfo.max_mp=buff.read_uint(24);
				pinfo.max_dp=buff.read_uint(32);
				pinfo.att_pt=buff.read_uint(16);
				// mod_exp is read inside the pinfo block, so it keeps its default whenever the
				// pinfo flag is clear.
				mod_exp=buff.read_int(32);

			}
			if(buff.read_bits_available()>1 && buff.read_bool()){
					if_fly = new Cross.Variant();
		if_fly = buff.read_bool();
				}
			return this;
		}
	}
}
