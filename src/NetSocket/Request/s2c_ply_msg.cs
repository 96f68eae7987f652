/*
 * Packs one broad player message in which tp and subtp come first and every later field is written
 * whether or not a given tp uses it. Fixed-width numbers and bools are always present, while
 * lists, maps and nested objects sit behind a presence bit. readbyte consumes exactly the sequence
 * writebyte produces, and since only position identifies a field, adding, removing, reordering or
 * resizing one field in either method shifts every field after it. Nested payloads go through
 * matching ProtoCodec read_ and write_ pairs, so their bit counts also shape where later fields
 * start.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 玩家综合消息（tp 为功能，subtp 为子操作）：tp subtp 之后的字段均为可选
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp uint(8) subtp uint(8) cid uint(32) res int(16) noblv uint(8) nobpt uint(32) nobshow bool [sell Dictionary<uint,sell>] [bndsell Dictionary<uint,sell>] [clan Dictionary<uint,sell>] [hsell Dictionary<uint,sell>] [market_data market_data] [itm PackUpItemInfo] [cross cross] frm_iid uint(32) [misacept List<misacept>] is_reset_signday bool is_reset_dmis bool [lvlshare List<msg_lvlshare>] is_reset_level bool is_reset_rmis bool month_yb uint(32) yb uint(32) bndyb uint(32) retcnt uint(16) addret_isget uint(16) uplvl_invest_yb uint(32) [logs List<msg_invest_logs>] start_time uint(32) [retget List<uint>] retday uint(16) [noretbndyb List<msg_noretbndyb>] offline_time int(32) lvl int(16) [chessawd List<uint>] [chess_awds List<uint>] step uint(8) tcnt uint(16) add_chess_cnt uint(16) pos uint(8) [answer_list List<msg_answer_list>] [sec_answer_list List<msg_answer_list>] start_tm uint(32) awd_flag uint(8) id uint(32) flag uint(8) exp int(32) answertype uint(8) cur_gate uint(8) cur_step uint(8) mov_to_step uint(8) next_throw_tm uint(32) bndyb_buy_cnt uint(16) richman_leftcnt uint(16) [richmanlog List<msg_richmanlog>] isgot bool [ques List<msg_ques>] [ques_itm List<msg_itm>] need_marry_trans bool [app_act_data List<msg_app_act>] [hf_act_data List<msg_app_act>] [doubleexp List<msg_app_act>] [dropitm List<msg_app_act>] [add_probability List<msg_app_act>] line uint(8) line_lvl uint(16) is_active bool [data_lst List<msg_data_lst>] exp_tp uint(8) cost_tp uint(8) [offline_robot_start_data offline_robot_start_data] [boss_spawn List<boss_spawn>] [k_boss List<msg_k_boss>] [pro_shield msg_pro_shield]
    /// </summary>
    [MessagePortal(s2c_ply_msg.t_msg_type)]
    public class s2c_ply_msg : Protocol_base
    {
        /// <summary>
        /// Wire id registered via MessagePortal; the constructor copies it into msg_type_.
        /// </summary>
        public const ushort t_msg_type = 50070;
        /// <summary>
        /// tp and subtp each occupy 8 bits, so both fall in 0 to 255 after a round trip.
        /// </summary>
        public uint tp;
        public uint subtp;
        public uint cid;
        /// <summary>
        /// res is signed; write_int and read_int carry it in 16 bits, so it must stay within the
        /// signed 16-bit range.
        /// </summary>
        public int res;
        public uint noblv;
        public uint nobpt;
        public bool nobshow;
        /// <summary>
        /// The four maps sell, bndsell, clan and hsell share one layout: presence bit, 16-bit entry
        /// count, then for each entry a 32-bit key, a value presence bit and the write_sell
        /// encoding.
        /// </summary>
        public Dictionary<uint, sell> sell;
        public Dictionary<uint, sell> bndsell;
        public Dictionary<uint, sell> clan;
        public Dictionary<uint, sell> hsell;
        /// <summary>
        /// market_data, itm and cross are single optional objects: a presence bit followed by their
        /// ProtoCodec encoding, with no count.
        /// </summary>
        public market_data market_data;
        public PackUpItemInfo itm;
        public cross cross;
        public uint frm_iid;
        /// <summary>
        /// Object lists such as misacept carry a presence bit before each element, so null entries
        /// survive; the uint lists retget, chessawd and chess_awds carry raw values with no
        /// per-element bit.
        /// </summary>
        public List<misacept> misacept;
        public bool is_reset_signday;
        public bool is_reset_dmis;
        public List<msg_lvlshare> lvlshare;
        public bool is_reset_level;
        public bool is_reset_rmis;
        public uint month_yb;
        public uint yb;
        public uint bndyb;
        public uint retcnt;
        public uint addret_isget;
        public uint uplvl_invest_yb;
        public List<msg_invest_logs> logs;
        public uint start_time;
        /// <summary>
        /// retget elements are written and read in 16 bits each, while chessawd and chess_awds use
        /// 32 bits; each list's width must match across both methods.
        /// </summary>
        public List<uint> retget;
        public uint retday;
        public List<msg_noretbndyb> noretbndyb;
        /// <summary>
        /// offline_time, lvl and exp are the signed fields after res; lvl is the only one narrowed
        /// to 16 bits.
        /// </summary>
        public int offline_time;
        public int lvl;
        public List<uint> chessawd;
        public List<uint> chess_awds;
        public uint step;
        public uint tcnt;
        public uint add_chess_cnt;
        public uint pos;
        public List<msg_answer_list> answer_list;
        public List<msg_answer_list> sec_answer_list;
        public uint start_tm;
        public uint awd_flag;
        public uint id;
        public uint flag;
        public int exp;
        public uint answertype;
        public uint cur_gate;
        public uint cur_step;
        public uint mov_to_step;
        public uint next_throw_tm;
        public uint bndyb_buy_cnt;
        public uint richman_leftcnt;
        public List<msg_richmanlog> richmanlog;
        public bool isgot;
        public List<msg_ques> ques;
        public List<msg_itm> ques_itm;
        public bool need_marry_trans;
        public List<msg_app_act> app_act_data;
        public List<msg_app_act> hf_act_data;
        /// <summary>
        /// app_act_data, hf_act_data, doubleexp, dropitm and add_probability all hold msg_app_act,
        /// so their wire order, not their type, decides which field receives which list.
        /// </summary>
        public List<msg_app_act> doubleexp;
        public List<msg_app_act> dropitm;
        public List<msg_app_act> add_probability;
        public uint line;
        public uint line_lvl;
        public bool is_active;
        public List<msg_data_lst> data_lst;
        public uint exp_tp;
        public uint cost_tp;
        /// <summary>
        /// Like market_data, this single object is a presence bit plus its encoding; the boss_spawn
        /// and k_boss lists after it use the count layout instead.
        /// </summary>
        public offline_robot_start_data offline_robot_start_data;
        public List<boss_spawn> boss_spawn;
        public List<msg_k_boss> k_boss;
        /// <summary>主角的护盾（tp 45/46）</summary>
        public msg_pro_shield pro_shield;

        public s2c_ply_msg()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            // A new buffer per call means each writebyte serializes the current field values from
            // scratch.
            BitsArray buff = new BitsArray();
            // The head of the message is 8+8+32+16+8+32 = 104 bits plus the nobshow bit, so the
            // first map's presence bit is always bit 105.
            buff.write_uint(this.tp, 8);
            buff.write_uint(this.subtp, 8);
            buff.write_uint(this.cid, 32);
            buff.write_int(this.res, 16);
            buff.write_uint(this.noblv, 8);
            buff.write_uint(this.nobpt, 32);
            buff.write_bool(this.nobshow);
            // The presence bit is written whether or not the map exists, so a null map costs
            // exactly one bit.
            buff.write_bool(this.sell != null);
            if (this.sell != null)
            {
                // Example: sell = {7: s, 9: null} writes 1, count 2, key 7, 1, s, key 9, 0;
                // readbyte rebuilds a map in which key 9 maps to null. Entries go out in the
                // dictionary's enumeration order.
                buff.write_uint((uint)this.sell.Count, 16);
                foreach (KeyValuePair<uint, sell> kv12 in this.sell)
                {
                    // The key precedes the value's presence bit, so even a null value still sends
                    // its 32-bit key, and readbyte reads the key before checking the flag.
                    buff.write_uint(kv12.Key, 32);
                    buff.write_bool(kv12.Value != null);
                    if (kv12.Value != null) ProtoCodec.write_sell(buff, kv12.Value);
                }
            }
            buff.write_bool(this.bndsell != null);
            if (this.bndsell != null)
            {
                buff.write_uint((uint)this.bndsell.Count, 16);
                foreach (KeyValuePair<uint, sell> kv12 in this.bndsell)
                {
                    buff.write_uint(kv12.Key, 32);
                    buff.write_bool(kv12.Value != null);
                    if (kv12.Value != null) ProtoCodec.write_sell(buff, kv12.Value);
                }
            }
            buff.write_bool(this.clan != null);
            if (this.clan != null)
            {
                buff.write_uint((uint)this.clan.Count, 16);
                foreach (KeyValuePair<uint, sell> kv12 in this.clan)
                {
                    buff.write_uint(kv12.Key, 32);
                    buff.write_bool(kv12.Value != null);
                    if (kv12.Value != null) ProtoCodec.write_sell(buff, kv12.Value);
                }
            }
            buff.write_bool(this.hsell != null);
            if (this.hsell != null)
            {
                buff.write_uint((uint)this.hsell.Count, 16);
                foreach (KeyValuePair<uint, sell> kv12 in this.hsell)
                {
                    buff.write_uint(kv12.Key, 32);
                    buff.write_bool(kv12.Value != null);
                    if (kv12.Value != null) ProtoCodec.write_sell(buff, kv12.Value);
                }
            }
            // Each single object emits its flag and, only when set, its encoding; readbyte checks
            // the flag in the same place before calling the matching reader.
            buff.write_bool(this.market_data != null);
            if (this.market_data != null) ProtoCodec.write_market_data(buff, this.market_data);
            buff.write_bool(this.itm != null);
            if (this.itm != null) ProtoCodec.write_PackUpItemInfo(buff, this.itm);
            buff.write_bool(this.cross != null);
            if (this.cross != null) ProtoCodec.write_cross(buff, this.cross);
            // frm_iid is always 32 bits, but where it lands depends on the size of every optional
            // block before it.
            buff.write_uint(this.frm_iid, 32);
            buff.write_bool(this.misacept != null);
            if (this.misacept != null)
            {
                buff.write_uint((uint)this.misacept.Count, 16);
                foreach (misacept item in this.misacept)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_misacept(buff, item);
                }
            }
            // Two bare flags back to back; readbyte takes them in the same order, so swapping them
            // here alone would swap their values on read.
            buff.write_bool(this.is_reset_signday);
            buff.write_bool(this.is_reset_dmis);
            buff.write_bool(this.lvlshare != null);
            if (this.lvlshare != null)
            {
                buff.write_uint((uint)this.lvlshare.Count, 16);
                foreach (msg_lvlshare item in this.lvlshare)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_lvlshare(buff, item);
                }
            }
            buff.write_bool(this.is_reset_level);
            buff.write_bool(this.is_reset_rmis);
            // Six fixed values in a row, 32+32+32+16+16+32 = 160 bits, always written.
            buff.write_uint(this.month_yb, 32);
            buff.write_uint(this.yb, 32);
            buff.write_uint(this.bndyb, 32);
            buff.write_uint(this.retcnt, 16);
            buff.write_uint(this.addret_isget, 16);
            buff.write_uint(this.uplvl_invest_yb, 32);
            buff.write_bool(this.logs != null);
            if (this.logs != null)
            {
                buff.write_uint((uint)this.logs.Count, 16);
                foreach (msg_invest_logs item in this.logs)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_invest_logs(buff, item);
                }
            }
            buff.write_uint(this.start_time, 32);
            buff.write_bool(this.retget != null);
            if (this.retget != null)
            {
                buff.write_uint((uint)this.retget.Count, 16);
                // Each element is narrowed to 16 bits; the list costs 1 + 16 + 16 × Count bits, so
                // three entries take 65 bits.
                foreach (uint item in this.retget)
                {
                    buff.write_uint(item, 16);
                }
            }
            buff.write_uint(this.retday, 16);
            buff.write_bool(this.noretbndyb != null);
            if (this.noretbndyb != null)
            {
                buff.write_uint((uint)this.noretbndyb.Count, 16);
                foreach (msg_noretbndyb item in this.noretbndyb)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_noretbndyb(buff, item);
                }
            }
            // These two signed values are written with write_int, so negative numbers round-trip
            // through read_int.
            buff.write_int(this.offline_time, 32);
            buff.write_int(this.lvl, 16);
            buff.write_bool(this.chessawd != null);
            if (this.chessawd != null)
            {
                // Each chessawd element takes 32 bits, so a four-entry list costs 1 + 16 + 128 =
                // 145 bits.
                buff.write_uint((uint)this.chessawd.Count, 16);
                foreach (uint item in this.chessawd)
                {
                    buff.write_uint(item, 32);
                }
            }
            buff.write_bool(this.chess_awds != null);
            if (this.chess_awds != null)
            {
                buff.write_uint((uint)this.chess_awds.Count, 16);
                foreach (uint item in this.chess_awds)
                {
                    buff.write_uint(item, 32);
                }
            }
            // A 48-bit group: 8 + 16 + 16 + 8, written between the chess lists and the answer
            // lists.
            buff.write_uint(this.step, 8);
            buff.write_uint(this.tcnt, 16);
            buff.write_uint(this.add_chess_cnt, 16);
            buff.write_uint(this.pos, 8);
            // answer_list and sec_answer_list share msg_answer_list, so exchanging their blocks
            // would still decode cleanly but fill the wrong field.
            buff.write_bool(this.answer_list != null);
            if (this.answer_list != null)
            {
                buff.write_uint((uint)this.answer_list.Count, 16);
                foreach (msg_answer_list item in this.answer_list)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_answer_list(buff, item);
                }
            }
            buff.write_bool(this.sec_answer_list != null);
            if (this.sec_answer_list != null)
            {
                buff.write_uint((uint)this.sec_answer_list.Count, 16);
                foreach (msg_answer_list item in this.sec_answer_list)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_answer_list(buff, item);
                }
            }
            // Twelve fixed fields follow: 32+8+32+8+32+8+8+8+8+32+16+16 = 208 bits, with exp the
            // only signed one.
            buff.write_uint(this.start_tm, 32);
            buff.write_uint(this.awd_flag, 8);
            buff.write_uint(this.id, 32);
            buff.write_uint(this.flag, 8);
            buff.write_int(this.exp, 32);
            buff.write_uint(this.answertype, 8);
            buff.write_uint(this.cur_gate, 8);
            buff.write_uint(this.cur_step, 8);
            buff.write_uint(this.mov_to_step, 8);
            buff.write_uint(this.next_throw_tm, 32);
            buff.write_uint(this.bndyb_buy_cnt, 16);
            buff.write_uint(this.richman_leftcnt, 16);
            buff.write_bool(this.richmanlog != null);
            if (this.richmanlog != null)
            {
                buff.write_uint((uint)this.richmanlog.Count, 16);
                foreach (msg_richmanlog item in this.richmanlog)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_richmanlog(buff, item);
                }
            }
            // isgot is a single bit sitting between the richmanlog list and the ques list.
            buff.write_bool(this.isgot);
            buff.write_bool(this.ques != null);
            if (this.ques != null)
            {
                buff.write_uint((uint)this.ques.Count, 16);
                foreach (msg_ques item in this.ques)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_ques(buff, item);
                }
            }
            buff.write_bool(this.ques_itm != null);
            if (this.ques_itm != null)
            {
                buff.write_uint((uint)this.ques_itm.Count, 16);
                foreach (msg_itm item in this.ques_itm)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_itm(buff, item);
                }
            }
            // need_marry_trans is one bit placed before the five msg_app_act lists.
            buff.write_bool(this.need_marry_trans);
            // The five msg_app_act lists go out in the order app_act_data, hf_act_data, doubleexp,
            // dropitm, add_probability, and readbyte must keep that order.
            buff.write_bool(this.app_act_data != null);
            if (this.app_act_data != null)
            {
                buff.write_uint((uint)this.app_act_data.Count, 16);
                foreach (msg_app_act item in this.app_act_data)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_app_act(buff, item);
                }
            }
            buff.write_bool(this.hf_act_data != null);
            if (this.hf_act_data != null)
            {
                buff.write_uint((uint)this.hf_act_data.Count, 16);
                foreach (msg_app_act item in this.hf_act_data)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_app_act(buff, item);
                }
            }
            buff.write_bool(this.doubleexp != null);
            if (this.doubleexp != null)
            {
                buff.write_uint((uint)this.doubleexp.Count, 16);
                foreach (msg_app_act item in this.doubleexp)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_app_act(buff, item);
                }
            }
            buff.write_bool(this.dropitm != null);
            if (this.dropitm != null)
            {
                buff.write_uint((uint)this.dropitm.Count, 16);
                foreach (msg_app_act item in this.dropitm)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_app_act(buff, item);
                }
            }
            buff.write_bool(this.add_probability != null);
            if (this.add_probability != null)
            {
                buff.write_uint((uint)this.add_probability.Count, 16);
                foreach (msg_app_act item in this.add_probability)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_app_act(buff, item);
                }
            }
            // 8 + 16 bits plus the is_active bit, 25 bits in all, written between the msg_app_act
            // lists and data_lst.
            buff.write_uint(this.line, 8);
            buff.write_uint(this.line_lvl, 16);
            buff.write_bool(this.is_active);
            buff.write_bool(this.data_lst != null);
            if (this.data_lst != null)
            {
                buff.write_uint((uint)this.data_lst.Count, 16);
                foreach (msg_data_lst item in this.data_lst)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_data_lst(buff, item);
                }
            }
            // Two 8-bit values written before the single optional object that follows.
            buff.write_uint(this.exp_tp, 8);
            buff.write_uint(this.cost_tp, 8);
            buff.write_bool(this.offline_robot_start_data != null);
            if (this.offline_robot_start_data != null) ProtoCodec.write_offline_robot_start_data(buff, this.offline_robot_start_data);
            buff.write_bool(this.boss_spawn != null);
            if (this.boss_spawn != null)
            {
                buff.write_uint((uint)this.boss_spawn.Count, 16);
                foreach (boss_spawn item in this.boss_spawn)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_boss_spawn(buff, item);
                }
            }
            buff.write_bool(this.k_boss != null);
            if (this.k_boss != null)
            {
                buff.write_uint((uint)this.k_boss.Count, 16);
                foreach (msg_k_boss item in this.k_boss)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_k_boss(buff, item);
                }
            }
            // pro_shield is the last field; ms.Write then takes the finished bit buffer and
            // OutByte produces the returned bytes.
            buff.write_bool(this.pro_shield != null);
            if (this.pro_shield != null) ProtoCodec.write_msg_pro_shield(buff, this.pro_shield);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            // base.readbyte runs first, then fields are consumed in writebyte's order; only the
            // presence flags are guarded by a bits-available check, the fixed-width reads are not.
            base.readbyte(buff);
            this.tp = buff.read_uint(8);
            this.subtp = buff.read_uint(8);
            this.cid = buff.read_uint(32);
            this.res = buff.read_int(16);
            this.noblv = buff.read_uint(8);
            this.nobpt = buff.read_uint(32);
            this.nobshow = buff.read_bool();
            // The guard is checked before read_bool, so the flag is consumed only when at least
            // two bits remain; otherwise the map is neither read nor reset.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                // Unlike the lists, each map is created without a capacity hint.
                this.sell = new Dictionary<uint, sell>();
                for (uint i = 0; i < count; i++)
                {
                    uint key = buff.read_uint(32);
                    sell item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_sell(buff);
                    }
                    // Assigning through the indexer means a repeated key replaces the earlier
                    // value instead of throwing, so the map can end up with fewer entries than
                    // count.
                    this.sell[key] = item;
                }
            }
            // Same layout as sell; it starts at the bit right after the last sell entry, so a
            // wrong width in read_sell would misalign this map.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.bndsell = new Dictionary<uint, sell>();
                for (uint i = 0; i < count; i++)
                {
                    uint key = buff.read_uint(32);
                    sell item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_sell(buff);
                    }
                    this.bndsell[key] = item;
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.clan = new Dictionary<uint, sell>();
                for (uint i = 0; i < count; i++)
                {
                    uint key = buff.read_uint(32);
                    sell item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_sell(buff);
                    }
                    this.clan[key] = item;
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.hsell = new Dictionary<uint, sell>();
                for (uint i = 0; i < count; i++)
                {
                    uint key = buff.read_uint(32);
                    sell item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_sell(buff);
                    }
                    this.hsell[key] = item;
                }
            }
            // A single object is parsed only when its flag is set; when absent, the field is not
            // set to null and keeps any earlier value.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.market_data = ProtoCodec.read_market_data(buff);
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.itm = ProtoCodec.read_PackUpItemInfo(buff);
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.cross = ProtoCodec.read_cross(buff);
            }
            // Read unconditionally, so it relies on the preceding optional blocks having consumed
            // exactly the bits writebyte produced.
            this.frm_iid = buff.read_uint(32);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                // The 16-bit count caps the capacity at 65535.
                this.misacept = new List<misacept>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    misacept item = null;
                    // A clear element bit adds null, keeping positions aligned with the sender's
                    // list, gaps included.
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_misacept(buff);
                    }
                    this.misacept.Add(item);
                }
            }
            // Bare bools are read directly; each consumes exactly one bit.
            this.is_reset_signday = buff.read_bool();
            this.is_reset_dmis = buff.read_bool();
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.lvlshare = new List<msg_lvlshare>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_lvlshare item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_lvlshare(buff);
                    }
                    this.lvlshare.Add(item);
                }
            }
            this.is_reset_level = buff.read_bool();
            this.is_reset_rmis = buff.read_bool();
            // Reads the 160-bit run of fixed values in writebyte's order and widths.
            this.month_yb = buff.read_uint(32);
            this.yb = buff.read_uint(32);
            this.bndyb = buff.read_uint(32);
            this.retcnt = buff.read_uint(16);
            this.addret_isget = buff.read_uint(16);
            this.uplvl_invest_yb = buff.read_uint(32);
            // Example: logs sent as [a, b] decode as flag 1, count 2, then 1+a and 1+b, giving a
            // two-element list; sent as null, only the single 0 bit is consumed.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.logs = new List<msg_invest_logs>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_invest_logs item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_invest_logs(buff);
                    }
                    this.logs.Add(item);
                }
            }
            this.start_time = buff.read_uint(32);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.retget = new List<uint>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    // Read as 16 bits to match writebyte; changing one side alone would shift
                    // every field from retday on.
                    uint item = buff.read_uint(16);
                    this.retget.Add(item);
                }
            }
            this.retday = buff.read_uint(16);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.noretbndyb = new List<msg_noretbndyb>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_noretbndyb item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_noretbndyb(buff);
                    }
                    this.noretbndyb.Add(item);
                }
            }
            // Signed reads: offline_time over 32 bits, lvl over 16.
            this.offline_time = buff.read_int(32);
            this.lvl = buff.read_int(16);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.chessawd = new List<uint>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    // chessawd and chess_awds elements are each read as 32 bits, mirroring
                    // writebyte.
                    uint item = buff.read_uint(32);
                    this.chessawd.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.chess_awds = new List<uint>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    uint item = buff.read_uint(32);
                    this.chess_awds.Add(item);
                }
            }
            // Reads the 48-bit group between the chess lists and the answer lists.
            this.step = buff.read_uint(8);
            this.tcnt = buff.read_uint(16);
            this.add_chess_cnt = buff.read_uint(16);
            this.pos = buff.read_uint(8);
            // Both answer lists use read_msg_answer_list; the first block always fills
            // answer_list.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.answer_list = new List<msg_answer_list>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_answer_list item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_answer_list(buff);
                    }
                    this.answer_list.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.sec_answer_list = new List<msg_answer_list>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_answer_list item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_answer_list(buff);
                    }
                    this.sec_answer_list.Add(item);
                }
            }
            // Reads the 208-bit run of fixed fields; each read here must use the same width as its
            // matching write.
            this.start_tm = buff.read_uint(32);
            this.awd_flag = buff.read_uint(8);
            this.id = buff.read_uint(32);
            this.flag = buff.read_uint(8);
            this.exp = buff.read_int(32);
            this.answertype = buff.read_uint(8);
            this.cur_gate = buff.read_uint(8);
            this.cur_step = buff.read_uint(8);
            this.mov_to_step = buff.read_uint(8);
            this.next_throw_tm = buff.read_uint(32);
            this.bndyb_buy_cnt = buff.read_uint(16);
            this.richman_leftcnt = buff.read_uint(16);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.richmanlog = new List<msg_richmanlog>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_richmanlog item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_richmanlog(buff);
                    }
                    this.richmanlog.Add(item);
                }
            }
            // One bit, read between the richmanlog list and the ques list as written.
            this.isgot = buff.read_bool();
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.ques = new List<msg_ques>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_ques item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_ques(buff);
                    }
                    this.ques.Add(item);
                }
            }
            // ques_itm elements are decoded with read_msg_itm, not with the msg_ques reader used
            // just above.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.ques_itm = new List<msg_itm>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_itm item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_itm(buff);
                    }
                    this.ques_itm.Add(item);
                }
            }
            // Single bit that precedes the msg_app_act lists.
            this.need_marry_trans = buff.read_bool();
            // The five msg_app_act lists are read in writebyte's order; since they share one
            // decoder, a misordering would not fail but would put data in the wrong field.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.app_act_data = new List<msg_app_act>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_app_act item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_app_act(buff);
                    }
                    this.app_act_data.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.hf_act_data = new List<msg_app_act>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_app_act item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_app_act(buff);
                    }
                    this.hf_act_data.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.doubleexp = new List<msg_app_act>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_app_act item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_app_act(buff);
                    }
                    this.doubleexp.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.dropitm = new List<msg_app_act>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_app_act item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_app_act(buff);
                    }
                    this.dropitm.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.add_probability = new List<msg_app_act>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_app_act item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_app_act(buff);
                    }
                    this.add_probability.Add(item);
                }
            }
            // line, line_lvl and is_active together take 25 bits between add_probability and
            // data_lst.
            this.line = buff.read_uint(8);
            this.line_lvl = buff.read_uint(16);
            this.is_active = buff.read_bool();
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.data_lst = new List<msg_data_lst>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_data_lst item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_data_lst(buff);
                    }
                    this.data_lst.Add(item);
                }
            }
            this.exp_tp = buff.read_uint(8);
            this.cost_tp = buff.read_uint(8);
            // Decoded only when its flag is set; otherwise the field keeps any earlier value.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.offline_robot_start_data = ProtoCodec.read_offline_robot_start_data(buff);
            }
            // boss_spawn and k_boss use the list layout, with a count and per-element flags.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.boss_spawn = new List<boss_spawn>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    boss_spawn item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_boss_spawn(buff);
                    }
                    this.boss_spawn.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.k_boss = new List<msg_k_boss>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_k_boss item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_k_boss(buff);
                    }
                    this.k_boss.Add(item);
                }
            }
            // Last field; any bits left after it are not read, and the method returns this
            // instance.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.pro_shield = ProtoCodec.read_msg_pro_shield(buff);
            }
            return this;
        }
    }
}
