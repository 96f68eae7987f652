/*
 * Decodes server-to-client level messages from a bit-packed BitsArray into public fields that
 * callers read once the message is handled. Each class is tied to one msgtype id through its
 * MessagePortal attribute, its t_msg_type constant and the msg_type_ value its constructor sets.
 * readbyte first lets the base class consume its own part of the buffer, then reads this message's
 * fields strictly in wire order, so adding, removing or reordering any read shifts every later
 * field. Optional parts are guarded by a presence bit, which is consumed only while more than one
 * bit remains. Parts that are absent keep their initial values: -9999999 for the sentinel ints, or
 * unset for lists, objects and Variants. writebyte appends nothing after the base call and returns
 * the base stream's bytes.
 */
using System.Collections.Generic;
using UnityEngine;
using NetSocket.Request;

namespace NetSocket.Request
{
	// check关卡回包
	[MessagePortal((ushort)msgtype.s2c_check_in_lvl_res)]
	public class s2c_check_in_lvl_res : check_lvl
	{
		/// <summary>
		/// This must match both the MessagePortal attribute and the constructor assignment, so that
		/// the id used for registration and the id carried by the instance agree.
		/// </summary>
		public const ushort t_msg_type = (ushort)msgtype.s2c_check_in_lvl_res;

		public s2c_check_in_lvl_res()
		{
			msg_type_ = (ushort)msgtype.s2c_check_in_lvl_res;
		}
		
		/// <summary>
		/// No fields are written here: the base writes its part, and this method returns the
		/// stream's bytes as they are.
		/// </summary>
		public override byte[] writebyte()
		{
			base.writebyte();

			return ms.OutByte();
		}
		/// <summary>
		/// After the base part, fields come from buff in exactly this order. A presence bit is
		/// tested only while more than one bit is left, so a buffer with 0 or 1 bits remaining
		/// leaves every later field as it was rather than reading further. The fields assigned here
		/// are inherited from check_lvl.
		/// </summary>
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			if (buff.read_bits_available () > 1 && buff.read_bool ())
				goto_map = (int)buff.read_uint(12);
			if (buff.read_bits_available () > 1 && buff.read_bool ())
				bslvl = buff.read_bool ();
			// arenaid and tm share one presence bit; tm is 10 bits wide, 0 to 1023.
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
				arenaid = (int)buff.read_uint(12);
				tm = buff.read_uint(10);
			}
			if (buff.read_bits_available () > 1 && buff.read_bool ())
				acancel = buff.read_bool ();
			// Once this bit is set, llid, ltpid, lmtp, match and is_first are mandatory. cost_tp,
			// diff_lvl, m_ply and level_data can appear only inside this group.
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
				llid = (int)buff.read_uint(14);
				ltpid = buff.read_uint(12);
				lmtp = buff.read_uint(4);
				match = buff.read_bool ();
				// cost_tp is 3 bits wide, so its range is 0 to 7.
				if (buff.read_bits_available () > 1 && buff.read_bool ())
					cost_tp = (int)buff.read_uint(3);
				is_first = buff.read_bool ();
				// diff_lvl is 4 bits here (0 to 15), while s2c_create_lvl_res reads the same field
				// as 8 bits.
				if (buff.read_bits_available () > 1 && buff.read_bool ())
					diff_lvl = (int)buff.read_uint(4);
				if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					// m_ply is created only when its bit is set. Within it, cid, level, carr,
					// carrlvl, cwin, crttm and name are always read in that order, and svrid,
					// svrnm, pt, tpt, win, lose, fcnt and tfcnt each have their own presence bit
					// at their fixed position.
					m_ply = new m_ply();
					m_ply.cid = buff.read_uint(24);
					if (buff.read_bits_available () > 1 && buff.read_bool ())
						m_ply.svrid = (int)buff.read_uint(16);
					if (buff.read_bits_available () > 1 && buff.read_bool ())
						m_ply.svrnm = buff.read_str ();
					m_ply.level = buff.read_uint(10);
					m_ply.carr = buff.read_uint(4);
					m_ply.carrlvl = buff.read_uint(5);
					m_ply.cwin = buff.read_uint(10);
					// crttm uses a full 32 bits, so no cast is needed.
					m_ply.crttm = buff.read_uint(32);
					m_ply.name = buff.read_str ();
					if (buff.read_bits_available () > 1 && buff.read_bool ())
						m_ply.pt = (int)buff.read_uint(16);
					if (buff.read_bits_available () > 1 && buff.read_bool ())
						m_ply.tpt = (int)buff.read_uint(16);
					if (buff.read_bits_available () > 1 && buff.read_bool ())
						m_ply.win = (int)buff.read_uint(24);
					if (buff.read_bits_available () > 1 && buff.read_bool ())
						m_ply.lose = (int)buff.read_uint(24);
					if (buff.read_bits_available () > 1 && buff.read_bool ())
						m_ply.fcnt = (int)buff.read_uint(16);
					
