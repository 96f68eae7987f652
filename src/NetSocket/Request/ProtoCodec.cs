/*
 * Encodes and decodes the nested records carried inside protocol messages as pairs of static
 * write_X/read_X methods that share one BitsArray cursor. Each writer appends fields in a fixed
 * order and bit width, and its reader must consume exactly the same order and widths, because
 * nothing on the wire marks where one field ends. An optional object or list is preceded by a
 * presence flag. A list then carries a 16-bit count and one flagged entry per element. Nested
 * records delegate to their own write_/read_ pair, so one call can walk a whole tree such as
 * itemInfo → EquipInfo → StoneInfo. Readers leave an optional part null when no more than one bit
 * remains; otherwise they decode it as the writer laid it out.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>协议中嵌套数据结构的读写（字段依次写入 BitsArray，规则同各协议类）</summary>
    public static class ProtoCodec
    {
        /// <summary>
        /// carr is written as a signed 8-bit value with write_int, and read_msg_condition reads the
        /// same width back with read_int. A value must therefore fit in eight bits as a signed
        /// number to come back unchanged.
        /// </summary>
        public static void write_msg_condition(BitsArray buff, msg_condition v)
        {
            buff.write_int(v.carr, 8);
        }

        /// <summary>
        /// Decodes msg_condition by reading the single signed 8-bit carr field. Its width and
        /// signedness must match write_msg_condition.
        /// </summary>
        public static msg_condition read_msg_condition(BitsArray buff)
        {
            msg_condition v = new msg_condition();
            v.carr = buff.read_int(8);
            return v;
        }

        /// <summary>
        /// The layout is level in 16 bits, then bndyb in 32 bits, 48 bits in all. level can
        /// therefore only hold 0 to 65535. Swapping the two writes without swapping the reads would
        /// mix their bits.
        /// </summary>
        public static void write_msg_noretbndyb(BitsArray buff, msg_noretbndyb v)
        {
            buff.write_uint(v.level, 16);
            buff.write_uint(v.bndyb, 32);
        }

        /// <summary>
        /// Reads level (16) before bndyb (32), the same order write_msg_noretbndyb uses.
        /// </summary>
        public static msg_noretbndyb read_msg_noretbndyb(BitsArray buff)
        {
            msg_noretbndyb v = new msg_noretbndyb();
            v.level = buff.read_uint(16);
            v.bndyb = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// First writes a presence flag for can_get_lst. If the list exists, it then writes Count
        /// in 16 bits and, for each element, a flag followed by the element's body when the element
        /// is non-null. A null list and an empty list differ on the wire: null is one false flag,
        /// while empty is a true flag plus a zero count.
        /// </summary>
        public static void write_msg_data_lst(BitsArray buff, msg_data_lst v)
        {
            buff.write_bool(v.can_get_lst != null);
            if (v.can_get_lst != null)
            {
                // Count is cast to uint and written in 16 bits, so only lists of up to 65535
                // elements can be described. The reader's loop runs exactly that many times, so
                // the count must match the number of element slots that follow it.
                buff.write_uint((uint)v.can_get_lst.Count, 16);
                foreach (msg_can_get_lst item in v.can_get_lst)
                {
                    // A null element becomes a false flag with no body, so the reader rebuilds a
                    // list of the same length with nulls in the same places. For example, [a,
                    // null, b] goes out as count 3, then true+a, false, true+b.
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_can_get_lst(buff, item);
                }
            }
        }

        /// <summary>
        /// Mirrors write_msg_data_lst. The presence flag is read only when more than one bit
        /// remains. With one bit or none left, the flag is not consumed, can_get_lst stays null and
        /// the method returns an empty record.
        /// </summary>
        public static msg_data_lst read_msg_data_lst(BitsArray buff)
        {
            msg_data_lst v = new msg_data_lst();
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                // Sizes the list capacity from the count up front. The count is at most 65535
                // because it was read from 16 bits.
                v.can_get_lst = new List<msg_can_get_lst>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    // item is reset to null on every pass. A false or unread element flag
                    // therefore adds a null slot instead of repeating the previous element, which
                    // keeps the list length equal to count.
                    msg_can_get_lst item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_can_get_lst(buff);
                    }
                    v.can_get_lst.Add(item);
                }
            }
            return v;
        }

        /// <summary>
        /// tp is an unsigned 8-bit field, so 0 to 255 round-trip. msg_data_lst writes this record
        /// once per non-null list element.
        /// </summary>
        public static void write_msg_can_get_lst(BitsArray buff, msg_can_get_lst v)
        {
            buff.write_uint(v.tp, 8);
        }

        public static msg_can_get_lst read_msg_can_get_lst(BitsArray buff)
        {
            msg_can_get_lst v = new msg_can_get_lst();
            v.tp = buff.read_uint(8);
            return v;
        }

        /// <summary>
        /// Layout: id 32 bits, flag 8 bits unsigned, exp 32 bits signed, 72 bits in total. exp is
        /// the only signed field, so it is written with write_int and must be read with read_int.
        /// </summary>
        public static void write_msg_answer_list(BitsArray buff, msg_answer_list v)
        {
            buff.write_uint(v.id, 32);
            buff.write_uint(v.flag, 8);
            buff.write_int(v.exp, 32);
        }

        /// <summary>
        /// Reads id, flag and exp in writer order with the same widths and signedness.
        /// </summary>
        public static msg_answer_list read_msg_answer_list(BitsArray buff)
        {
            msg_answer_list v = new msg_answer_list();
            v.id = buff.read_uint(32);
            v.flag = buff.read_uint(8);
            v.exp = buff.read_int(32);
            return v;
        }

        public static void write_msg_app_act(BitsArray buff, msg_app_act v)
        {
        }

        public static msg_app_act read_msg_app_act(BitsArray buff)
        {
            msg_app_act v = new msg_app_act();
            return v;
        }

        public static void write_msg_ques(BitsArray buff, msg_ques v)
        {
        }

        public static msg_ques read_msg_ques(BitsArray buff)
        {
            msg_ques v = new msg_ques();
            return v;
        }

        public static void write_msg_richmanlog(BitsArray buff, msg_richmanlog v)
        {
        }

        public static msg_richmanlog read_msg_richmanlog(BitsArray buff)
        {
            msg_richmanlog v = new msg_richmanlog();
            return v;
        }

        public static void write_msg_invest_logs(BitsArray buff, msg_invest_logs v)
        {
        }

        public static msg_invest_logs read_msg_invest_logs(BitsArray buff)
        {
            msg_invest_logs v = new msg_invest_logs();
            return v;
        }

        /// <summary>
        /// cnt (16 bits) is written before the optional pkgs list as a separate field. The list
        /// carries its own 16-bit count, so nothing here keeps cnt equal to the list length.
        /// </summary>
        public static void write_PackUpItemInfo(BitsArray buff, PackUpItemInfo v)
        {
            buff.write_uint(v.cnt, 16);
            buff.write_bool(v.pkgs != null);
            if (v.pkgs != null)
            {
                buff.write_uint((uint)v.pkgs.Count, 16);
                foreach (Pkgs item in v.pkgs)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_Pkgs(buff, item);
                }
            }
        }

        /// <summary>
        /// cnt is read unconditionally, then the pkgs list follows with the same flag, count and
        /// per-element guard as the other lists. An element whose flag is false stays null in its
        /// slot.
        /// </summary>
        public static PackUpItemInfo read_PackUpItemInfo(BitsArray buff)
        {
            PackUpItemInfo v = new PackUpItemInfo();
            v.cnt = buff.read_uint(16);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.pkgs = new List<Pkgs>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    Pkgs item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_Pkgs(buff);
                    }
                    v.pkgs.Add(item);
                }
            }
            return v;
        }

        /// <summary>
        /// A null name is written as an empty string, so after a round trip a null name cannot be
        /// told apart from an empty one. Because the string comes first, where val starts on the
        /// wire depends on the string's encoded length.
        /// </summary>
        public static void write_Pkgs(BitsArray buff, Pkgs v)
        {
            buff.write_str(v.name ?? string.Empty);
            buff.write_uint(v.val, 32);
        }

        /// <summary>
        /// Reads the string before the 32-bit val, matching the writer; reversing them would
        /// misread both fields.
        /// </summary>
        public static Pkgs read_Pkgs(BitsArray buff)
        {
            Pkgs v = new Pkgs();
            v.name = buff.read_str();
            v.val = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// carr and camp are packed into 4 bits each, so only 0 to 15 round-trip. msg_rank_info
        /// carries fields with the same names as signed 8-bit values, so the two encodings are not
        /// interchangeable.
        /// </summary>
        public static void write_msg_w_hexp_rnk(BitsArray buff, msg_w_hexp_rnk v)
        {
            buff.write_uint(v.cid, 32);
            buff.write_str(v.nm ?? string.Empty);
            buff.write_uint(v.hexpt, 32);
            buff.write_uint(v.carr, 4);
            buff.write_uint(v.camp, 4);
        }

        /// <summary>
        /// Decodes cid, nm, hexpt, then the two 4-bit fields. The total width is 72 bits plus the
        /// encoded name.
        /// </summary>
        public static msg_w_hexp_rnk read_msg_w_hexp_rnk(BitsArray buff)
        {
            msg_w_hexp_rnk v = new msg_w_hexp_rnk();
            v.cid = buff.read_uint(32);
            v.nm = buff.read_str();
            v.hexpt = buff.read_uint(32);
            v.carr = buff.read_uint(4);
            v.camp = buff.read_uint(4);
            return v;
        }

        /// <summary>
        /// cid is written signed here with write_int, while most other records in this file write
        /// cid unsigned. carr, camp and carrlvl are signed 8-bit values. isMon is the trailing
        /// bool.
        /// </summary>
        public static void write_msg_rank_info(BitsArray buff, msg_rank_info v)
        {
            buff.write_int(v.cid, 32);
            buff.write_str(v.name ?? string.Empty);
            buff.write_uint(v.rnkv, 32);
            buff.write_int(v.carr, 8);
            buff.write_int(v.camp, 8);
            buff.write_int(v.carrlvl, 8);
            buff.write_bool(v.isMon);
        }

        /// <summary>
        /// Reads cid and the three 8-bit fields with read_int to match their signed writes. The
        /// 32-bit rnkv between the name and carr is unsigned.
        /// </summary>
        public static msg_rank_info read_msg_rank_info(BitsArray buff)
        {
            msg_rank_info v = new msg_rank_info();
            v.cid = buff.read_int(32);
            v.name = buff.read_str();
            v.rnkv = buff.read_uint(32);
            v.carr = buff.read_int(8);
            v.camp = buff.read_int(8);
            v.carrlvl = buff.read_int(8);
            v.isMon = buff.read_bool();
            return v;
        }

        /// <summary>
        /// itemid takes 32 bits and itemidx 16 bits (0 to 65535), 48 bits per record.
        /// </summary>
        public static void write_itmidx(BitsArray buff, itmidx v)
        {
            buff.write_uint(v.itemid, 32);
            buff.write_uint(v.itemidx, 16);
        }

        public static itmidx read_itmidx(BitsArray buff)
        {
            itmidx v = new itmidx();
            v.itemid = buff.read_uint(32);
            v.itemidx = buff.read_uint(16);
            return v;
        }

        /// <summary>
        /// Field order is vip (8 bits), respawn (16), the optional fbvip_awd list, expire (32),
        /// then the optional lvlcnt list. The fbvip_awd elements each carry their own presence
        /// flag.
        /// </summary>
        public static void write_vip_info(BitsArray buff, vip_info v)
        {
            buff.write_uint(v.vip, 8);
            buff.write_uint(v.respawn, 16);
            buff.write_bool(v.fbvip_awd != null);
            if (v.fbvip_awd != null)
            {
                buff.write_uint((uint)v.fbvip_awd.Count, 16);
                foreach (fbvip_awd item in v.fbvip_awd)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_fbvip_awd(buff, item);
                }
            }
            // expire sits between the two lists. read_vip_info reads it only when at least 32 bits
            // remain, so a shorter buffer leaves it at its default value.
            buff.write_uint(v.expire, 32);
            buff.write_bool(v.lvlcnt != null);
            if (v.lvlcnt != null)
            {
                buff.write_uint((uint)v.lvlcnt.Count, 16);
                // lvlcnt elements are written inline as two signed 32-bit values with no
                // per-element presence flag, so every element must be non-null when writing. A
                // list of 3 entries costs 16 + 3 × 64 = 208 bits after its presence flag.
                foreach (level_data item in v.lvlcnt)
                {
                    buff.write_int(item.ltpid, 32);
                    buff.write_int(item.cnt, 32);
                }
            }
        }

        /// <summary>
        /// Decodes the vip_info layout in writer order. Unlike the plain scalar fields in this
        /// file, expire has its own guard of at least 32 remaining bits. After that comes the
        /// lvlcnt flag with the usual guard of more than one bit.
        /// </summary>
        public static vip_info read_vip_info(BitsArray buff)
        {
            vip_info v = new vip_info();
            v.vip = buff.read_uint(8);
            v.respawn = buff.read_uint(16);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.fbvip_awd = new List<fbvip_awd>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    fbvip_awd item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_fbvip_awd(buff);
                    }
                    v.fbvip_awd.Add(item);
                }
            }
            // When fewer than 32 bits are left, expire is skipped without consuming anything, and
            // the next check is for the lvlcnt presence flag.
            if (buff.read_bits_available() >= 32)
            {
                v.expire = buff.read_uint(32);
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.lvlcnt = new List<level_data>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    // Each slot gets a fresh level_data filled from two signed 32-bit reads. No
                    // element flag is read, which matches the writer, so lvlcnt never contains
                    // null entries after decoding.
                    level_data item = new level_data();
                    item.ltpid = buff.read_int(32);
                    item.cnt = buff.read_int(32);
                    v.lvlcnt.Add(item);
                }
            }
            return v;
        }

        /// <summary>
        /// lvl and get_state are both full 32-bit unsigned fields, 64 bits per entry. vip_info
        /// carries a list of them.
        /// </summary>
        public static void write_fbvip_awd(BitsArray buff, fbvip_awd v)
        {
            buff.write_uint(v.lvl, 32);
            buff.write_uint(v.get_state, 32);
        }

        /// <summary>
        /// Reads lvl and get_state back in the same order and widths.
        /// </summary>
        public static fbvip_awd read_fbvip_awd(BitsArray buff)
        {
            fbvip_awd v = new fbvip_awd();
            v.lvl = buff.read_uint(32);
            v.get_state = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// Layout is cid (32 bits) followed by name; a null name is written as an empty string. pls
        /// uses the same layout, and ybract and csract each carry lists of rnkary.
        /// </summary>
        public static void write_rnkary(BitsArray buff, rnkary v)
        {
            buff.write_uint(v.cid, 32);
            buff.write_str(v.name ?? string.Empty);
        }

        public static rnkary read_rnkary(BitsArray buff)
        {
            rnkary v = new rnkary();
            v.cid = buff.read_uint(32);
            v.name = buff.read_str();
            return v;
        }

        /// <summary>
        /// Same encoding as rnkary: a 32-bit unsigned cid, then the name string, with null written
        /// as empty.
        /// </summary>
        public static void write_pls(BitsArray buff, pls v)
        {
            buff.write_uint(v.cid, 32);
            buff.write_str(v.name ?? string.Empty);
        }

        public static pls read_pls(BitsArray buff)
        {
            pls v = new pls();
            v.cid = buff.read_uint(32);
            v.name = buff.read_str();
            return v;
        }

        /// <summary>
        /// monid takes 32 bits and cnt 16 bits (0 to 65535), 48 bits per entry. colm uses identical
        /// widths, and misacept carries lists of both.
        /// </summary>
        public static void write_km(BitsArray buff, km v)
        {
            buff.write_uint(v.monid, 32);
            buff.write_uint(v.cnt, 16);
        }

        public static km read_km(BitsArray buff)
        {
            km v = new km();
            v.monid = buff.read_uint(32);
            v.cnt = buff.read_uint(16);
            return v;
        }

        /// <summary>
        /// Encoded like km: a 32-bit monid, then a 16-bit cnt.
        /// </summary>
        public static void write_colm(BitsArray buff, colm v)
        {
            buff.write_uint(v.monid, 32);
            buff.write_uint(v.cnt, 16);
        }

        public static colm read_colm(BitsArray buff)
        {
            colm v = new colm();
            v.monid = buff.read_uint(32);
            v.cnt = buff.read_uint(16);
            return v;
        }

        /// <summary>
        /// Two 32-bit unsigned fields, lineid then curmis, 64 bits in total.
        /// </summary>
        public static void write_misline(BitsArray buff, misline v)
        {
            buff.write_uint(v.lineid, 32);
            buff.write_uint(v.curmis, 32);
        }

        public static misline read_misline(BitsArray buff)
        {
            misline v = new misline();
            v.lineid = buff.read_uint(32);
            v.curmis = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// mid and respawntm take 32 bits each and idx 8 bits (0 to 255), 72 bits per record.
        /// </summary>
        public static void write_boss_spawn(BitsArray buff, boss_spawn v)
        {
            buff.write_uint(v.mid, 32);
            buff.write_uint(v.respawntm, 32);
            buff.write_uint(v.idx, 8);
        }

        public static boss_spawn read_boss_spawn(BitsArray buff)
        {
            boss_spawn v = new boss_spawn();
            v.mid = buff.read_uint(32);
            v.respawntm = buff.read_uint(32);
            v.idx = buff.read_uint(8);
            return v;
        }

        /// <summary>
        /// Writes the tar dictionary as a presence flag and a 16-bit entry count. Each entry
        /// follows as a 32-bit key and a flagged tar body. The dictionary's enumeration order
        /// decides the order on the wire, but the reader rebuilds a dictionary by key, so that
        /// order does not affect the decoded result.
        /// </summary>
        public static void write_festact(BitsArray buff, festact v)
        {
            buff.write_bool(v.tar != null);
            if (v.tar != null)
            {
                buff.write_uint((uint)v.tar.Count, 16);
                foreach (KeyValuePair<uint, tar> kv12 in v.tar)
                {
                    buff.write_uint(kv12.Key, 32);
                    buff.write_bool(kv12.Value != null);
                    if (kv12.Value != null) ProtoCodec.write_tar(buff, kv12.Value);
                }
            }
        }

        /// <summary>
        /// Stores entries through the indexer, so a key that appears twice overwrites the earlier
        /// value instead of throwing. In that case the dictionary ends up with fewer entries than
        /// count.
        /// </summary>
        public static festact read_festact(BitsArray buff)
        {
            festact v = new festact();
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.tar = new Dictionary<uint, tar>();
                for (uint i = 0; i < count; i++)
                {
                    // Every entry carries its key. Only the value has a presence flag, so a false
                    // flag stores the key with a null tar.
                    uint key = buff.read_uint(32);
                    tar item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_tar(buff);
                    }
                    v.tar[key] = item;
                }
            }
            return v;
        }

        /// <summary>
        /// tid, leftcnt, monid and cnt are 32-bit unsigned fields, and selfgot and can_get_awd are
        /// bools placed between them. The reader must keep the exact order tid, leftcnt, selfgot,
        /// monid, cnt, can_get_awd. Both festact's dictionary values and awdacts' list use this
        /// encoder.
        /// </summary>
        public static void write_tar(BitsArray buff, tar v)
        {
            buff.write_uint(v.tid, 32);
            buff.write_uint(v.leftcnt, 32);
            buff.write_bool(v.selfgot);
            buff.write_uint(v.monid, 32);
            buff.write_uint(v.cnt, 32);
            buff.write_bool(v.can_get_awd);
        }

        /// <summary>
        /// Reads the six tar fields in writer order, 128 bits of counters plus the two bool flags.
        /// </summary>
        public static tar read_tar(BitsArray buff)
        {
            tar v = new tar();
            v.tid = buff.read_uint(32);
            v.leftcnt = buff.read_uint(32);
            v.selfgot = buff.read_bool();
            v.monid = buff.read_uint(32);
            v.cnt = buff.read_uint(32);
            v.can_get_awd = buff.read_bool();
            return v;
        }

        public static void write_Wh(BitsArray buff, Wh v)
        {
        }

        public static Wh read_Wh(BitsArray buff)
        {
            Wh v = new Wh();
            return v;
        }

        /// <summary>
        /// att_id and att_lvl take 32 bits each. ItemInfo and OtherItemInfo each embed this record
        /// behind a presence flag.
        /// </summary>
        public static void write_AdditionAttInfo(BitsArray buff, AdditionAttInfo v)
        {
            buff.write_uint(v.att_id, 32);
            buff.write_uint(v.att_lvl, 32);
        }

        public static AdditionAttInfo read_AdditionAttInfo(BitsArray buff)
        {
            AdditionAttInfo v = new AdditionAttInfo();
            v.att_id = buff.read_uint(32);
            v.att_lvl = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// tpid is 16 bits (0 to 65535) and idx only 3 bits, so idx must be 0 to 7 to come back
        /// unchanged. is_active is optional: a presence flag, then its value as a second bool when
        /// present.
        /// </summary>
        public static void write_StoneInfo(BitsArray buff, StoneInfo v)
        {
            buff.write_uint(v.id, 32);
            buff.write_uint(v.tpid, 16);
            buff.write_bool(v.bnd);
            buff.write_uint(v.idx, 3);
            buff.write_bool(v.is_active != null);
            // Writes the wrapped value through its _bool member. A null is_active writes only the
            // false presence flag.
            if (v.is_active != null) buff.write_bool(v.is_active._bool);
        }

        /// <summary>
        /// Reads id, tpid, bnd and the 3-bit idx unconditionally, then the optional is_active.
        /// </summary>
        public static StoneInfo read_StoneInfo(BitsArray buff)
        {
            StoneInfo v = new StoneInfo();
            v.id = buff.read_uint(32);
            v.tpid = buff.read_uint(16);
            v.bnd = buff.read_bool();
            v.idx = buff.read_uint(3);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                // A bool is assigned to is_active, which compiles only through a conversion from
                // bool defined on its type. An absent or unread flag leaves is_active null.
                v.is_active = buff.read_bool();
            }
            return v;
        }

        /// <summary>
        /// Order: id (32 bits), tpid (16), cnt (10, so 0 to 1023), bnd, expire (32). That is 90
        /// bits plus the bnd flag. ItemInfo writes bnd before cnt, so the two layouts cannot share
        /// a reader.
        /// </summary>
        public static void write_BaseItemInfo(BitsArray buff, BaseItemInfo v)
        {
            buff.write_uint(v.id, 32);
            buff.write_uint(v.tpid, 16);
            buff.write_uint(v.cnt, 10);
            buff.write_bool(v.bnd);
            buff.write_uint(v.expire, 32);
        }

        /// <summary>
        /// Decodes the five BaseItemInfo fields. cnt is read here before bnd, the reverse of
        /// ItemInfo's order.
        /// </summary>
        public static BaseItemInfo read_BaseItemInfo(BitsArray buff)
        {
            BaseItemInfo v = new BaseItemInfo();
            v.id = buff.read_uint(32);
            v.tpid = buff.read_uint(16);
            v.cnt = buff.read_uint(10);
            v.bnd = buff.read_bool();
            v.expire = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// Writes the narrow fixed fields first: flvl 5 bits (0 to 31), fpt 30 bits, fp 22 bits,
        /// exatt signed 22 bits and flag 24 bits. Together with id, tpid and cnt, that makes 161
        /// bits plus bnd before the stone list. write_EquipInfo uses this method as its prefix, so
        /// any change here also changes EquipInfo's layout.
        /// </summary>
        public static void write_ItemInfo(BitsArray buff, ItemInfo v)
        {
            buff.write_uint(v.id, 32);
            buff.write_uint(v.tpid, 16);
            buff.write_bool(v.bnd);
            buff.write_uint(v.cnt, 10);
            buff.write_uint(v.flvl, 5);
            buff.write_uint(v.fpt, 30);
            buff.write_uint(v.fp, 22);
            buff.write_int(v.exatt, 22);
            buff.write_uint(v.flag, 24);
            // Starts the optional stn list of StoneInfo, using the usual flag, 16-bit count and
            // per-element flags.
            buff.write_bool(v.stn != null);
            if (v.stn != null)
            {
                buff.write_uint((uint)v.stn.Count, 16);
                foreach (StoneInfo item in v.stn)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_StoneInfo(buff, item);
                }
            }
            // veriex_cnt has only 3 bits (0 to 7). How many bits come before it depends on how
            // many stones were written.
            buff.write_uint(v.veriex_cnt, 3);
            buff.write_bool(v.addition_att != null);
            if (v.addition_att != null) ProtoCodec.write_AdditionAttInfo(buff, v.addition_att);
            buff.write_uint(v.fh, 5);
            buff.write_uint(v.dura, 16);
            buff.write_uint(v.expire, 32);
            // write_Wh adds no bits, so for wh the presence flag is all that goes on the wire. The
            // reader uses it only to decide whether to create an instance.
            buff.write_bool(v.wh != null);
            if (v.wh != null) ProtoCodec.write_Wh(buff, v.wh);
            // bcnt and kcnt take 24 bits each (0 to 16777215), then brk and a 5-bit t_lvl (0 to
            // 31) close the record.
            buff.write_uint(v.bcnt, 24);
            buff.write_uint(v.kcnt, 24);
            buff.write_bool(v.brk);
            buff.write_uint(v.t_lvl, 5);
        }

        /// <summary>
        /// Creates the instance and delegates to the private overload. That overload fills an
        /// existing object, so the same field sequence can also populate an EquipInfo.
        /// </summary>
        public static ItemInfo read_ItemInfo(BitsArray buff)
        {
            ItemInfo v = new ItemInfo();
            read_ItemInfo(buff, v);
            return v;
        }

        /// <summary>ItemInfo 的字段（EquipInfo 在其后接自己的字段）</summary>
        private static void read_ItemInfo(BitsArray buff, ItemInfo v)
        {
            // Reads in write_ItemInfo's exact order. The three optional parts (stn, addition_att,
            // wh) use the more-than-one-bit guard, while the scalar fields between them are always
            // read.
            v.id = buff.read_uint(32);
            v.tpid = buff.read_uint(16);
            v.bnd = buff.read_bool();
            v.cnt = buff.read_uint(10);
            v.flvl = buff.read_uint(5);
            v.fpt = buff.read_uint(30);
            v.fp = buff.read_uint(22);
            v.exatt = buff.read_int(22);
            v.flag = buff.read_uint(24);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.stn = new List<StoneInfo>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    StoneInfo item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_StoneInfo(buff);
                    }
                    v.stn.Add(item);
                }
            }
            // Read unconditionally after the stone list, whether or not the list was present.
            v.veriex_cnt = buff.read_uint(3);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                v.addition_att = ProtoCodec.read_AdditionAttInfo(buff);
            }
            // fh (5 bits), dura (16) and expire (32) sit between addition_att and wh, in the same
            // order as the writer.
            v.fh = buff.read_uint(5);
            v.dura = buff.read_uint(16);
            v.expire = buff.read_uint(32);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                v.wh = ProtoCodec.read_Wh(buff);
            }
            v.bcnt = buff.read_uint(24);
            v.kcnt = buff.read_uint(24);
            v.brk = buff.read_bool();
            v.t_lvl = buff.read_uint(5);
        }

        /// <summary>
        /// Writes the full ItemInfo layout first, passing the EquipInfo where an ItemInfo is
        /// expected. It then appends exatt_show and the two 32-bit avatar fields, which therefore
        /// follow t_lvl on the wire.
        /// </summary>
        public static void write_EquipInfo(BitsArray buff, EquipInfo v)
        {
            write_ItemInfo(buff, v);
            buff.write_bool(v.exatt_show);
            buff.write_uint(v.avatar_id, 32);
            buff.write_uint(v.avatar_expire, 32);
        }

        /// <summary>
        /// Builds an EquipInfo and lets the private read_ItemInfo overload fill the ItemInfo part
        /// before the three trailing fields. The public read_ItemInfo returns a new ItemInfo and
        /// could not fill this object.
        /// </summary>
        public static EquipInfo read_EquipInfo(BitsArray buff)
        {
            EquipInfo v = new EquipInfo();
            read_ItemInfo(buff, v);
            v.exatt_show = buff.read_bool();
            v.avatar_id = buff.read_uint(32);
            v.avatar_expire = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// Shares several field names and widths with ItemInfo but in a different order: flag comes
        /// before cnt and exatt after cnt, with no bnd. It adds make_att and exatt_ex at 32 bits
        /// each, so it is a layout of its own that read_ItemInfo cannot decode.
        /// </summary>
        public static void write_OtherItemInfo(BitsArray buff, OtherItemInfo v)
        {
            buff.write_uint(v.id, 32);
            buff.write_uint(v.tpid, 16);
            buff.write_uint(v.flvl, 5);
            buff.write_uint(v.fpt, 30);
            buff.write_uint(v.fp, 22);
            buff.write_uint(v.flag, 24);
            buff.write_uint(v.cnt, 10);
            buff.write_int(v.exatt, 22);
            buff.write_uint(v.make_att, 32);
            buff.write_uint(v.exatt_ex, 32);
            buff.write_bool(v.exatt_show);
            buff.write_bool(v.addition_att != null);
            if (v.addition_att != null) ProtoCodec.write_AdditionAttInfo(buff, v.addition_att);
            buff.write_uint(v.fh, 5);
        }

        /// <summary>
        /// Follows write_OtherItemInfo field by field. Only addition_att is optional, and the 5-bit
        /// fh is read last.
        /// </summary>
        public static OtherItemInfo read_OtherItemInfo(BitsArray buff)
        {
            OtherItemInfo v = new OtherItemInfo();
            v.id = buff.read_uint(32);
            v.tpid = buff.read_uint(16);
            v.flvl = buff.read_uint(5);
            v.fpt = buff.read_uint(30);
            v.fp = buff.read_uint(22);
            v.flag = buff.read_uint(24);
            v.cnt = buff.read_uint(10);
            v.exatt = buff.read_int(22);
            v.make_att = buff.read_uint(32);
            v.exatt_ex = buff.read_uint(32);
            v.exatt_show = buff.read_bool();
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                v.addition_att = ProtoCodec.read_AdditionAttInfo(buff);
            }
            v.fh = buff.read_uint(5);
            return v;
        }

        /// <summary>
        /// The fixed part is mid 32, level 16, iid 32, x 32, y 32, _speed 16, face 8, invisible 2
        /// (0 to 3), lvlsideid 8, isdie, signed hp and max_hp at 32 each, and owner_cid 32. That is
        /// 274 bits plus isdie. Four optional parts follow in the order moving, atking, states,
        /// showinfo, each behind its own flag.
        /// </summary>
        public static void write_MonsterInfo(BitsArray buff, MonsterInfo v)
        {
            buff.write_uint(v.mid, 32);
            buff.write_uint(v.level, 16);
            buff.write_uint(v.iid, 32);
            buff.write_uint(v.x, 32);
            buff.write_uint(v.y, 32);
            buff.write_uint(v._speed, 16);
            buff.write_uint(v.face, 8);
            buff.write_uint(v.invisible, 2);
            buff.write_uint(v.lvlsideid, 8);
            buff.write_bool(v.isdie);
            buff.write_int(v.hp, 32);
            buff.write_int(v.max_hp, 32);
            buff.write_uint(v.owner_cid, 32);
            buff.write_bool(v.moving != null);
            if (v.moving != null) ProtoCodec.write_msg_moving(buff, v.moving);
            buff.write_bool(v.atking != null);
            if (v.atking != null) ProtoCodec.write_msg_atking(buff, v.atking);
            buff.write_bool(v.states != null);
            if (v.states != null) ProtoCodec.write_msg_states(buff, v.states);
            buff.write_bool(v.showinfo != null);
            if (v.showinfo != null) ProtoCodec.write_msg_showinfo(buff, v.showinfo);
        }

        /// <summary>
        /// Decodes in writer order. Each optional part is left null when its flag is false or when
        /// one bit or fewer remains. A missing earlier part does not stop the later flags from
        /// being checked.
        /// </summary>
        public static MonsterInfo read_MonsterInfo(BitsArray buff)
        {
            MonsterInfo v = new MonsterInfo();
            v.mid = buff.read_uint(32);
            v.level = buff.read_uint(16);
            v.iid = buff.read_uint(32);
            v.x = buff.read_uint(32);
            v.y = buff.read_uint(32);
            v._speed = buff.read_uint(16);
            v.face = buff.read_uint(8);
            v.invisible = buff.read_uint(2);
            v.lvlsideid = buff.read_uint(8);
            v.isdie = buff.read_bool();
            v.hp = buff.read_int(32);
            v.max_hp = buff.read_int(32);
            v.owner_cid = buff.read_uint(32);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                v.moving = ProtoCodec.read_msg_moving(buff);
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                v.atking = ProtoCodec.read_msg_atking(buff);
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                v.states = ProtoCodec.read_msg_states(buff);
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                v.showinfo = ProtoCodec.read_msg_showinfo(buff);
            }
            return v;
        }

        /// <summary>
        /// to_x, to_y and start_tm, three 32-bit unsigned fields, 96 bits.
        /// </summary>
        public static void write_msg_moving(BitsArray buff, msg_moving v)
        {
            buff.write_uint(v.to_x, 32);
            buff.write_uint(v.to_y, 32);
            buff.write_uint(v.start_tm, 32);
        }

        public static msg_moving read_msg_moving(BitsArray buff)
        {
            msg_moving v = new msg_moving();
            v.to_x = buff.read_uint(32);
            v.to_y = buff.read_uint(32);
            v.start_tm = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// A single 32-bit unsigned tar_iid.
        /// </summary>
        public static void write_msg_atking(BitsArray buff, msg_atking v)
        {
            buff.write_uint(v.tar_iid, 32);
        }

        public static msg_atking read_msg_atking(BitsArray buff)
        {
            msg_atking v = new msg_atking();
            v.tar_iid = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// Uses the same list pattern as the other records: a flag, a 16-bit count, then a flag and
        /// a msg_state_par body for each element.
        /// </summary>
        public static void write_msg_states(BitsArray buff, msg_states v)
        {
            buff.write_bool(v.state_par != null);
            if (v.state_par != null)
            {
                buff.write_uint((uint)v.state_par.Count, 16);
                foreach (msg_state_par item in v.state_par)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_state_par(buff, item);
                }
            }
        }

        /// <summary>
        /// Rebuilds state_par with null slots for elements whose flag was false, keeping the list
        /// length equal to count.
        /// </summary>
        public static msg_states read_msg_states(BitsArray buff)
        {
            msg_states v = new msg_states();
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.state_par = new List<msg_state_par>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_state_par item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_state_par(buff);
                    }
                    v.state_par.Add(item);
                }
            }
            return v;
        }

        /// <summary>id uint(32) bless bool [desc：uint(16) 行数 + 每行 str（201/202 的说明文字）] rmvid uint(32) par int(32) start_tm int(32) end_tm int(32)</summary>
        public static void write_msg_state_par(BitsArray buff, msg_state_par v)
        {
            buff.write_uint(v.id, 32);
            buff.write_bool(v.bless);
            // desc entries carry no per-entry presence flag; each entry's _str goes out directly
            // after the count. A null desc writes only the false flag, and the four trailing
            // fields always follow.
            buff.write_bool(v.desc != null);
            if (v.desc != null)
            {
                buff.write_uint((uint)v.desc.Count, 16);
                for (int i = 0; i < v.desc.Count; i++) buff.write_str(v.desc[i]._str);
            }
            buff.write_uint(v.rmvid, 32);
            buff.write_int(v.par, 32);
            buff.write_int(v.start_tm, 32);
            buff.write_int(v.end_tm, 32);
        }

        /// <summary>
        /// Reads id and bless, then the optional desc, then the four 32-bit fields unconditionally.
        /// par, start_tm and end_tm are read signed to match their write_int calls.
        /// </summary>
        public static msg_state_par read_msg_state_par(BitsArray buff)
        {
            msg_state_par v = new msg_state_par();
            v.id = buff.read_uint(32);
            v.bless = buff.read_bool();
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                // Creates a new Variant and appends each string with pushBack in wire order, so
                // desc[0] is the first line written.
                v.desc = new Variant();
                uint n = buff.read_uint(16);
                for (uint i = 0; i < n; i++) v.desc.pushBack(buff.read_str());
            }
            v.rmvid = buff.read_uint(32);
            v.par = buff.read_int(32);
            v.start_tm = buff.read_int(32);
            v.end_tm = buff.read_int(32);
            return v;
        }

        /// <summary>
        /// Six 32-bit unsigned fields come first, then the eqp list of plain uint values (32 bits
        /// each, no per-element flag). Three optional education records and the name string follow.
        /// A null name is written as empty.
        /// </summary>
        public static void write_msg_showinfo(BitsArray buff, msg_showinfo v)
        {
            buff.write_uint(v.cid, 32);
            buff.write_uint(v.level, 32);
            buff.write_uint(v.carr, 32);
            buff.write_uint(v.sex, 32);
            buff.write_uint(v.camp, 32);
            buff.write_uint(v.carrlvl, 32);
            buff.write_bool(v.eqp != null);
            if (v.eqp != null)
            {
                buff.write_uint((uint)v.eqp.Count, 16);
                foreach (uint item in v.eqp)
                {
                    buff.write_uint(item, 32);
                }
            }
            buff.write_bool(v.edu_equip != null);
            if (v.edu_equip != null) ProtoCodec.write_msg_edu_equip(buff, v.edu_equip);
            buff.write_bool(v.edu_weapon != null);
            if (v.edu_weapon != null) ProtoCodec.write_msg_edu_weapon(buff, v.edu_weapon);
            buff.write_bool(v.edu_wing != null);
            if (v.edu_wing != null) ProtoCodec.write_msg_edu_wing(buff, v.edu_wing);
            buff.write_str(v.name ?? string.Empty);
        }

        /// <summary>
        /// Reads the six fixed fields, then the eqp list, rebuilt without any null slots because
        /// its elements carry no flags.
        /// </summary>
        public static msg_showinfo read_msg_showinfo(BitsArray buff)
        {
            msg_showinfo v = new msg_showinfo();
            v.cid = buff.read_uint(32);
            v.level = buff.read_uint(32);
            v.carr = buff.read_uint(32);
            v.sex = buff.read_uint(32);
            v.camp = buff.read_uint(32);
            v.carrlvl = buff.read_uint(32);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.eqp = new List<uint>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    uint item = buff.read_uint(32);
                    v.eqp.Add(item);
                }
            }
            // edu_equip, edu_weapon and edu_wing share one layout but each has its own reader. The
            // order of these three flags must match the writer, or the records land in the wrong
            // fields.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                v.edu_equip = ProtoCodec.read_msg_edu_equip(buff);
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                v.edu_weapon = ProtoCodec.read_msg_edu_weapon(buff);
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                v.edu_wing = ProtoCodec.read_msg_edu_wing(buff);
            }
            // name is read last, after all three optional education records, as the writer placed
            // it.
            v.name = buff.read_str();
            return v;
        }

        /// <summary>
        /// id, line and line_lvl take 32 bits each, then is_active. msg_edu_weapon and msg_edu_wing
        /// below use the identical encoding.
        /// </summary>
        public static void write_msg_edu_equip(BitsArray buff, msg_edu_equip v)
        {
            buff.write_uint(v.id, 32);
            buff.write_uint(v.line, 32);
            buff.write_uint(v.line_lvl, 32);
            buff.write_bool(v.is_active);
        }

        public static msg_edu_equip read_msg_edu_equip(BitsArray buff)
        {
            msg_edu_equip v = new msg_edu_equip();
            v.id = buff.read_uint(32);
            v.line = buff.read_uint(32);
            v.line_lvl = buff.read_uint(32);
            v.is_active = buff.read_bool();
            return v;
        }

        /// <summary>
        /// Same encoding as msg_edu_equip: three 32-bit unsigned fields, then is_active.
        /// </summary>
        public static void write_msg_edu_weapon(BitsArray buff, msg_edu_weapon v)
        {
            buff.write_uint(v.id, 32);
            buff.write_uint(v.line, 32);
            buff.write_uint(v.line_lvl, 32);
            buff.write_bool(v.is_active);
        }

        public static msg_edu_weapon read_msg_edu_weapon(BitsArray buff)
        {
            msg_edu_weapon v = new msg_edu_weapon();
            v.id = buff.read_uint(32);
            v.line = buff.read_uint(32);
            v.line_lvl = buff.read_uint(32);
            v.is_active = buff.read_bool();
            return v;
        }

        /// <summary>
        /// Same encoding as msg_edu_equip and msg_edu_weapon.
        /// </summary>
        public static void write_msg_edu_wing(BitsArray buff, msg_edu_wing v)
        {
            buff.write_uint(v.id, 32);
            buff.write_uint(v.line, 32);
            buff.write_uint(v.line_lvl, 32);
            buff.write_bool(v.is_active);
        }

        public static msg_edu_wing read_msg_edu_wing(BitsArray buff)
        {
            msg_edu_wing v = new msg_edu_wing();
            v.id = buff.read_uint(32);
            v.line = buff.read_uint(32);
            v.line_lvl = buff.read_uint(32);
            v.is_active = buff.read_bool();
            return v;
        }

        /// <summary>
        /// Writes maxi (16 bits) and three optional lists: ci and nci of BaseItemInfo, and eqp of
        /// EquipInfo. total_cnt and begin_idx (16 bits each) follow, and the optional itm list of
        /// ItemInfo comes last. ci and nci use the same element encoder, so only their position on
        /// the wire tells them apart.
        /// </summary>
        public static void write_itemInfo(BitsArray buff, itemInfo v)
        {
            buff.write_uint(v.maxi, 16);
            buff.write_bool(v.ci != null);
            if (v.ci != null)
            {
                buff.write_uint((uint)v.ci.Count, 16);
                foreach (BaseItemInfo item in v.ci)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_BaseItemInfo(buff, item);
                }
            }
            buff.write_bool(v.nci != null);
            if (v.nci != null)
            {
                buff.write_uint((uint)v.nci.Count, 16);
                foreach (BaseItemInfo item in v.nci)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_BaseItemInfo(buff, item);
                }
            }
            buff.write_bool(v.eqp != null);
            if (v.eqp != null)
            {
                buff.write_uint((uint)v.eqp.Count, 16);
                foreach (EquipInfo item in v.eqp)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_EquipInfo(buff, item);
                }
            }
            // total_cnt and begin_idx are written as given; nothing here derives them from the
            // lists. They sit between the eqp and itm lists.
            buff.write_uint(v.total_cnt, 16);
            buff.write_uint(v.begin_idx, 16);
            buff.write_bool(v.itm != null);
            if (v.itm != null)
            {
                buff.write_uint((uint)v.itm.Count, 16);
                foreach (ItemInfo item in v.itm)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_ItemInfo(buff, item);
                }
            }
        }

        /// <summary>
        /// Rebuilds the four lists in writer order, with null slots wherever an element flag was
        /// false. An absent list leaves its field null, which is not the same as an empty list.
        /// </summary>
        public static itemInfo read_itemInfo(BitsArray buff)
        {
            itemInfo v = new itemInfo();
            v.maxi = buff.read_uint(16);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.ci = new List<BaseItemInfo>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    BaseItemInfo item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_BaseItemInfo(buff);
                    }
                    v.ci.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.nci = new List<BaseItemInfo>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    BaseItemInfo item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_BaseItemInfo(buff);
                    }
                    v.nci.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.eqp = new List<EquipInfo>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    EquipInfo item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        // Each EquipInfo element is decoded with read_EquipInfo, which reads the
                        // full ItemInfo prefix and then its three trailing fields.
                        item = ProtoCodec.read_EquipInfo(buff);
                    }
                    v.eqp.Add(item);
                }
            }
            v.total_cnt = buff.read_uint(16);
            v.begin_idx = buff.read_uint(16);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.itm = new List<ItemInfo>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    ItemInfo item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_ItemInfo(buff);
                    }
                    v.itm.Add(item);
                }
            }
            return v;
        }

        /// <summary>
        /// tpid and left_cnt take 32 bits each. market_data below starts with the same two fields
        /// and adds mk_type.
        /// </summary>
        public static void write_sell(BitsArray buff, sell v)
        {
            buff.write_uint(v.tpid, 32);
            buff.write_uint(v.left_cnt, 32);
        }

        public static sell read_sell(BitsArray buff)
        {
            sell v = new sell();
            v.tpid = buff.read_uint(32);
            v.left_cnt = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// Same two leading fields as sell, followed by a 32-bit mk_type, 96 bits in total.
        /// </summary>
        public static void write_market_data(BitsArray buff, market_data v)
        {
            buff.write_uint(v.tpid, 32);
            buff.write_uint(v.left_cnt, 32);
            buff.write_uint(v.mk_type, 32);
        }

        public static market_data read_market_data(BitsArray buff)
        {
            market_data v = new market_data();
            v.tpid = buff.read_uint(32);
            v.left_cnt = buff.read_uint(32);
            v.mk_type = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// Writes cross_id, an optional to_pos of two 32-bit coordinates, then tm, to_x and to_y.
        /// to_pos has a presence flag, while to_x and to_y are always written, so one record can
        /// hold coordinates in both places.
        /// </summary>
        public static void write_cross(BitsArray buff, cross v)
        {
            buff.write_uint(v.cross_id, 32);
            buff.write_bool(v.to_pos != null);
            if (v.to_pos != null) ProtoCodec.write_to_pos(buff, v.to_pos);
            buff.write_uint(v.tm, 32);
            buff.write_uint(v.to_x, 32);
            buff.write_uint(v.to_y, 32);
        }

        /// <summary>
        /// to_pos is read between cross_id and tm. When it is absent, tm follows the flag directly.
        /// </summary>
        public static cross read_cross(BitsArray buff)
        {
            cross v = new cross();
            v.cross_id = buff.read_uint(32);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                v.to_pos = ProtoCodec.read_to_pos(buff);
            }
            v.tm = buff.read_uint(32);
            v.to_x = buff.read_uint(32);
            v.to_y = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// x and y, 32 bits each. The optional to_pos in cross uses this encoder.
        /// </summary>
        public static void write_to_pos(BitsArray buff, to_pos v)
        {
            buff.write_uint(v.x, 32);
            buff.write_uint(v.y, 32);
        }

        public static to_pos read_to_pos(BitsArray buff)
        {
            to_pos v = new to_pos();
            v.x = buff.read_uint(32);
            v.y = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// Writes misid and cntleft, then the optional km and colm lists (48 bits per present
        /// element). A fixed tail of eight 32-bit unsigned fields, cnt through mis_skil, adds 256
        /// bits.
        /// </summary>
        public static void write_misacept(BitsArray buff, misacept v)
        {
            buff.write_uint(v.misid, 32);
            buff.write_uint(v.cntleft, 32);
            buff.write_bool(v.km != null);
            if (v.km != null)
            {
                buff.write_uint((uint)v.km.Count, 16);
                foreach (km item in v.km)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_km(buff, item);
                }
            }
            buff.write_bool(v.colm != null);
            if (v.colm != null)
            {
                buff.write_uint((uint)v.colm.Count, 16);
                foreach (colm item in v.colm)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_colm(buff, item);
                }
            }
            buff.write_uint(v.cnt, 32);
            buff.write_uint(v.monid, 32);
            buff.write_uint(v.colmid, 32);
            buff.write_uint(v.kp, 32);
            buff.write_uint(v.pzkp, 32);
            buff.write_uint(v.pzckp, 32);
            buff.write_uint(v.fintm, 32);
            buff.write_uint(v.mis_skil, 32);
        }

        /// <summary>
        /// Decodes the two lists in writer order, km before colm. The two share widths, so swapping
        /// them would still parse but put the entries in the wrong list.
        /// </summary>
        public static misacept read_misacept(BitsArray buff)
        {
            misacept v = new misacept();
            v.misid = buff.read_uint(32);
            v.cntleft = buff.read_uint(32);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.km = new List<km>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    km item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_km(buff);
                    }
                    v.km.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.colm = new List<colm>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    colm item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_colm(buff);
                    }
                    v.colm.Add(item);
                }
            }
            v.cnt = buff.read_uint(32);
            v.monid = buff.read_uint(32);
            v.colmid = buff.read_uint(32);
            v.kp = buff.read_uint(32);
            v.pzkp = buff.read_uint(32);
            v.pzckp = buff.read_uint(32);
            v.fintm = buff.read_uint(32);
            v.mis_skil = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// tp, cntleft and buycnt are unsigned 32-bit fields. costbuycnt is the only signed one and
        /// must be paired with read_int.
        /// </summary>
        public static void write_msg_lvlshare(BitsArray buff, msg_lvlshare v)
        {
            buff.write_uint(v.tp, 32);
            buff.write_uint(v.cntleft, 32);
            buff.write_uint(v.buycnt, 32);
            buff.write_int(v.costbuycnt, 32);
        }

        public static msg_lvlshare read_msg_lvlshare(BitsArray buff)
        {
            msg_lvlshare v = new msg_lvlshare();
            v.tp = buff.read_uint(32);
            v.cntleft = buff.read_uint(32);
            v.buycnt = buff.read_uint(32);
            v.costbuycnt = buff.read_int(32);
            return v;
        }

        /// <summary>
        /// bnd here is a signed 32-bit integer, unlike the one-bit bnd flags in the item records.
        /// </summary>
        public static void write_msg_itm(BitsArray buff, msg_itm v)
        {
            buff.write_uint(v.id, 32);
            buff.write_uint(v.cnt, 32);
            buff.write_int(v.bnd, 32);
        }

        public static msg_itm read_msg_itm(BitsArray buff)
        {
            msg_itm v = new msg_itm();
            v.id = buff.read_uint(32);
            v.cnt = buff.read_uint(32);
            v.bnd = buff.read_int(32);
            return v;
        }

        /// <summary>
        /// Writes id, then an optional list of tar bodies using the same write_tar that festact
        /// uses for its dictionary values. No keys are written here.
        /// </summary>
        public static void write_awdacts(BitsArray buff, awdacts v)
        {
            buff.write_uint(v.id, 32);
            buff.write_bool(v.tar != null);
            if (v.tar != null)
            {
                buff.write_uint((uint)v.tar.Count, 16);
                foreach (tar item in v.tar)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_tar(buff, item);
                }
            }
        }

        /// <summary>
        /// Rebuilds the tar list with null slots for elements whose flag was false.
        /// </summary>
        public static awdacts read_awdacts(BitsArray buff)
        {
            awdacts v = new awdacts();
            v.id = buff.read_uint(32);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.tar = new List<tar>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    tar item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_tar(buff);
                    }
                    v.tar.Add(item);
                }
            }
            return v;
        }

        /// <summary>
        /// Layout: expire_tm (32 bits), act_over, gotawd, the optional _rnkary list, self_idx and
        /// ractid (32 each), and the optional gotawdValue list of plain uints. The optional
        /// finAwdState and encAwdState lists of first_mode come next, and a signed 32-bit self_ybs
        /// ends the record. finAwdState and encAwdState share an element type, so only their order
        /// separates them.
        /// </summary>
        public static void write_ybract(BitsArray buff, ybract v)
        {
            buff.write_uint(v.expire_tm, 32);
            buff.write_bool(v.act_over);
            buff.write_bool(v.gotawd);
            buff.write_bool(v._rnkary != null);
            if (v._rnkary != null)
            {
                buff.write_uint((uint)v._rnkary.Count, 16);
                foreach (rnkary item in v._rnkary)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_rnkary(buff, item);
                }
            }
            buff.write_uint(v.self_idx, 32);
            buff.write_uint(v.ractid, 32);
            // gotawdValue elements have no per-element flag. A list of 2 values costs 16 + 2 × 32
            // = 80 bits after its presence flag.
            buff.write_bool(v.gotawdValue != null);
            if (v.gotawdValue != null)
            {
                buff.write_uint((uint)v.gotawdValue.Count, 16);
                foreach (uint item in v.gotawdValue)
                {
                    buff.write_uint(item, 32);
                }
            }
            buff.write_bool(v.finAwdState != null);
            if (v.finAwdState != null)
            {
                buff.write_uint((uint)v.finAwdState.Count, 16);
                foreach (first_mode item in v.finAwdState)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_first_mode(buff, item);
                }
            }
            buff.write_bool(v.encAwdState != null);
            if (v.encAwdState != null)
            {
                buff.write_uint((uint)v.encAwdState.Count, 16);
                foreach (first_mode item in v.encAwdState)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_first_mode(buff, item);
                }
            }
            buff.write_int(v.self_ybs, 32);
        }

        /// <summary>
        /// Reads the record in writer order. Each of the four lists uses the usual guard of more
        /// than one bit, and gotawdValue is rebuilt without null slots.
        /// </summary>
        public static ybract read_ybract(BitsArray buff)
        {
            ybract v = new ybract();
            v.expire_tm = buff.read_uint(32);
            v.act_over = buff.read_bool();
            v.gotawd = buff.read_bool();
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v._rnkary = new List<rnkary>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    rnkary item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_rnkary(buff);
                    }
                    v._rnkary.Add(item);
                }
            }
            v.self_idx = buff.read_uint(32);
            v.ractid = buff.read_uint(32);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.gotawdValue = new List<uint>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    uint item = buff.read_uint(32);
                    v.gotawdValue.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.finAwdState = new List<first_mode>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    first_mode item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_first_mode(buff);
                    }
                    v.finAwdState.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.encAwdState = new List<first_mode>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    first_mode item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_first_mode(buff);
                    }
                    v.encAwdState.Add(item);
                }
            }
            // self_ybs is read signed here, while csract reads a field of the same name unsigned.
            v.self_ybs = buff.read_int(32);
            return v;
        }

        /// <summary>
        /// Thirteen fields mix 32-bit counters, bools and three strings. left_cnt and mon_cnt are
        /// each followed by a string of their own, and null strings go out as empty. Where every
        /// later field starts depends on the strings' encoded lengths, so the reader can only
        /// proceed field by field.
        /// </summary>
        public static void write_first_mode(BitsArray buff, first_mode v)
        {
            buff.write_uint(v.tid, 32);
            buff.write_bool(v.selfgot);
            buff.write_uint(v.left_cnt, 32);
            buff.write_str(v.left_cnt_str ?? string.Empty);
            buff.write_uint(v.mon_cnt, 32);
            buff.write_str(v.mon_cnt_str ?? string.Empty);
            buff.write_str(v.type ?? string.Empty);
            buff.write_bool(v.canGet);
            buff.write_uint(v.actid, 32);
            buff.write_uint(v.awdid, 32);
            buff.write_uint(v.rnk, 32);
            buff.write_bool(v.isCanGet);
            buff.write_bool(v.isFin);
        }

        /// <summary>
        /// Mirrors write_first_mode exactly. All thirteen fields are read unconditionally, with no
        /// optional parts.
        /// </summary>
        public static first_mode read_first_mode(BitsArray buff)
        {
            first_mode v = new first_mode();
            v.tid = buff.read_uint(32);
            v.selfgot = buff.read_bool();
            v.left_cnt = buff.read_uint(32);
            v.left_cnt_str = buff.read_str();
            v.mon_cnt = buff.read_uint(32);
            v.mon_cnt_str = buff.read_str();
            v.type = buff.read_str();
            v.canGet = buff.read_bool();
            v.actid = buff.read_uint(32);
            v.awdid = buff.read_uint(32);
            v.rnk = buff.read_uint(32);
            v.isCanGet = buff.read_bool();
            v.isFin = buff.read_bool();
            return v;
        }

        /// <summary>
        /// Differs from ybract in order: the gotawd_arr list of plain uints comes before rnkary. It
        /// has no ractid and no first_mode lists, and self_ybs is unsigned, so neither record can
        /// be decoded with the other's reader.
        /// </summary>
        public static void write_csract(BitsArray buff, csract v)
        {
            buff.write_uint(v.expire_tm, 32);
            buff.write_bool(v.act_over);
            buff.write_bool(v.gotawd);
            buff.write_bool(v.gotawd_arr != null);
            if (v.gotawd_arr != null)
            {
                buff.write_uint((uint)v.gotawd_arr.Count, 16);
                foreach (uint item in v.gotawd_arr)
                {
                    buff.write_uint(item, 32);
                }
            }
            buff.write_bool(v.rnkary != null);
            if (v.rnkary != null)
            {
                buff.write_uint((uint)v.rnkary.Count, 16);
                foreach (rnkary item in v.rnkary)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_rnkary(buff, item);
                }
            }
            buff.write_uint(v.self_idx, 32);
            buff.write_uint(v.self_ybs, 32);
        }

        /// <summary>
        /// Reads gotawd_arr without element flags and rnkary with them, matching the writer, then
        /// the two 32-bit unsigned tail fields.
        /// </summary>
        public static csract read_csract(BitsArray buff)
        {
            csract v = new csract();
            v.expire_tm = buff.read_uint(32);
            v.act_over = buff.read_bool();
            v.gotawd = buff.read_bool();
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.gotawd_arr = new List<uint>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    uint item = buff.read_uint(32);
                    v.gotawd_arr.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.rnkary = new List<rnkary>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    rnkary item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_rnkary(buff);
                    }
                    v.rnkary.Add(item);
                }
            }
            v.self_idx = buff.read_uint(32);
            v.self_ybs = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// tpid and buycnt take 32 bits each. shoppingact below has the identical layout.
        /// </summary>
        public static void write_maxply(BitsArray buff, maxply v)
        {
            buff.write_uint(v.tpid, 32);
            buff.write_uint(v.buycnt, 32);
        }

        public static maxply read_maxply(BitsArray buff)
        {
            maxply v = new maxply();
            v.tpid = buff.read_uint(32);
            v.buycnt = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// Same two 32-bit unsigned fields as maxply, in the same order.
        /// </summary>
        public static void write_shoppingact(BitsArray buff, shoppingact v)
        {
            buff.write_uint(v.tpid, 32);
            buff.write_uint(v.buycnt, 32);
        }

        public static shoppingact read_shoppingact(BitsArray buff)
        {
            shoppingact v = new shoppingact();
            v.tpid = buff.read_uint(32);
            v.buycnt = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// cid and rnkv (32 bits each) come before name, unlike rnkary and pls, which put name
        /// right after cid.
        /// </summary>
        public static void write_top(BitsArray buff, top v)
        {
            buff.write_uint(v.cid, 32);
            buff.write_uint(v.rnkv, 32);
            buff.write_str(v.name ?? string.Empty);
        }

        public static top read_top(BitsArray buff)
        {
            top v = new top();
            v.cid = buff.read_uint(32);
            v.rnkv = buff.read_uint(32);
            v.name = buff.read_str();
            return v;
        }

        /// <summary>
        /// Four 32-bit unsigned fields, id, line, line_lvl and expire, 128 bits in total. The
        /// education records in msg_showinfo share the first three but end with is_active instead
        /// of expire.
        /// </summary>
        public static void write_education(BitsArray buff, education v)
        {
            buff.write_uint(v.id, 32);
            buff.write_uint(v.line, 32);
            buff.write_uint(v.line_lvl, 32);
            buff.write_uint(v.expire, 32);
        }

        public static education read_education(BitsArray buff)
        {
            education v = new education();
            v.id = buff.read_uint(32);
            v.line = buff.read_uint(32);
            v.line_lvl = buff.read_uint(32);
            v.expire = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// Eighteen fields in all. idx, cd, type and index are signed 32-bit values. skid, sklvl,
        /// spt, bkid, bk_lvl, edu_id, carr_lvl and maxlvl are unsigned 32-bit. islearn and
        /// can_up_lvl are bools, and mark, name, color and getskill are strings written as empty
        /// when null. Inserting a field anywhere shifts every field after it for the reader.
        /// </summary>
        public static void write_skillsInfo(BitsArray buff, skillsInfo v)
        {
            buff.write_uint(v.skid, 32);
            buff.write_uint(v.sklvl, 32);
            buff.write_int(v.idx, 32);
            buff.write_uint(v.spt, 32);
            buff.write_uint(v.bkid, 32);
            buff.write_uint(v.bk_lvl, 32);
            buff.write_uint(v.edu_id, 32);
            buff.write_bool(v.islearn);
            buff.write_uint(v.carr_lvl, 32);
            buff.write_str(v.mark ?? string.Empty);
            buff.write_bool(v.can_up_lvl);
            buff.write_uint(v.maxlvl, 32);
            buff.write_int(v.cd, 32);
            buff.write_int(v.type, 32);
            buff.write_int(v.index, 32);
            buff.write_str(v.name ?? string.Empty);
            buff.write_str(v.color ?? string.Empty);
            buff.write_str(v.getskill ?? string.Empty);
        }

        /// <summary>
        /// Decodes the eighteen skillsInfo fields in writer order with matching widths and
        /// signedness. There are no optional parts.
        /// </summary>
        public static skillsInfo read_skillsInfo(BitsArray buff)
        {
            skillsInfo v = new skillsInfo();
            v.skid = buff.read_uint(32);
            v.sklvl = buff.read_uint(32);
            v.idx = buff.read_int(32);
            v.spt = buff.read_uint(32);
            v.bkid = buff.read_uint(32);
            v.bk_lvl = buff.read_uint(32);
            v.edu_id = buff.read_uint(32);
            v.islearn = buff.read_bool();
            v.carr_lvl = buff.read_uint(32);
            v.mark = buff.read_str();
            v.can_up_lvl = buff.read_bool();
            v.maxlvl = buff.read_uint(32);
            v.cd = buff.read_int(32);
            v.type = buff.read_int(32);
            v.index = buff.read_int(32);
            v.name = buff.read_str();
            v.color = buff.read_str();
            v.getskill = buff.read_str();
            return v;
        }

        /// <summary>
        /// The book-related subset of skillsInfo in the same relative order: bkid, bk_lvl, islearn,
        /// carr_lvl, mark.
        /// </summary>
        public static void write_skillbooks(BitsArray buff, skillbooks v)
        {
            buff.write_uint(v.bkid, 32);
            buff.write_uint(v.bk_lvl, 32);
            buff.write_bool(v.islearn);
            buff.write_uint(v.carr_lvl, 32);
            buff.write_str(v.mark ?? string.Empty);
        }

        public static skillbooks read_skillbooks(BitsArray buff)
        {
            skillbooks v = new skillbooks();
            v.bkid = buff.read_uint(32);
            v.bk_lvl = buff.read_uint(32);
            v.islearn = buff.read_bool();
            v.carr_lvl = buff.read_uint(32);
            v.mark = buff.read_str();
            return v;
        }

        /// <summary>
        /// skid and sklvl, 32 bits each. stone_add_skill_lvl is encoded identically.
        /// </summary>
        public static void write_eqp_add_skill_lvl(BitsArray buff, eqp_add_skill_lvl v)
        {
            buff.write_uint(v.skid, 32);
            buff.write_uint(v.sklvl, 32);
        }

        public static eqp_add_skill_lvl read_eqp_add_skill_lvl(BitsArray buff)
        {
            eqp_add_skill_lvl v = new eqp_add_skill_lvl();
            v.skid = buff.read_uint(32);
            v.sklvl = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// Same two 32-bit unsigned fields as eqp_add_skill_lvl.
        /// </summary>
        public static void write_stone_add_skill_lvl(BitsArray buff, stone_add_skill_lvl v)
        {
            buff.write_uint(v.skid, 32);
            buff.write_uint(v.sklvl, 32);
        }

        public static stone_add_skill_lvl read_stone_add_skill_lvl(BitsArray buff)
        {
            stone_add_skill_lvl v = new stone_add_skill_lvl();
            v.skid = buff.read_uint(32);
            v.sklvl = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// dpadd and hpadd are signed 32-bit values, so negative amounts round-trip. die, frm_iid
        /// and sid follow, then the optional criatk list of plain uints. dobdmg, an unsigned 32-bit
        /// hited and a signed 32-bit shield_dmg end the record.
        /// </summary>
        public static void write_msg_hpchange(BitsArray buff, msg_hpchange v)
        {
            buff.write_int(v.dpadd, 32);
            buff.write_int(v.hpadd, 32);
            buff.write_bool(v.die);
            buff.write_uint(v.frm_iid, 32);
            buff.write_uint(v.sid, 32);
            buff.write_bool(v.criatk != null);
            if (v.criatk != null)
            {
                buff.write_uint((uint)v.criatk.Count, 16);
                foreach (uint item in v.criatk)
                {
                    buff.write_uint(item, 32);
                }
            }
            buff.write_bool(v.dobdmg);
            buff.write_uint(v.hited, 32);
            buff.write_int(v.shield_dmg, 32);
        }

        /// <summary>
        /// Reads criatk without per-element flags, matching the writer. The three fields after the
        /// list are always read.
        /// </summary>
        public static msg_hpchange read_msg_hpchange(BitsArray buff)
        {
            msg_hpchange v = new msg_hpchange();
            v.dpadd = buff.read_int(32);
            v.hpadd = buff.read_int(32);
            v.die = buff.read_bool();
            v.frm_iid = buff.read_uint(32);
            v.sid = buff.read_uint(32);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                v.criatk = new List<uint>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    uint item = buff.read_uint(32);
                    v.criatk.Add(item);
                }
            }
            v.dobdmg = buff.read_bool();
            v.hited = buff.read_uint(32);
            v.shield_dmg = buff.read_int(32);
            return v;
        }

        /// <summary>
        /// to_x, to_y and dir, three 32-bit unsigned fields, 96 bits.
        /// </summary>
        public static void write_msg_fmv(BitsArray buff, msg_fmv v)
        {
            buff.write_uint(v.to_x, 32);
            buff.write_uint(v.to_y, 32);
            buff.write_uint(v.dir, 32);
        }

        public static msg_fmv read_msg_fmv(BitsArray buff)
        {
            msg_fmv v = new msg_fmv();
            v.to_x = buff.read_uint(32);
            v.to_y = buff.read_uint(32);
            v.dir = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// acpmis and mistarid take 32 bits each, and cnt and cnt_tar 16 bits each (0 to 65535), 96
        /// bits in total.
        /// </summary>
        public static void write_msg_rmis_tar(BitsArray buff, msg_rmis_tar v)
        {
            buff.write_uint(v.acpmis, 32);
            buff.write_uint(v.mistarid, 32);
            buff.write_uint(v.cnt, 16);
            buff.write_uint(v.cnt_tar, 16);
        }

        public static msg_rmis_tar read_msg_rmis_tar(BitsArray buff)
        {
            msg_rmis_tar v = new msg_rmis_tar();
            v.acpmis = buff.read_uint(32);
            v.mistarid = buff.read_uint(32);
            v.cnt = buff.read_uint(16);
            v.cnt_tar = buff.read_uint(16);
            return v;
        }

        /// <summary>
        /// A single 32-bit unsigned time field.
        /// </summary>
        public static void write_offline_robot_start_data(BitsArray buff, offline_robot_start_data v)
        {
            buff.write_uint(v.time, 32);
        }

        public static offline_robot_start_data read_offline_robot_start_data(BitsArray buff)
        {
            offline_robot_start_data v = new offline_robot_start_data();
            v.time = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// monid and cid (32 bits each), then name, written as empty when null.
        /// </summary>
        public static void write_msg_k_boss(BitsArray buff, msg_k_boss v)
        {
            buff.write_uint(v.monid, 32);
            buff.write_uint(v.cid, 32);
            buff.write_str(v.name ?? string.Empty);
        }

        public static msg_k_boss read_msg_k_boss(BitsArray buff)
        {
            msg_k_boss v = new msg_k_boss();
            v.monid = buff.read_uint(32);
            v.cid = buff.read_uint(32);
            v.name = buff.read_str();
            return v;
        }

        /// <summary>
        /// line takes 8 bits (0 to 255), line_lvl 16 bits (0 to 65535) and pt 32 bits, 56 bits per
        /// record.
        /// </summary>
        public static void write_msg_pro_shield(BitsArray buff, msg_pro_shield v)
        {
            buff.write_uint(v.line, 8);
            buff.write_uint(v.line_lvl, 16);
            buff.write_uint(v.pt, 32);
        }

        public static msg_pro_shield read_msg_pro_shield(BitsArray buff)
        {
            msg_pro_shield v = new msg_pro_shield();
            v.line = buff.read_uint(8);
            v.line_lvl = buff.read_uint(16);
            v.pt = buff.read_uint(32);
            return v;
        }

        /// <summary>
        /// pos takes 8 bits, linktp 8, id 32 and tpid 16, 64 bits per entry. tpid is 16 bits here
        /// as in the item records, while sell, market_data and maxply write tpid in 32 bits.
        /// </summary>
        public static void write_msg_quickbar(BitsArray buff, msg_quickbar v)
        {
            buff.write_uint(v.pos, 8);
            buff.write_uint(v.linktp, 8);
            buff.write_uint(v.id, 32);
            buff.write_uint(v.tpid, 16);
        }

        /// <summary>
        /// Reads pos, linktp, id and tpid in the same order and widths as the writer.
        /// </summary>
        public static msg_quickbar read_msg_quickbar(BitsArray buff)
        {
            msg_quickbar v = new msg_quickbar();
            v.pos = buff.read_uint(8);
            v.linktp = buff.read_uint(8);
            v.id = buff.read_uint(32);
            v.tpid = buff.read_uint(16);
            return v;
        }
    }
}
