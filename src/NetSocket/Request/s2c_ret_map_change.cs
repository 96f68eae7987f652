/*
 * Decodes the arrival on a new map. A fixed block gives the map id, iid, group, position, speed
 * and maximum HP and MP, followed by an optional is_first value and an optional list of dropped
 * items. Inside the drop list nearly every field is read only if enough bits remain, so a short
 * buffer leaves the later fields at their defaults.
 */
using System;
using System.Collections.Generic;


namespace NetSocket.Request
{
	[MessagePortal(s2c_ret_map_change.t_msg_type)]
	public class s2c_ret_map_change : Protocol_base
	{
		
		public const ushort t_msg_type = 50058;
		public UInt32 mapid;
		public UInt32 iid;
		public UInt32 gpid;
		public UInt32 x;
		public UInt32 y;
		public UInt32 speed;
		public UInt32 maxHp;
		public UInt32 maxMp;
		public bool	in_pczone;
		public List<dropItem>	dpitms;
		public UInt32 is_first;

		public s2c_ret_map_change()
		{
			 msg_type_ = s2c_ret_map_change.t_msg_type;
			

		}

		public override byte[] writebyte()
		{
			
			base.writebyte();
			return ms.OutByte();
					
		}

		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			UInt32 cntdpitms = 0,ni1756=0;
			mapid=buff.read_uint(12);
			iid=buff.read_uint(12);
			gpid=buff.read_uint(4);
			x=buff.read_uint(15);
			y=buff.read_uint(15);
			speed=buff.read_uint(10);
			maxHp=buff.read_uint(32);
			maxMp=buff.read_uint(24);
			in_pczone=buff.read_bool();
			if(buff.read_bits_available()>1 && buff.read_bool()){is_first=buff.read_uint(4);}
			// The drop list needs its flag set and more than 10 bits left; its 10-bit count allows
			// up to 1023 drops.
			if(buff.read_bits_available()>1 && buff.read_bool() && buff.read_bits_available()>10)
			{cntdpitms = buff.read_uint(10);dpitms = new List<dropItem>();
				for(ni1756=0;ni1756<cntdpitms;ni1756++)
				{
				var strarr1927 =new dropItem();
				// Each check asks for more bits than the field uses; for example, dpid's 10 bits
				// are read only when at least 11 remain, so a field that exactly fills the
				// remainder is skipped.
				if (buff.read_bits_available() > 10)
				{strarr1927.dpid=buff.read_uint(10);
				}
				if (buff.read_bits_available() > 7)
				{strarr1927.left_tm=buff.read_uint(7);
				}
				if (buff.read_bits_available() > 8)
				{strarr1927.x=buff.read_uint(8);
				}
				if (buff.read_bits_available() > 8)
				{strarr1927.y=buff.read_uint(8);
				}
				// A drop can carry equipment, an item and gold, each behind its own flag; the
				// equipment id is read as 16 bits here, and flvl, flag and exatt_show each have a
				// further flag.
				if(buff.read_bits_available()>1 && buff.read_bool()){strarr1927.eqp = new EquipInfo();
					if (buff.read_bits_available() > 16)
					{strarr1927.eqp.id=buff.read_uint(16);
					}
					if(buff.read_bits_available()>1 && buff.read_bool() && buff.read_bits_available()>5){strarr1927.eqp.flvl=buff.read_uint(5);}
					if(buff.read_bits_available()>1 && buff.read_bool() && buff.read_bits_available()>24){strarr1927.eqp.flag=buff.read_uint(24);}
					if(buff.read_bits_available()>1 && buff.read_bool() && buff.read_bits_available()>1){strarr1927.eqp.exatt_show=buff.read_bool();}

				}
				if(buff.read_bits_available()>1 && buff.read_bool()){strarr1927.itm = new ItemInfo();
					if (buff.read_bits_available() > 16)
					{strarr1927.itm.id=buff.read_uint(16);
					}
					if(buff.read_bits_available()>1 && buff.read_bool() && buff.read_bits_available()>4){strarr1927.itm.cnt=buff.read_uint(4);}

				}
				// gold is a 16-bit amount (0 to 65535), stored inside a new gld object.
				if(buff.read_bits_available()>1 && buff.read_bool()){strarr1927.gold = new gld();
					if (buff.read_bits_available() > 16)
					{strarr1927.gold.gold=buff.read_uint(16);
					}

				}dpitms.Add(strarr1927);}				

			}
			return this;
		}
	}
}