					if (buff.read_bits_available () > 1 && buff.read_bool ())
						m_ply.tfcnt = (int)buff.read_uint(16);


					}
				if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					// Both fields of level_data are optional, so when only the outer bit is sent
					// the object exists with neither ltpid nor collect_cnt read.
					level_data = new level_data ();
					if (buff.read_bits_available () > 1 && buff.read_bool ())
						level_data.ltpid = (int)buff.read_uint(12);
					if (buff.read_bits_available () > 1 && buff.read_bool ())
						level_data.collect_cnt = (int)buff.read_uint(10);
				}

			}


			// The same instance is returned, so the caller receives the filled message through the
			// Iclient_requst interface.
			return this;
		}
		
	}
}
namespace NetSocket.Request
{
	// 创建关卡回包
	[MessagePortal((ushort)msgtype.s2c_create_lvl_res)]
	public class s2c_create_lvl_res : check_lvl
	{
		public const ushort t_msg_type = (ushort)msgtype.s2c_create_lvl_res;

		public s2c_create_lvl_res()
		{
			msg_type_ = (ushort)msgtype.s2c_create_lvl_res;
		}
		
		/// <summary>
		/// This reply, too, writes nothing beyond the base part.
		/// </summary>
		public override byte[] writebyte()
		{
			base.writebyte();

			return ms.OutByte();
		}
		/// <summary>
		/// Unlike the check-in reply, llid, ltpid, diff_lvl, creator_cid and lmtp carry no presence
		/// bit and are always read, 62 bits in all. Only cost_tp, buy_enter_lvl and goto_map are
		/// optional, and they are tested in that order.
		/// </summary>
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);

			llid = (int)buff.read_uint(14);

			ltpid = buff.read_uint(12);

			// An 8-bit diff_lvl ranges from 0 to 255.
			diff_lvl = (int)buff.read_uint(8);

			// creator_cid is 24 bits wide, from 0 to 16777215.
			creator_cid = buff.read_uint(24);

			lmtp = buff.read_uint(4);

			if (buff.read_bits_available () > 1 && buff.read_bool ())
				cost_tp = (int)buff.read_uint(3);

			// When present, buy_enter_lvl takes two bits: the presence flag and then the value
			// itself.
			if (buff.read_bits_available () > 1 && buff.read_bool ())
				buy_enter_lvl = buff.read_bool ();

			if (buff.read_bits_available () > 1 && buff.read_bool ())
				goto_map = (int)buff.read_uint(12);

			return this;
		}
		
	}
}
namespace NetSocket.Request
{
	// 主动进入回包
	[MessagePortal((ushort)msgtype.s2c_enter_lvl_res)]
	public class s2c_enter_lvl_res : Protocol_base
	{
		public const ushort t_msg_type = (ushort)msgtype.s2c_enter_lvl_res;
		/// <summary>
		/// bslvl stays unassigned unless its presence bit is set.
		/// </summary>
		public Cross.Variant bslvl;
		public uint llid;
		public uint ltpid;
		public uint diff_lvl;
		public uint end_tm;
		public uint round_tm;
		public kprec kprec;
		// uint 结束时间
		public uint close_tm;
		public List<msg_level_km> km;
		public List<msg_level_sidekm> sidekm;
		public List<msg_level_sidept> sidept;
		public List<kumiteply> kumiteply;
		public List<sideclan> sideclan;
		public cltwar cltwar;
		public clcqwar clcqwar;
		public msg_stastic_cost stastic_cost;
		public List<msg_level_km> score_km;
		/// <summary>
		/// Int fields starting at -9999999 let a caller tell "not sent" apart from zero. The uint
		/// and list fields have no such marker: an absent uint reads as 0 and an absent list stays
		/// unset.
		/// </summary>
		public int bscid = -9999999;
		
		public int add_join_tm = -9999999;
		public int cntleft = -9999999;
		public int buy_cnt = -9999999;
		public int cur_round = -9999999;
		public int ghostcnt = -9999999;
		public int preptm = -9999999;
		public int lasttm = -9999999;
		public int win = -9999999;
		public int jointm;
		public uint cur_km_cnt;
		public List<uint> tmp_foes;
		
		public s2c_enter_lvl_res()
		{
			msg_type_ = (ushort)msgtype.s2c_enter_lvl_res;
		}
		
		public override byte[] writebyte()
		{
			base.writebyte();
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			// len and ic serve every top-level list, while len2 and ic2 serve the km lists nested
			// in sidekm. Each len is overwritten before it is used.
			uint len = 0;
			uint ic = 0;
			uint len2 = 0;
			uint ic2 = 0;
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
				// bscid is 24 bits wide, from 0 to 16777215.
				bscid = (int)buff.read_uint (24);
			}
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
				bslvl = new Cross.Variant ();
				bslvl = buff.read_bool ();
			}


				// llid, ltpid, diff_lvl and end_tm have no presence bit. These 66 bits (14 + 12 +
				// 8 + 32) must be present for any later field to line up.
				llid = buff.read_uint (14);

				ltpid = buff.read_uint (12);

				diff_lvl = buff.read_uint (8);

