/*
 * Decodes a batch of monsters entering view into a list of MonsterInfo. Each monster has a fixed
 * block: id, level, iid, position, speed, facing, visibility, side, a death flag and hit points.
 * Optional blocks follow for owner, movement, attack target, timed states and a display block with
 * a name and three equipment records. Those optional blocks are read in that order, each behind
 * its own flag, so the order must match the sender.
 */
using System;
using System.Collections.Generic;


namespace NetSocket.Request
{
	[MessagePortal(s2c_monster_enter_zone.t_msg_type)]
	public class s2c_monster_enter_zone : Protocol_base
	{
		
		public const ushort t_msg_type = 50055;

		public List<MonsterInfo>	monsters;

		public s2c_monster_enter_zone()
		{
			 msg_type_ = s2c_monster_enter_zone.t_msg_type;
			

		}

		public override byte[] writebyte()
		{
			
			base.writebyte();
			return ms.OutByte();
					
		}

		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			UInt32 cntmonsters =0,n24=0, m24=0, arr24count24=0;
			 // The count is read only when more than 7 bits remain; 7 bits allow 0 to 127
			 // monsters, and otherwise monsters stays null.
			 if(buff.read_bits_available()>7)
			{cntmonsters = buff.read_uint(7);monsters = new List<MonsterInfo>();
				for(n24=0;n24<cntmonsters;n24++)
				{
				var strarr24 =new MonsterInfo();
				strarr24.mid=buff.read_uint(16);
				strarr24.level=buff.read_uint(10);
				strarr24.iid=buff.read_uint(12);
				// x and y are 15 bits each, so coordinates run from 0 to 32767.
				strarr24.x=buff.read_uint(15);
				strarr24.y=buff.read_uint(15);
				strarr24._speed=buff.read_uint(10);
				strarr24.face=buff.read_uint(3);
				strarr24.invisible=buff.read_uint(2);
				strarr24.lvlsideid=buff.read_uint(4);
				strarr24.isdie=buff.read_bool();
				// hp and max_hp arrive as unsigned 32-bit values and are cast to int, so any value
				// above 2147483647 becomes negative.
				strarr24.hp=(int)buff.read_uint(32);
				strarr24.max_hp=(int)buff.read_uint(32);
				if(buff.read_bits_available()>1 && buff.read_bool()){strarr24.owner_cid=buff.read_uint(24);}
				if(buff.read_bits_available()>1 && buff.read_bool()){strarr24.moving = new msg_moving();
					strarr24.moving.start_tm=buff.read_uint(32);
					strarr24.moving.to_x=buff.read_uint(15);
					strarr24.moving.to_y=buff.read_uint(15);}
				if(buff.read_bits_available()>1 && buff.read_bool()){strarr24.atking = new msg_atking();
					strarr24.atking.tar_iid=buff.read_uint(12);

				}
				if(buff.read_bits_available()>1 && buff.read_bool()){strarr24.states = new msg_states();
					 // The state count is 7 bits (up to 127) and is read right after the flag with
					 // no length check; each state takes 9+16+32+32 = 89 bits.
					 arr24count24 = buff.read_uint(7);strarr24.states.state_par = new List<msg_state_par>();
						for(m24=0;m24<arr24count24;m24++)
							{
							var strarr24Inner =new msg_state_par();
							strarr24Inner.id=buff.read_uint(9);
							strarr24Inner.par=(int)buff.read_uint(16);
							strarr24Inner.start_tm=(int)buff.read_uint(32);
							strarr24Inner.end_tm=(int)buff.read_uint(32);
							strarr24.states.state_par.Add(strarr24Inner);}

				}
				if(buff.read_bits_available()>1 && buff.read_bool()){strarr24.showinfo = new msg_showinfo();
					strarr24.showinfo.cid=buff.read_uint(24);
					strarr24.showinfo.level=buff.read_uint(8);
					strarr24.showinfo.carr=buff.read_uint(4);
					strarr24.showinfo.sex=buff.read_uint(1);
					strarr24.showinfo.camp=buff.read_uint(4);
                    strarr24.showinfo.carrlvl = buff.read_uint(5);
					// Equipment ids form a 5-bit counted list of 16-bit values, so at most 31;
					// with fewer than 5 bits left, the list is skipped and eqp stays null.
					if(buff.read_bits_available()>=5){strarr24.showinfo.eqp = new List<uint>();
						 arr24count24 = buff.read_uint(5);
						for(m24=0;m24<arr24count24;m24++)
							{
							strarr24.showinfo.eqp.Add(buff.read_uint(16));}}
					// The name is read with read_str, between the equipment list and the three
					// optional records.
					strarr24.showinfo.name=buff.read_str();
					// The equip, weapon and wing records share one layout: three 12-bit values and
					// an active flag, each record behind its own presence bit.
					if(buff.read_bits_available()>1 && buff.read_bool()){strarr24.showinfo.edu_equip = new msg_edu_equip();
						strarr24.showinfo.edu_equip.id=buff.read_uint(12);
						strarr24.showinfo.edu_equip.line=buff.read_uint(12);
						strarr24.showinfo.edu_equip.line_lvl=buff.read_uint(12);
						strarr24.showinfo.edu_equip.is_active=buff.read_bool();}
					if(buff.read_bits_available()>1 && buff.read_bool()){strarr24.showinfo.edu_weapon = new msg_edu_weapon();
						strarr24.showinfo.edu_weapon.id=buff.read_uint(12);
						strarr24.showinfo.edu_weapon.line=buff.read_uint(12);
						strarr24.showinfo.edu_weapon.line_lvl=buff.read_uint(12);
						strarr24.showinfo.edu_weapon.is_active=buff.read_bool();}
					if(buff.read_bits_available()>1 && buff.read_bool()){strarr24.showinfo.edu_wing = new msg_edu_wing();
						strarr24.showinfo.edu_wing.id=buff.read_uint(12);
						strarr24.showinfo.edu_wing.line=buff.read_uint(12);
						strarr24.showinfo.edu_wing.line_lvl=buff.read_uint(12);
						strarr24.showinfo.edu_wing.is_active=buff.read_bool();}

				}monsters.Add(strarr24);}				

			}
			return this;
		}
	}
}
