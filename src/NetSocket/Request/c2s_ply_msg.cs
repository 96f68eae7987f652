/*
 * Packs a general player request, message type 10040, whose meaning is set by tp and subtp.
 * writebyte emits every field on every send, in one fixed order regardless of tp; fields a given
 * request does not use simply carry their defaults. Three lists (pkgs, offline_robot_pick_qual,
 * ques) are optional, each led by a presence bit, and the two object lists also flag each element.
 * readbyte must consume fields in exactly the order and widths writebyte produces, because the bit
 * stream has no field tags.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 玩家综合请求（tp 为功能，subtp 为子操作）：tp subtp 之后的字段均为可选
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp int(8) subtp uint(8) monid uint(32) bslvl bool nobshow bool tpid int(32) cnt uint(16) [pkgs List<Pkgs>] ltpid uint(32) fin_cnt uint(16) diff_lvl uint(8) cost_tp int(8) retcnt string addret string costyb uint(32) level uint(16) log_tp uint(8) is_offline_robot int(2) offline_robot_buyhp int(2) [offline_robot_pick_qual List<uint>] offline_robot_respawn int(2) offline_robot_sale int(2) id uint(32) flag uint(8) answertype uint(8) isbnd bool [ques List<msg_ques>] self_level_iid uint(32) exp_tp uint(8) type uint(8) name string clanname string
    /// </summary>
    public class c2s_ply_msg : Protocol_base
    {
        public const ushort t_msg_type = 10040;
        /// <summary>
        /// tp is signed and sent in 8 bits; subtp is unsigned and also 8 bits.
        /// </summary>
        public int tp;
        public uint subtp;
        public uint monid;
        public bool bslvl;
        public bool nobshow;
        public int tpid;
        public uint cnt;
        /// <summary>
        /// Optional: a null list writes a single 0 bit and no count.
        /// </summary>
        public List<Pkgs> pkgs;
        public uint ltpid;
        public uint fin_cnt;
        public uint diff_lvl;
        public int cost_tp;
        public string retcnt;
        public string addret;
        public uint costyb;
        public uint level;
        public uint log_tp;
        /// <summary>
        /// These four robot settings are signed and sent in only 2 bits each.
        /// </summary>
        public int is_offline_robot;
        public int offline_robot_buyhp;
        public List<uint> offline_robot_pick_qual;
        public int offline_robot_respawn;
        public int offline_robot_sale;
        public uint id;
        public uint flag;
        public uint answertype;
        public bool isbnd;
        public List<msg_ques> ques;
        public uint self_level_iid;
        public uint exp_tp;
        public uint type;
        public string name;
        public string clanname;

        public c2s_ply_msg()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // The order of these calls is the wire format; inserting, removing or reordering a
            // line must be mirrored in readbyte.
            buff.write_int(this.tp, 8);
            buff.write_uint(this.subtp, 8);
            buff.write_uint(this.monid, 32);
            buff.write_bool(this.bslvl);
            buff.write_bool(this.nobshow);
            buff.write_int(this.tpid, 32);
            buff.write_uint(this.cnt, 16);
            // Presence bit, then a 16-bit count, then per element a presence bit and, when set,
            // the element via ProtoCodec.write_Pkgs. Example: [a, null] writes 1, count 2, 1 and
            // a, then 0.
            buff.write_bool(this.pkgs != null);
            if (this.pkgs != null)
            {
                buff.write_uint((uint)this.pkgs.Count, 16);
                foreach (Pkgs item in this.pkgs)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_Pkgs(buff, item);
                }
            }
            buff.write_uint(this.ltpid, 32);
            buff.write_uint(this.fin_cnt, 16);
            buff.write_uint(this.diff_lvl, 8);
            buff.write_int(this.cost_tp, 8);
            // A null string is sent as string.Empty, so after a round trip null and empty cannot
            // be told apart.
            buff.write_str(this.retcnt ?? string.Empty);
            buff.write_str(this.addret ?? string.Empty);
            buff.write_uint(this.costyb, 32);
            buff.write_uint(this.level, 16);
            buff.write_uint(this.log_tp, 8);
            buff.write_int(this.is_offline_robot, 2);
            buff.write_int(this.offline_robot_buyhp, 2);
            // Elements are plain uints, so there is no per-element flag; each is written in 8
            // bits, holding 0 to 255.
            buff.write_bool(this.offline_robot_pick_qual != null);
            if (this.offline_robot_pick_qual != null)
            {
                buff.write_uint((uint)this.offline_robot_pick_qual.Count, 16);
                foreach (uint item in this.offline_robot_pick_qual)
                {
                    buff.write_uint(item, 8);
                }
            }
            buff.write_int(this.offline_robot_respawn, 2);
            buff.write_int(this.offline_robot_sale, 2);
            buff.write_uint(this.id, 32);
            buff.write_uint(this.flag, 8);
            buff.write_uint(this.answertype, 8);
            buff.write_bool(this.isbnd);
            // Same layout as pkgs, with ProtoCodec.write_msg_ques for each non-null element.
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
            buff.write_uint(this.self_level_iid, 32);
            buff.write_uint(this.exp_tp, 8);
            buff.write_uint(this.type, 8);
            // name and clanname close the message and follow the same null-to-empty rule as
            // retcnt.
            buff.write_str(this.name ?? string.Empty);
            buff.write_str(this.clanname ?? string.Empty);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_int(8);
            this.subtp = buff.read_uint(8);
            this.monid = buff.read_uint(32);
            this.bslvl = buff.read_bool();
            this.nobshow = buff.read_bool();
            this.tpid = buff.read_int(32);
            this.cnt = buff.read_uint(16);
            // A list is read only if at least 2 bits remain and its presence bit is set; otherwise
            // pkgs keeps whatever it held before, null on a fresh object. When the check passes,
            // the bit consumed here must be the one writebyte wrote for this list.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                // count is at most 65535 from 16 bits, so the capacity cast to int cannot be
                // negative.
                this.pkgs = new List<Pkgs>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    // Absent elements are added as null so list positions match the sender's.
                    Pkgs item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_Pkgs(buff);
                    }
                    this.pkgs.Add(item);
                }
            }
            this.ltpid = buff.read_uint(32);
            this.fin_cnt = buff.read_uint(16);
            this.diff_lvl = buff.read_uint(8);
            this.cost_tp = buff.read_int(8);
            this.retcnt = buff.read_str();
            this.addret = buff.read_str();
            this.costyb = buff.read_uint(32);
            this.level = buff.read_uint(16);
            this.log_tp = buff.read_uint(8);
            // Must use width 2 to match write_int with 2; a wider read would shift every later
            // field.
            this.is_offline_robot = buff.read_int(2);
            this.offline_robot_buyhp = buff.read_int(2);
            // Same guard as pkgs; elements are 8-bit values with no per-element flag.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.offline_robot_pick_qual = new List<uint>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    uint item = buff.read_uint(8);
                    this.offline_robot_pick_qual.Add(item);
                }
            }
            this.offline_robot_respawn = buff.read_int(2);
            this.offline_robot_sale = buff.read_int(2);
            this.id = buff.read_uint(32);
            this.flag = buff.read_uint(8);
            this.answertype = buff.read_uint(8);
            this.isbnd = buff.read_bool();
            // ques follows isbnd; its elements use the per-element presence bit like pkgs.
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
            // Fields after ques are read without a bits-available check, unlike the optional
            // lists.
            this.self_level_iid = buff.read_uint(32);
            this.exp_tp = buff.read_uint(8);
            this.type = buff.read_uint(8);
            this.name = buff.read_str();
            this.clanname = buff.read_str();
            // Returns the same instance, now filled, as the Iclient_requst.
            return this;
        }
    }
}