				end_tm = buff.read_uint (32);
			if (buff.read_bits_available () > 1 && buff.read_bool ())
				add_join_tm = (int)buff.read_uint (32);
			if (buff.read_bits_available () > 1 && buff.read_bool ())
				cntleft = (int)buff.read_uint (6);
			if (buff.read_bits_available () > 1 && buff.read_bool ())
				buy_cnt = (int)buff.read_uint (6);
			// cur_round (4 bits, 0 to 15) and round_tm share one presence bit.
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					cur_round = (int)buff.read_uint (4);
					
					round_tm = buff.read_uint (32);
				}

			if (buff.read_bits_available () > 1 && buff.read_bool ())
					ghostcnt = (int)buff.read_uint (6);
			if (buff.read_bits_available () > 1 && buff.read_bool ())
					preptm = (int)buff.read_uint (32);
			if (buff.read_bits_available () > 1 && buff.read_bool ())
					lasttm = (int)buff.read_uint (32);
				
			// kprec packs five 11-bit values (0 to 2047 each) and a 16-bit ac, which comes to 71
			// bits after the presence bit.
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					kprec = new kprec();
					
					kprec.mkp = buff.read_uint (11);
					
					kprec.kp = buff.read_uint (11);
					
					kprec.ckp = buff.read_uint (11);
					
					kprec.dc = buff.read_uint (11);
					
					kprec.mdc = buff.read_uint (11);
					
					kprec.ac = buff.read_uint (16);
				}
				
				
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					// win is read with the signed reader, so it can be negative. close_tm comes
					// under the same presence bit.
					win = (int)buff.read_int (24);
					
					close_tm = buff.read_uint (32);
				}
				
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					km = new List<msg_level_km>();
					// The 4-bit count caps km at 15 entries, and each entry takes 25 bits (16-bit
					// mid plus 9-bit cntleft). For example, 3 entries use 4 + 75 = 79 bits after
					// the presence bit.
					len = buff.read_uint (4);
					for(ic = 0; ic < len; ic++)
					{
						msg_level_km tmp = new msg_level_km();
						
						tmp.mid = buff.read_uint (16);
						
						tmp.cntleft = buff.read_uint (9);
						
						km.Add (tmp);
					}
				}
				
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					sidekm = new List<msg_level_sidekm>();
					len = buff.read_uint (4);
					for(ic = 0; ic < len; ic++)
					{
						msg_level_sidekm tmp = new msg_level_sidekm();
						
						tmp.sideid = buff.read_uint (4);
						
						// Each side carries its own 4-bit count, and the inner loop uses len2 and
						// ic2 so the outer counter is left alone. The inner list is created even
						// when len2 is 0, so a side with no entries gets an empty list rather than
						// none.
						len2 = buff.read_uint (4);
						tmp.km = new List<msg_level_km>();
						for(ic2 = 0; ic2 < len2; ic2++)
						{
							msg_level_km tmp2 = new msg_level_km();
							
							tmp2.mid = buff.read_uint (16);
							
							tmp2.cntleft = buff.read_uint (9);
							
							tmp.km.Add (tmp2);
						}

						sidekm.Add (tmp);
					}
				}
				
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
				
					// The 4-bit count allows up to 15 sides, each 20 bits (4-bit sideid plus
					// 16-bit pt).
					len = buff.read_uint (4);
					sidept = new List<msg_level_sidept>();
					for(ic = 0; ic < len; ic++)
					{
						msg_level_sidept tmp = new msg_level_sidept();
						
						tmp.sideid = buff.read_uint (4);
						
						tmp.pt = buff.read_uint (16);
						
						sidept.Add (tmp);
					}
				}
				
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					// The 7-bit count allows up to 127 players. Fields are read as cid, combpt,
					// lvl, stat, name, whereas s2c_lvl_side_info reads stat before lvl for the
					// same type, so each reader keeps its own order.
					len = buff.read_uint (7);
					kumiteply = new List<kumiteply>();
					for(ic = 0; ic < len; ic++)
					{
						kumiteply tmp = new kumiteply();
						
						tmp.cid = buff.read_uint (24);
						
						tmp.combpt = buff.read_uint (24);
						
						tmp.lvl = buff.read_uint (10);
						
						tmp.stat = buff.read_uint (2);
						
						tmp.name = buff.read_str ();
						
						kumiteply.Add (tmp);
					}
				}
				
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					len = buff.read_uint (4);
					sideclan = new List<sideclan>();
					for(ic = 0; ic < len; ic++)
					{
						sideclan tmp = new sideclan();
						
						tmp.sideid = buff.read_uint (4);
						
						tmp.clanlvl = buff.read_uint (7);
						
						tmp.clname = buff.read_str ();
						
						sideclan.Add (tmp);
					}
				}
				
			// cltwar holds four mandatory 24-bit values (96 bits), followed by a cntleft that has
			// its own presence bit inside the block.
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					cltwar = new cltwar();
					
					cltwar.owner_clanid = buff.read_uint (24);
					
					cltwar.max_clanid = buff.read_uint (24);
					
					cltwar.max_clanpt = buff.read_uint (24);
					
					cltwar.self_clanpt = buff.read_uint (24);
				if (buff.read_bits_available () > 1 && buff.read_bool ())
						cltwar.cntleft = (int)buff.read_uint (8);
				}
				
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					clcqwar = new clcqwar();
					
					clcqwar.atk_clanid = buff.read_uint (24);
					
					clcqwar.def_clanid = buff.read_uint (24);
					
					// In clcqwar, cntleft has no presence bit, unlike cltwar's cntleft.
					clcqwar.cntleft = buff.read_uint (8);
				}
				
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					// yb and gold are each full 32-bit values.
					stastic_cost = new msg_stastic_cost();
					
					stastic_cost.yb = buff.read_uint (32);
					
					stastic_cost.gold = buff.read_uint (32);
				}
				
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					len = buff.read_uint (4);
					score_km = new List<msg_level_km>();
					for(ic = 0; ic < len; ic++)
					{
						msg_level_km tmp = new msg_level_km();
						
						// score_km reuses msg_level_km but reads a 32-bit mid and fills cnt
						// instead of cntleft, so cntleft in these entries keeps its default.
						tmp.mid = buff.read_uint (32);
						
						tmp.cnt = buff.read_uint (9);
						
						score_km.Add (tmp);
					}
				}
				
			if (buff.read_bits_available () > 1 && buff.read_bool ())
					cur_km_cnt = buff.read_uint (16);
				
				// After the presence bit, at least 24 bits must remain for the count. If fewer
				// remain, the flag has already been consumed but tmp_foes stays unset. Each foe
				// value is 8 bits, from 0 to 255.
				if (buff.read_bits_available () > 1 && buff.read_bool () && buff.read_bits_available () >= 24)
				{
					len = buff.read_uint(24);
					tmp_foes = new List<uint>();
					for(ic = 0; ic < len; ic++)
					{
						tmp_foes.Add(buff.read_uint(8));
					}
				}
				
			return this;
		}
		
	}
}
namespace NetSocket.Request
{
	// 获取用户有效关回包
	[MessagePortal((ushort)msgtype.s2c_get_associate_lvls_res)]
	public class s2c_get_associate_lvls_res : Protocol_base
	{
		public const ushort t_msg_type = (ushort)msgtype.s2c_get_associate_lvls_res;
		public List<msg_lvls> lvls;
		public List<msg_entercds> entercds;
		
