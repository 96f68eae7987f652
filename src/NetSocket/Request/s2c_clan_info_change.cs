/*
 * Decodes message 50216, a partial clan update in which almost every field sits behind its own
 * presence bit, so one message may carry any mix of donor, day record, level, funds, cost items,
 * texts, direct_join, tech, rmis_id and acptm, conquest and contribution data, shop limits, and
 * clan name or id. Reads run in a fixed order that must match the sender bit for bit. Fields that
 * are not sent keep their initial values: null for objects, lists and strings, 0 for numbers, and
 * -9999999 for direct_join.
 */
namespace NetSocket.Request
{
	using System.Collections.Generic;
	using NetSocket;
		
	[MessagePortal((ushort)50216)]
	public class s2c_clan_info_change : Protocol_base
	{
		/// <summary>
		/// One tech entry as read below: an 8-bit id, a 7-bit level (0 to 127), and a progress
		/// value that stays 0 unless its own nested presence bit is set.
		/// </summary>
		public class techC
		{
			/// <summary>
			/// tech id
			/// </summary>
			public uint id;
			/// <summary>
			/// tech level
			/// </summary>
			public uint lvl;
			/// <summary>
			/// tech process
			/// </summary>
			public uint techproc;
		}
	
		public const ushort t_msg_type = 50216;
		/// <summary>
		/// donater
		/// </summary>
		public donaterC donater;
		/// <summary>
		/// day_record
		/// </summary>
		public day_recordC day_record;
		/// <summary>
		/// lvl
		/// </summary>
		public uint lvl;
		/// <summary>
		/// yb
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
		/// cost itms from clan store house
		/// </summary>
		public List<itms_donateC> cost_itms;
		/// <summary>
		/// dep
		/// </summary>
		public uint depd;
		/// <summary>
		/// slogen
		/// </summary>
		public string slogen;
		/// <summary>
		/// board
		/// </summary>
		public string board;
		/// <summary>
		/// tech
		/// </summary>
		public techC tech;
		/// <summary>
		/// suplyfetch
		/// </summary>
		public uint suplyfetch;
		/// <summary>
		/// rmis_id
		/// </summary>
		public uint rmis_id;
		/// <summary>
		/// acptm
		/// </summary>
		public uint acptm;
		/// <summary>
		/// conqclan
		/// </summary>
		public conqclanC conqclan;
		/// <summary>
		/// clan id
		/// </summary>
		public uint rmv_cqclan_id;
		/// <summary>
		/// supclid
		/// </summary>
		public uint supclid;
		/// <summary>
		/// clancon
		/// </summary>
		public clanconC clancon;
		/// <summary>
		/// 碎片化的,可能没有id,只有名称
		/// </summary>
		public string clanName;
		/// <summary>
		/// 碎片化的,可能没有name,只有id
		/// </summary>
		public uint clanid;
		/// <summary>
		/// 帮会商店信息
		/// </summary>
		public List<msg_clan_shop> clan_shop;
		/// <summary>
		/// direct join
		/// </summary>
		public int direct_join = -9999999;
		public s2c_clan_info_change()
		{
			msg_type_ = 50216;
		}


		public override byte[] writebyte()
		{
			base.writebyte();
			
			
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			// donater is created only when its bit is set; otherwise it stays null, as do the
			// other nested objects below.
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			donater = new donaterC();
			donater.cid = buff.read_uint(24);
			
			donater.name = buff.read_str();
			
			}
			
			// Unlike the donation result, this day record is optional and fills yb_mis and
			// gold_mis instead of yb and gold.
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			day_record = new day_recordC();
			day_record.mon = buff.read_uint(4);
			
			day_record.d = buff.read_uint(5);
			
			day_record.yb_mis = buff.read_uint(32);
			
			day_record.gold_mis = buff.read_uint(32);
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			lvl = buff.read_uint(10);
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			yb = buff.read_uint(32);
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			gold = buff.read_uint(32);
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			clan_pt = buff.read_uint(32);
			
			}
			
			// The cost list needs more than 4 bits left after its presence bit; its 4-bit count
			// allows up to 15 entries of 28 bits each, 16 for tpid and 12 for cnt.
			if((buff.read_bits_available() > 1) && (buff.read_bool()) && (buff.read_bits_available() > 4))
			{
			var _cost_itms_count = buff.read_uint(4);
			// The list is created only when it is null, so if this object is decoded again the new
			// entries are appended to the old ones instead of replacing them.
			if(cost_itms == null)
			{
			cost_itms = new List<itms_donateC>();
			}
			for(uint _cost_itms_index = 0; _cost_itms_index < _cost_itms_count; _cost_itms_index++)
			{
			itms_donateC temp_cost_itms = new itms_donateC();
			
			temp_cost_itms.tpid = buff.read_uint(16);
			
			temp_cost_itms.cnt = buff.read_uint(12);
			
			cost_itms.Add(temp_cost_itms);
			
			}
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			depd = buff.read_uint(16);
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			slogen = buff.read_str();
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			board = buff.read_str();
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			// Once sent, direct_join is a single bit, so it is 0 or 1; if it is not sent it stays
			// -9999999.
			direct_join = (int)buff.read_uint(1);
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			tech = new techC();
			tech.id = buff.read_uint(8);
			
			tech.lvl = buff.read_uint(7);
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			tech.techproc = buff.read_uint(16);
			}
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			suplyfetch = buff.read_uint(32);
			}
			
			// rmis_id (6 bits, 0 to 63) and acptm share one presence bit, so they always arrive
			// together.
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			rmis_id = buff.read_uint(6);
			
			acptm = buff.read_uint(32);
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			conqclan = new conqclanC();
			conqclan.id = buff.read_uint(24);
			
			conqclan.lvl = buff.read_uint(10);
			
			conqclan.congld = buff.read_uint(32);
			
			conqclan.conyb = buff.read_uint(24);
			
			conqclan.clname = buff.read_str();
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			rmv_cqclan_id = buff.read_uint(24);
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			supclid = buff.read_uint(24);
			
			}
			
			// clancon uses the same id, congld and conyb widths as conqclan, but it has no level
			// and no name.
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			clancon = new clanconC();
			clancon.id = buff.read_uint(24);
			
			clancon.congld = buff.read_uint(32);
			
			clancon.conyb = buff.read_uint(24);
			
			}
			
			// clan_shop is replaced by a fresh list whenever it is sent, unlike cost_itms; its
			// 3-bit count allows up to 7 entries.
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			clan_shop = new List<msg_clan_shop>();
			var _clan_shop_count = buff.read_uint(3);
			for(uint _clan_shop_index = 0; _clan_shop_index < _clan_shop_count; _clan_shop_index++)
			{
			msg_clan_shop temp_clan_shop = new msg_clan_shop();
			
			temp_clan_shop.tpid = buff.read_uint(16);
			
			temp_clan_shop.daycanbuy = buff.read_uint(12);
			
			clan_shop.Add(temp_clan_shop);
			
			}
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			clanName = buff.read_str();
			
			}
			
			// clanName and clanid are independent; clanid is 20 bits here, while rmv_cqclan_id,
			// supclid and the nested clan ids are 24.
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			clanid = buff.read_uint(20);
			
			}
			
			
			return this;
		}
	
	}
}
