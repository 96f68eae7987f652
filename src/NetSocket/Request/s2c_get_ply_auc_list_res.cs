/*
 * Decodes message 50203, a player's auction listing: an optional cid, an optional group of yb, gld
 * and maxi, an optional auctp, then a list of entries. Each entry has its time, optional cid and
 * price fields, and an item whose attributes are decoded inline here, while the buy result
 * delegates its item to ProtoCodec.read_ItemInfo. Any change to the item layout on the sender side
 * must be mirrored in both places.
 */
namespace NetSocket.Request
{
	using System.Collections.Generic;
	using NetSocket;
		
	[MessagePortal((ushort)50203)]
	public class s2c_get_ply_auc_list_res : Protocol_base
	{
	
		public const ushort t_msg_type = 50203;
		/// <summary>
		/// cid
		/// </summary>
		public uint cid;
		/// <summary>
		/// yb mai le dou shao
		/// </summary>
		public uint yb;
		/// <summary>
		/// gld 买物品得到金币 
		/// </summary>
		public uint gld;
		/// <summary>
		/// 格子数
		/// </summary>
		public uint maxi;
		/// <summary>
		/// itms
		/// </summary>
		public List<auc_itm> itms;
		/// <summary>
		/// auctp
		/// </summary>
		public int auctp = -9999999;
		public s2c_get_ply_auc_list_res()
		{
			msg_type_ = 50203;
		}


		public override byte[] writebyte()
		{
			base.writebyte();
			
			
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			cid = buff.read_uint(24);
			
			}
			
			// yb, gld and maxi share one presence bit; maxi is 7 bits, so 0 to 127.
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			yb = buff.read_uint(32);
			
			this.gld = buff.read_uint(32);
			
			maxi = buff.read_uint(7);
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			auctp = (int)buff.read_uint(4);
			
			}
			
			// The list is read only if at least 7 bits remain for its count; otherwise itms stays
			// null. The count allows up to 127 entries.
			if(buff.read_bits_available() >= 7)
			{
				var _today_count = buff.read_uint(7);
				itms = new List<auc_itm>();
				for(uint _today_index = 0; _today_index < _today_count; _today_index++)
				{
				// Each entry is a plain auc_itm; its auctp, itmid, yb_cost and gld_cost are never
				// read, so they keep 0, 0 and -9999999.
				auc_itm temp_today = new auc_itm();
				
				temp_today.tm = buff.read_uint(32);
				
				if((buff.read_bits_available() > 1) && (buff.read_bool()))
				{
				temp_today.cid = buff.read_uint(24);
				
				}
				
				if((buff.read_bits_available() > 1) && (buff.read_bool()))
				{
				temp_today.gld = (int)buff.read_uint(32);
				
				}
				
				if((buff.read_bits_available() > 1) && (buff.read_bool()))
				{
				temp_today.yb = (int)buff.read_uint(32);
				
				}
				
				if((buff.read_bits_available() > 1) && (buff.read_bool()))
				{
				temp_today.yb_bid = (int)buff.read_uint(20);
				
				}
				
				if((buff.read_bits_available() > 1) && (buff.read_bool()))
				{
				temp_today.gld_bid = (int)buff.read_uint(24);
				
				}
				// The item's id, tpid and bnd flag are always present; everything after them
				// arrives in optional groups.
				temp_today.itm = new ItemInfo();
				temp_today.itm.id = buff.read_uint(32);
				
				temp_today.itm.tpid = buff.read_uint(16);
				
				temp_today.itm.bnd = buff.read_bool();
				
				if((buff.read_bits_available() > 1) && (buff.read_bool()))
				{
				temp_today.itm.cnt = buff.read_uint(10);
				}
				
				// One presence bit guards flvl, fpt, fp, exatt, flag, the stone list and
				// veriex_cnt, so veriex_cnt's own nested bit is read only inside this block.
				if((buff.read_bits_available() > 1) && (buff.read_bool()))
				{
				temp_today.itm.flvl = buff.read_uint(5);
				
				temp_today.itm.fpt = buff.read_uint(30);
				
				temp_today.itm.fp = buff.read_uint(22);
				
				temp_today.itm.exatt = (int)buff.read_uint(22);
				
				temp_today.itm.flag = buff.read_uint(24);
				
				// A 3-bit count allows up to 7 stones of 53 bits each (32 id, 16 tpid, 1 bnd, 3
				// idx, 1 is_active); the list is created even for a count of 0.
				var _avail_count = buff.read_uint(3);
				temp_today.itm.stn = new List<StoneInfo>();
				for(uint _avail_index = 0; _avail_index < _avail_count; _avail_index++)
				{
				StoneInfo temp_avail = new StoneInfo();
				
				temp_avail.id = buff.read_uint(32);
				
				temp_avail.tpid = buff.read_uint(16);
				
				temp_avail.bnd = buff.read_bool();
				
				temp_avail.idx = buff.read_uint(3);
				
				temp_avail.is_active = buff.read_bool();
				
				temp_today.itm.stn.Add(temp_avail);
				
				}
				
				if((buff.read_bits_available() > 1) && (buff.read_bool()))
				{
				temp_today.itm.veriex_cnt = buff.read_uint(3);
				}
				}
				
				if((buff.read_bits_available() > 1) && (buff.read_bool()))
				{
				temp_today.itm.addition_att = new AdditionAttInfo();
				temp_today.itm.addition_att.att_id = buff.read_uint(32);
				
				temp_today.itm.addition_att.att_lvl = buff.read_uint(32);
				}
				
				if((buff.read_bits_available() > 1) && (buff.read_bool()))
				{
				temp_today.itm.fh = buff.read_uint(5);
				}
				
				if((buff.read_bits_available() > 1) && (buff.read_bool()))
				{
				temp_today.itm.dura = buff.read_uint(16);
				}
				
				if((buff.read_bits_available() > 1) && (buff.read_bool()))
				{
				temp_today.itm.expire = buff.read_uint(32);
				}
				
				if((buff.read_bits_available() > 1) && (buff.read_bool()))
				{
				// A new Wh is assigned, while the three values read next go to the item's own
				// bcnt, kcnt and brk fields.
				temp_today.itm.wh = new Wh();
				temp_today.itm.bcnt = buff.read_uint(24);
				
				temp_today.itm.kcnt = buff.read_uint(24);
				
				temp_today.itm.brk = buff.read_bool();
				}
				
				if((buff.read_bits_available() > 1) && (buff.read_bool()))
				{
				temp_today.itm.t_lvl = buff.read_uint(5);
				}
				itms.Add(temp_today);
				}
				
			}
			return this;
		}
	
	}
}