		public s2c_get_associate_lvls_res()
		{
			msg_type_ = (ushort)msgtype.s2c_get_associate_lvls_res;
		}
		
		public override byte[] writebyte()
		{
			base.writebyte();
			
			return ms.OutByte();
		}
		/// <summary>
		/// Each count is read only when, after its presence bit, more than 5 (for lvls) or more
		/// than 8 (for entercds) bits remain. Otherwise that list stays unset.
		/// </summary>
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			uint len = 0;
			uint ic = 0;
			
				if (buff.read_bits_available () > 1 && buff.read_bool () && buff.read_bits_available () > 5)
				{
					// A 5-bit count allows up to 31 levels, each taking 66 bits (14 + 32 + 12 +
					// 8).
					len = buff.read_uint(5);
					lvls = new List<msg_lvls>();
					for(ic = 0; ic < len; ic++)
					{
						msg_lvls tmp = new msg_lvls();
						
						tmp.llid = buff.read_uint(14);
						
						tmp.end_tm = buff.read_uint(32);
						
						tmp.ltpid = buff.read_uint(12);
						
						tmp.diff_lvl = buff.read_uint(8);
						
						lvls.Add(tmp);
					}
				}
				
				if (buff.read_bits_available () > 1 && buff.read_bool () && buff.read_bits_available () > 8 )
				{
					// An 8-bit count allows up to 255 cooldown entries, each taking 44 bits
					// (12-bit cdtp plus 32-bit cdtm).
					len = buff.read_uint(8);
					entercds = new List<msg_entercds>();
					for(ic = 0; ic < len; ic ++)
					{
						msg_entercds tmp = new msg_entercds();
						
						tmp.cdtp = buff.read_uint(12);
						
						tmp.cdtm = buff.read_uint(32);
						
						entercds.Add(tmp);
					}
				}
				
			
			return this;
		}
		
	}
}
namespace NetSocket.Request
{
	// 获取有效关卡信息回包
	[MessagePortal((ushort)msgtype.s2c_get_lvl_info_res)]
	public class s2c_get_lvl_info_res : Protocol_base
	{
		public const ushort t_msg_type = (ushort)msgtype.s2c_get_lvl_info_res;
		public uint ltpid;
		public List<msg_lvls_info> lvls;
		public List<msg_buy_lvls> buy_lvls;
		public List<uint> entered;
		
		public s2c_get_lvl_info_res()
		{
			msg_type_ = (ushort)msgtype.s2c_get_lvl_info_res;
		}
		
		public override byte[] writebyte()
		{
			base.writebyte();
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);

			uint len = 0;
			uint ic = 0;
			uint len2 = 0;
			uint ic2 = 0;
			
				
				// ltpid stays 0 when its presence bit is absent.
				if (buff.read_bits_available () > 1 && buff.read_bool ())
					ltpid = buff.read_uint(12);
				// The lvls list has no presence bit and is read whenever at least 8 bits remain.
				// Its count therefore has to be on the wire, even when it is 0, before the flag of
				// buy_lvls.
				if (buff.read_bits_available () >= 8)
				{
					len = buff.read_uint(8);
					lvls = new List<msg_lvls_info>();
					for(ic = 0; ic < len; ic++)
					{
						msg_lvls_info tmp = new msg_lvls_info();
						
						// Each entry reads, in order: ltpid, then optional cntleft, fin_diff and
						// fcnt, then mandatory diff_lvl, besttm (20 bits, 0 to 1048575) and score,
						// then optional lastetm, then kmcnt, then the optional diff_besttm list.
						tmp.ltpid = buff.read_uint(12);

						if (buff.read_bits_available () > 1 && buff.read_bool ())
							tmp.cntleft = (int)buff.read_uint(6);
						if (buff.read_bits_available () > 1 && buff.read_bool ())
							tmp.fin_diff = buff.read_uint(6);
						if (buff.read_bits_available () > 1 && buff.read_bool ())
							tmp.fcnt = buff.read_uint(4);
						
						tmp.diff_lvl = buff.read_uint(8);
						
						tmp.besttm = buff.read_uint(20);
						
						tmp.score = buff.read_uint(8);
						if (buff.read_bits_available () > 1 && buff.read_bool ())
							tmp.lastetm = buff.read_uint(32);

						tmp.kmcnt = buff.read_uint(16);
						
						// The nested list uses len2 and ic2 so the outer loop is not disturbed.
						// Each entry takes 28 bits (8-bit diff_lvl plus 20-bit besttm).
						if (buff.read_bits_available () > 1 && buff.read_bool () && buff.read_bits_available () >= 8 ) 
						{
							tmp.diff_besttm = new List<msg_diff_besttm>();
							len2 = buff.read_uint(8);
							for(ic2 = 0; ic2 < len2; ic2++)
							{
								msg_diff_besttm tmp2 = new msg_diff_besttm();
								
								tmp2.diff_lvl = buff.read_uint(8);
								
								tmp2.besttm = buff.read_uint(20);
								tmp.diff_besttm.Add (tmp2);
							}
						}
						
						lvls.Add(tmp);
					}
				}
				// buy_lvls needs both its presence bit and 8 free bits for the count. Each entry's
				// buy_cnt is optional and 6 bits wide.
				if (buff.read_bits_available () > 1 && buff.read_bool () && buff.read_bits_available () >= 8) 
				{
					len = buff.read_uint(8);
					buy_lvls = new List<msg_buy_lvls>();
					for(ic = 0; ic < len; ic++)
					{
						msg_buy_lvls tmp = new msg_buy_lvls();
						
						tmp.ltpid = buff.read_uint(12);
						if (buff.read_bits_available () > 1 && buff.read_bool ())
							tmp.buy_cnt = buff.read_uint(6);
						
						buy_lvls.Add(tmp);
					}
				}
				if (buff.read_bits_available () > 1 && buff.read_bool () && buff.read_bits_available () >= 8)
				{
					// Each entered id is 12 bits, matching the ltpid width used elsewhere.
					len = buff.read_uint(8);
					entered = new List<uint>();
					for(ic = 0; ic < len; ic++)
						entered.Add (buff.read_uint(12));
				}
			return this;
		}
		
	}
}
namespace NetSocket.Request
{
	// 关卡结束通知
	[MessagePortal((ushort)msgtype.s2c_lvl_fin)]
	public class s2c_lvl_fin : Protocol_base
	{
		public const ushort t_msg_type = (ushort)msgtype.s2c_lvl_fin;
		/// <summary>
		/// self_win stays unassigned unless its presence bit is set.
		/// </summary>
		public Cross.Variant self_win;
		public int win = -9999999;
		public uint close_tm;
		public List<msg_ply_res> ply_res;
		public List<uint> winplycids;
		public msg_aply_res aply_res;
		public List<msg_cply_res> cply_res;
		public msg_cclan_res cclan_res;
		public bool real_win;
		public int ltpid = -9999999;
		public int diff_lvl = -9999999;
		
		public s2c_lvl_fin()
		{
			msg_type_ = (ushort)msgtype.s2c_lvl_fin;
		}
		
		public override byte[] writebyte()
		{
			base.writebyte();
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			uint len = 0;
			uint ic = 0;
			uint len2 = 0;
			uint ic2 = 0;
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
				self_win = new Cross.Variant ();
				self_win = buff.read_bool ();
			}


			// win is a signed 25-bit value. Together with close_tm it is always read, right after
			// the optional self_win.
			win = (int)buff.read_int (25);
			
			close_tm = buff.read_uint (32);

			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					
					// With the bit set but fewer than 8 bits left, ply_res stays unset and parsing
					// continues with the next presence bit.
					if (buff.read_bits_available () >= 8) {
					len = buff.read_uint (8);
					ply_res = new List<msg_ply_res>();
					for(ic = 0; ic < len; ic++)
					{
						msg_ply_res tmp = new msg_ply_res();
						
						tmp.cid = buff.read_uint (24);
						
						tmp.has_prz = buff.read_bool ();
						
						tmp.score = buff.read_uint (16);
						
						// The achives count has no presence bit and is read whenever 8 bits
						// remain. If fewer remain, this player's achievement list stays unset,
						// while the rest of the entry is still read.
						if (buff.read_bits_available () >= 8) {
							len2 = buff.read_uint (8);
							tmp.achives = new List<uint> ();
							for (ic2 = 0; ic2 < len2; ic2++) {
								tmp.achives.Add (buff.read_uint (10));
							}
						}
						if (buff.read_bits_available () > 1 && buff.read_bool ())
							tmp.diff_lvl = (int)buff.read_uint (8);
						if (buff.read_bits_available () > 1 && buff.read_bool ())
							tmp.fin_diff = (int)buff.read_uint (6);
						if (buff.read_bits_available () > 1 && buff.read_bool ())
							tmp.besttm = (int)buff.read_uint (20);
						
						// kmcnt is mandatory in every player entry and closes the record.
						tmp.kmcnt = buff.read_uint (16);
						
						ply_res.Add(tmp);
					}
				}
				}
				
				if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					// The 6-bit count allows up to 63 winner ids of 24 bits each.
					len = buff.read_uint (6);
					winplycids = new List<uint>();
					for(ic = 0; ic < len; ic++)
					{
						winplycids.Add (buff.read_uint (24));

					}
				}
			if (buff.read_bits_available () > 1 && buff.read_bool ())
					ltpid = (int)buff.read_uint (12);
			if (buff.read_bits_available () > 1 && buff.read_bool ())
					diff_lvl = (int)buff.read_uint (8);
				
			// aply_res is created as soon as its bit is set. winer and loser then each need 8 free
			// bits and have no presence bit of their own, so either list can stay unset inside an
			// existing aply_res.
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					aply_res = new msg_aply_res();
					
				if (buff.read_bits_available () >= 8) {
					
					len = buff.read_uint (8);
					aply_res.winer = new List<msg_aply>();
					for(ic = 0; ic < len; ic++)
					{
						msg_aply tmp = new msg_aply();
							// Each entry gets a fresh ainfo to hold pt. The fixed part is 36 bits
							// (16 + 10 + 4 + 5 + 1), followed by an optional signed 16-bit
							// ptchange and the name.
							tmp.ainfo = new ainfo();
						tmp.ainfo.pt = buff.read_uint (16);
						tmp.level = buff.read_uint (10);
						tmp.carr = buff.read_uint (4);
						tmp.carrlvl = buff.read_uint (5);
						tmp.sex = buff.read_uint (1);

						if (buff.read_bits_available () > 1 && buff.read_bool ())
							tmp.ptchange = buff.read_int (16);

						tmp.name = buff.read_str ();
						
						aply_res.winer.Add(tmp);
					}
				}
				if (buff.read_bits_available () >= 8) {
					len = buff.read_uint (8);
					aply_res.loser = new List<msg_aply>();
					for(ic = 0; ic < len; ic++)
					{
						msg_aply tmp = new msg_aply();
							tmp.ainfo = new ainfo();
						// The loser entries use the same layout as the winer entries above, so the
						// two loops must stay in step.
						tmp.ainfo.pt = buff.read_uint (16);
						
						tmp.level = buff.read_uint (10);
						
						tmp.carr = buff.read_uint (4);
						
						tmp.carrlvl = buff.read_uint (5);
						
						tmp.sex = buff.read_uint (1);

						if (buff.read_bits_available () > 1 && buff.read_bool ())
							tmp.ptchange = buff.read_int (16);
						
						tmp.name = buff.read_str ();
						
						aply_res.loser.Add(tmp);
					}
				}
				}
				
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
				
					// The list is created before the count check, so with the bit set but fewer
					// than 8 bits left the caller sees an empty list, whereas ply_res stays unset
					// in that case.
					cply_res = new List<msg_cply_res>();

					if (buff.read_bits_available () >= 8) {
						len = buff.read_uint (8);
						for(ic = 0; ic < len; ic++)
						{
							msg_cply_res tmp = new msg_cply_res();
							
							tmp.cid = buff.read_uint (24);
							
							tmp.pt = buff.read_uint (24);
							
							tmp.name = buff.read_str ();
							
							cply_res.Add(tmp);
						}
					}
				}
				
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					cclan_res = new msg_cclan_res();
					
					// clanid is mandatory inside the block. The member names follow only when 8
					// bits remain for their count.
					cclan_res.clanid = buff.read_uint (24);
					
					if (buff.read_bits_available () >= 8) {
						len = buff.read_uint (8);
						cclan_res.pls = new List<pls>();
						for(ic = 0; ic < len; ic++)
						{
						pls tmp = new pls();
						
						tmp.name = buff.read_str ();
						
						cclan_res.pls.Add(tmp);
						}
					}
				}
			return this;
		}
		
	}
}
namespace NetSocket.Request
{
	// 获取关卡奖励
	[MessagePortal((ushort)msgtype.s2c_lvl_get_prize_res)]
	public class s2c_lvl_get_prize_res : Protocol_base
	{
		public const ushort t_msg_type = (ushort)msgtype.s2c_lvl_get_prize_res;
		public uint cid;
		public uint tpid;
		public uint ltpid;
		public int cnt = -9999999;
		
		public s2c_lvl_get_prize_res()
		{
			msg_type_ = (ushort)msgtype.s2c_lvl_get_prize_res;
		}
		
		public override byte[] writebyte()
		{
			base.writebyte();
			
			return ms.OutByte();
		}
		/// <summary>
		/// cid, tpid and ltpid are mandatory, 52 bits in all. cnt is optional and 10 bits wide (0
		/// to 1023), and stays -9999999 when missing.
		/// </summary>
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			cid = buff.read_uint(24);
				
			tpid = buff.read_uint(16);
				
			ltpid = buff.read_uint(12);

			if (buff.read_bits_available () > 1 && buff.read_bool ())
				cnt = (int)buff.read_uint(10);
			
			return this;
		}
		
	}
}
namespace NetSocket.Request
{
	/// <summary>
	/// Each part of this update has its own presence bit. Parts that are not sent keep -9999999 or
	/// stay unset, so a receiver can tell which parts this message carries.
	/// </summary>
	[MessagePortal((ushort)msgtype.s2c_lvl_side_info)]
	public class s2c_lvl_side_info : Protocol_base
	{
		public const ushort t_msg_type = (ushort)msgtype.s2c_lvl_side_info;
		public int lvlsideid = -9999999;
		public Cross.Variant ghost;
		public List<sideclan> sideclan;
		public round_change round_change;
		public List<kumiteply> kumiteply;
		public kumrs kumrs;
		public kumre kumre;
		
		public s2c_lvl_side_info()
		{
			msg_type_ = (ushort)msgtype.s2c_lvl_side_info;
		}
		
		public override byte[] writebyte()
		{
			base.writebyte();
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			uint len = 0;
			uint ic = 0;
			// lvlsideid is 4 bits wide, from 0 to 15.
			if (buff.read_bits_available () > 1 && buff.read_bool ())
				lvlsideid = (int)buff.read_uint (4);
			if (buff.read_bits_available () > 1 && buff.read_bool ())
				ghost = buff.read_bool ();
				
				if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					len = buff.read_uint (4);
					sideclan = new List<sideclan>();
					for(ic = 0; ic < len; ic++)
					{
						sideclan tmp = new sideclan();
						
						tmp.sideid = buff.read_uint (4);
						
						tmp.clanlvl = buff.read_uint (7);
						
						tmp.clname = buff.read_str ();
						
						sideclan.Add(tmp);
					}
				}
				
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					round_change = new round_change();
					
					// Once round_change is present, its 6-bit winner count, cur_round and round_tm
					// are mandatory. ghostcnt and preptm each have their own bit.
					len = buff.read_uint (6);
					round_change.winplycids = new List<uint>();
					for(ic = 0; ic < len; ic++)
					{
						round_change.winplycids.Add (buff.read_uint (24));
					}
					
					round_change.cur_round = buff.read_uint (4);
					
					round_change.round_tm = buff.read_uint (32);
					if (buff.read_bits_available () > 1 && buff.read_bool ())
						round_change.ghostcnt = (int)buff.read_uint (6);
					if (buff.read_bits_available () > 1 && buff.read_bool ())
						round_change.preptm = (int)buff.read_uint (32);
				}
				
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					len = buff.read_uint (7);
					kumiteply = new List<kumiteply>();
					for(ic = 0; ic < len; ic++)
					{
						kumiteply tmp = new kumiteply();
						
						tmp.cid = buff.read_uint (24);
						
						tmp.combpt = buff.read_uint (24);
						
						// Here stat is read before lvl, which is the reverse of the kumiteply
						// order in s2c_enter_lvl_res.
						tmp.stat = buff.read_uint (2);
						
						tmp.lvl = buff.read_uint (10);
						
						tmp.name = buff.read_str ();
						
						kumiteply.Add(tmp);
					}
				}
				
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					kumrs = new kumrs();
					
					kumrs.preptm = buff.read_uint (32);
					
					kumrs.rndtm = buff.read_uint (32);
					
					// The 2-bit count limits rndkpls to 3 entries, each holding only a 24-bit cid.
					len = buff.read_uint (2);
					kumrs.rndkpls = new List<rndkpls>();
					for(ic = 0; ic < len; ic++)
					{
						rndkpls tmp = new rndkpls();
						
						tmp.cid = buff.read_uint (24);
						
						kumrs.rndkpls.Add(tmp);
					}
				}
				
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
					kumre = new kumre();
					
					// losekpl has a 4-bit count, so up to 15 entries of 56 bits each. winkpl is
					// always created and filled whenever kumre is present.
					kumre.ko = buff.read_bool ();
					
					kumre.losekpl = new List<rndkpls>();
					len = buff.read_uint (4);
					for(ic = 0; ic < len; ic++)
					{
						rndkpls tmp = new rndkpls();
						
						tmp.cid = buff.read_uint (24);
						
						tmp.pt = buff.read_uint (32);
						
						kumre.losekpl.Add(tmp);
					}
					kumre.winkpl = new rndkpls();
					
					kumre.winkpl.cid = buff.read_uint (24);
					
					kumre.winkpl.pt = buff.read_uint (32);
				}
				
			return this;
		}
		
	}
}
namespace NetSocket.Request
{
	[MessagePortal((ushort)msgtype.s2c_close_lvl_res)]
	public class s2c_close_lvl_res : Protocol_base
	{
		public const ushort t_msg_type = (ushort)msgtype.s2c_close_lvl_res;
		public uint llid;
		
		public Cross.Variant bslvl;
		
		
		public s2c_close_lvl_res()
		{
			msg_type_ = (ushort)msgtype.s2c_close_lvl_res;
		}
		
		public override byte[] writebyte()
		{
			base.writebyte();
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
				// llid is mandatory and 14 bits wide, from 0 to 16383. bslvl stays unassigned
				// unless its bit is set.
				llid = buff.read_uint(14);

			if (buff.read_bits_available () > 1 && buff.read_bool ())
				bslvl = buff.read_bool ();
			return this;
		}
		
	}
}
namespace NetSocket.Request
{
	// 关卡的广播信息
	[MessagePortal((ushort)msgtype.s2c_lvl_km)]
	public class s2c_lvl_km : Protocol_base
	{
		public const ushort t_msg_type = (ushort)msgtype.s2c_lvl_km;
		public int mid = -9999999;
		public uint sideid;
		public int pt = -9999999;
		public uint cid;
		// 名字
		public string name;
		
		public s2c_lvl_km()
		{
			msg_type_ = (ushort)msgtype.s2c_lvl_km;
		}
		
		public override byte[] writebyte()
		{
			base.writebyte();
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
				
			// sideid is always read first, 4 bits wide.
			sideid = buff.read_uint(4);

			// cid, mid and name arrive as one group. When the group is absent, mid keeps -9999999
			// and name stays unset.
			if (buff.read_bits_available () > 1 && buff.read_bool ()) {
				
					cid = buff.read_uint (24);
					
					mid = (int)buff.read_uint (16);
					
					name = buff.read_str ();
				}
				
			// pt is independent of the group above. It is 16 bits wide (0 to 65535) and stays
			// -9999999 when absent.
			if (buff.read_bits_available () > 1 && buff.read_bool ())
					pt = (int)buff.read_uint (16);
			
			return this;
		}
		
	}
}
namespace NetSocket.Request
{
	// 退出关卡返回
	[MessagePortal((ushort)msgtype.s2c_leave_lvl)]
	public class s2c_leave_lvl : Protocol_base
	{
		public const ushort t_msg_type = (ushort)msgtype.s2c_leave_lvl;
		public s2c_leave_lvl()
		{
			msg_type_ = (ushort)msgtype.s2c_leave_lvl;
		}
		
		public override byte[] writebyte()
		{
			base.writebyte();
			
			return ms.OutByte();
		}
		/// <summary>
		/// Nothing is read beyond the base part.
		/// </summary>
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			return this;
		}
		
	}
}
namespace NetSocket.Request
{
	// 大关卡中获取用户CID
	[MessagePortal((ushort)msgtype.s2c_get_user_cid_res)]
	public class s2c_get_user_cid_res : Protocol_base
	{
		public const ushort t_msg_type = (ushort)msgtype.s2c_get_user_cid_res;
		public uint func;
		public uint cid;
		// 名字
		public string name;
		
		public s2c_get_user_cid_res()
		{
			msg_type_ = (ushort)msgtype.s2c_get_user_cid_res;
		}
		
		public override byte[] writebyte()
		{
			base.writebyte();
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
				
			// func (7 bits, 0 to 127), cid (24 bits) and name are all mandatory and read in this
			// order.
			func = buff.read_uint(7);

			cid = buff.read_uint(24);
				

			name = buff.read_str ();

			
			return this;
		}
		
	}
}
namespace NetSocket.Request
{
	[MessagePortal((ushort)msgtype.s2c_err_msg)]
	public class s2c_err_msg : Protocol_base
	{
		public const ushort t_msg_type = (ushort)msgtype.s2c_err_msg;
		public int res;
		
		public s2c_err_msg()
		{
			msg_type_ = (ushort)msgtype.s2c_err_msg;
		}
		
		public override byte[] writebyte()
		{
			base.writebyte();
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);

			// res is signed 16-bit, so it ranges from -32768 to 32767.
			res = (int)buff.read_int(16);
			
			return this;
		}
		
	}
}
