/*
 * Server message 50071 that reports activity data, with tp naming the operation. writebyte always
 * emits fifteen fixed fields, from tp to the type string, and then thirteen optional parts, each
 * led by one presence bit: ten lists and three single objects (ybract, csract, festact). readbyte
 * reads the fixed fields unconditionally and each optional part only when at least 2 bits remain
 * and its bit is set, so parts the sender left null stay null on a fresh instance. The two methods
 * must keep the same order and widths, since the stream has no field tags.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 活动信息及领奖结果（tp 为操作类型）：tp 之后的字段均为可选
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp uint(8) ractid uint(32) tid uint(32) act_over bool expire_tm uint(32) fget int(8) leftcnt uint(16) selfgot bool self_idx uint(16) rnkv uint(32) recrnkv uint(32) rnkvdist uint(32) total_cnt uint(16) charge_yb uint(32) type string [awdacts List<awdacts>] [target_acts List<awdacts>] [ybract ybract] [csract csract] [festact festact] [gotawd List<uint>] [encAwdState List<first_mode>] [finAwdState List<first_mode>] [maxply List<maxply>] [shoppingact List<shoppingact>] [pls List<pls>] [rnk_pls List<pls>] [top List<top>]
    /// </summary>
    [MessagePortal(s2c_get_ract_res.t_msg_type)]
    public class s2c_get_ract_res : Protocol_base
    {
        public const ushort t_msg_type = 50071;
        /// <summary>
        /// tp is sent in 8 bits, so it ranges from 0 to 255.
        /// </summary>
        public uint tp;
        public uint ractid;
        public uint tid;
        public bool act_over;
        public uint expire_tm;
        /// <summary>
        /// fget is the only signed fixed field, sent in 8 bits.
        /// </summary>
        public int fget;
        public uint leftcnt;
        public bool selfgot;
        /// <summary>
        /// self_idx is unsigned 16 bits here, so 0 to 65535.
        /// </summary>
        public uint self_idx;
        public uint rnkv;
        public uint recrnkv;
        public uint rnkvdist;
        /// <summary>
        /// total_cnt is 16 bits while charge_yb is 32, so their ranges differ: 0 to 65535 against
        /// up to 4294967295.
        /// </summary>
        public uint total_cnt;
        public uint charge_yb;
        /// <summary>
        /// type is a string, not a number; null is sent as string.Empty.
        /// </summary>
        public string type;
        /// <summary>
        /// awdacts and target_acts share the element type and the ProtoCodec awdacts coder.
        /// </summary>
        public List<awdacts> awdacts;
        public List<awdacts> target_acts;
        /// <summary>
        /// Single optional objects: one presence bit, then the object, with no count.
        /// </summary>
        public ybract ybract;
        public csract csract;
        public festact festact;
        /// <summary>
        /// Plain 32-bit values with no per-element flag.
        /// </summary>
        public List<uint> gotawd;
        public List<first_mode> encAwdState;
        public List<first_mode> finAwdState;
        public List<maxply> maxply;
        public List<shoppingact> shoppingact;
        public List<pls> pls;
        public List<pls> rnk_pls;
        /// <summary>
        /// Unlike the other object lists, top elements carry no per-element presence bit.
        /// </summary>
        public List<top> top;

        public s2c_get_ract_res()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // Fixed part in order: 8, 32 and 32 bits, a bool, 32 bits, 8 signed, 16 bits, a bool,
            // then 16, 32, 32, 32, 16 and 32 bits and a string; the numbers add up to 288 bits
            // before the two bools and the string.
            buff.write_uint(this.tp, 8);
            buff.write_uint(this.ractid, 32);
            buff.write_uint(this.tid, 32);
            buff.write_bool(this.act_over);
            buff.write_uint(this.expire_tm, 32);
            buff.write_int(this.fget, 8);
            buff.write_uint(this.leftcnt, 16);
            buff.write_bool(this.selfgot);
            buff.write_uint(this.self_idx, 16);
            buff.write_uint(this.rnkv, 32);
            buff.write_uint(this.recrnkv, 32);
            buff.write_uint(this.rnkvdist, 32);
            buff.write_uint(this.total_cnt, 16);
            buff.write_uint(this.charge_yb, 32);
            buff.write_str(this.type ?? string.Empty);
            // Each object list: presence bit, 16-bit count, then per element a presence bit and
            // the element when non-null. Example: awdacts = [x, null, y] writes 1, 3, 1 and x, 0,
            // 1 and y.
            buff.write_bool(this.awdacts != null);
            if (this.awdacts != null)
            {
                buff.write_uint((uint)this.awdacts.Count, 16);
                foreach (awdacts item in this.awdacts)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_awdacts(buff, item);
                }
            }
            // target_acts uses the same coder as awdacts but is a separate slot, so it must stay
            // second.
            buff.write_bool(this.target_acts != null);
            if (this.target_acts != null)
            {
                buff.write_uint((uint)this.target_acts.Count, 16);
                foreach (awdacts item in this.target_acts)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_awdacts(buff, item);
                }
            }
            // A null single object costs one 0 bit; a present one costs 1 bit plus its encoding.
            buff.write_bool(this.ybract != null);
            if (this.ybract != null) ProtoCodec.write_ybract(buff, this.ybract);
            buff.write_bool(this.csract != null);
            if (this.csract != null) ProtoCodec.write_csract(buff, this.csract);
            buff.write_bool(this.festact != null);
            if (this.festact != null) ProtoCodec.write_festact(buff, this.festact);
            // gotawd elements are value types, so after the count each is written straight as 32
            // bits.
            buff.write_bool(this.gotawd != null);
            if (this.gotawd != null)
            {
                buff.write_uint((uint)this.gotawd.Count, 16);
                foreach (uint item in this.gotawd)
                {
                    buff.write_uint(item, 32);
                }
            }
            // encAwdState and finAwdState both use write_first_mode; only their order tells them
            // apart on the wire.
            buff.write_bool(this.encAwdState != null);
            if (this.encAwdState != null)
            {
                buff.write_uint((uint)this.encAwdState.Count, 16);
                foreach (first_mode item in this.encAwdState)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_first_mode(buff, item);
                }
            }
            buff.write_bool(this.finAwdState != null);
            if (this.finAwdState != null)
            {
                buff.write_uint((uint)this.finAwdState.Count, 16);
                foreach (first_mode item in this.finAwdState)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_first_mode(buff, item);
                }
            }
            // maxply, shoppingact, pls and rnk_pls follow the same flagged-element pattern as
            // awdacts.
            buff.write_bool(this.maxply != null);
            if (this.maxply != null)
            {
                buff.write_uint((uint)this.maxply.Count, 16);
                foreach (maxply item in this.maxply)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_maxply(buff, item);
                }
            }
            buff.write_bool(this.shoppingact != null);
            if (this.shoppingact != null)
            {
                buff.write_uint((uint)this.shoppingact.Count, 16);
                foreach (shoppingact item in this.shoppingact)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_shoppingact(buff, item);
                }
            }
            buff.write_bool(this.pls != null);
            if (this.pls != null)
            {
                buff.write_uint((uint)this.pls.Count, 16);
                foreach (pls item in this.pls)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_pls(buff, item);
                }
            }
            buff.write_bool(this.rnk_pls != null);
            if (this.rnk_pls != null)
            {
                buff.write_uint((uint)this.rnk_pls.Count, 16);
                foreach (pls item in this.rnk_pls)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_pls(buff, item);
                }
            }
            // top writes the count and then every element through write_top directly, with no
            // element flag, so readbyte must call read_top once per count.
            buff.write_bool(this.top != null);
            if (this.top != null)
            {
                buff.write_uint((uint)this.top.Count, 16);
                foreach (top item in this.top)
                {
                    ProtoCodec.write_top(buff, item);
                }
            }
            // The body is added to ms only after every part has been written into buff.
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            // Base fields come first, then the fifteen fixed fields, read without any
            // bits-available check.
            base.readbyte(buff);
            this.tp = buff.read_uint(8);
            this.ractid = buff.read_uint(32);
            this.tid = buff.read_uint(32);
            this.act_over = buff.read_bool();
            this.expire_tm = buff.read_uint(32);
            // Read as signed 8 bits to match write_int(this.fget, 8).
            this.fget = buff.read_int(8);
            this.leftcnt = buff.read_uint(16);
            this.selfgot = buff.read_bool();
            this.self_idx = buff.read_uint(16);
            this.rnkv = buff.read_uint(32);
            this.recrnkv = buff.read_uint(32);
            this.rnkvdist = buff.read_uint(32);
            this.total_cnt = buff.read_uint(16);
            this.charge_yb = buff.read_uint(32);
            // The string closes the fixed part; every read after this is optional.
            this.type = buff.read_str();
            // Optional part guard: at least 2 bits must remain and the presence bit must be 1. If
            // the first test fails no bit is consumed; if the second fails one bit is. Either way
            // awdacts is not assigned and reading moves on to the next guard.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                // Capacity comes from the 16-bit count, so it is at most 65535.
                this.awdacts = new List<awdacts>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    // Elements whose flag is 0, or that the guard skips, are stored as null so
                    // positions match the sender's.
                    awdacts item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_awdacts(buff);
                    }
                    this.awdacts.Add(item);
                }
            }
            // target_acts has its own guard and presence bit, so a missing list here leaves the
            // awdacts already read untouched.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.target_acts = new List<awdacts>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    awdacts item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_awdacts(buff);
                    }
                    this.target_acts.Add(item);
                }
            }
            // Single objects use the same guard but read one object and no count.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.ybract = ProtoCodec.read_ybract(buff);
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.csract = ProtoCodec.read_csract(buff);
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.festact = ProtoCodec.read_festact(buff);
            }
            // gotawd entries are read as bare 32-bit values, one per count.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.gotawd = new List<uint>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    uint item = buff.read_uint(32);
                    this.gotawd.Add(item);
                }
            }
            // encAwdState is read before finAwdState, matching the write order.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.encAwdState = new List<first_mode>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    first_mode item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_first_mode(buff);
                    }
                    this.encAwdState.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.finAwdState = new List<first_mode>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    first_mode item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_first_mode(buff);
                    }
                    this.finAwdState.Add(item);
                }
            }
            // maxply and shoppingact repeat the awdacts pattern with their own ProtoCodec readers.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.maxply = new List<maxply>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    maxply item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_maxply(buff);
                    }
                    this.maxply.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.shoppingact = new List<shoppingact>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    shoppingact item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_shoppingact(buff);
                    }
                    this.shoppingact.Add(item);
                }
            }
            // pls and rnk_pls both decode through read_pls, so only their position tells them
            // apart.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.pls = new List<pls>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    pls item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_pls(buff);
                    }
                    this.pls.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.rnk_pls = new List<pls>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    pls item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_pls(buff);
                    }
                    this.rnk_pls.Add(item);
                }
            }
            // The top list checks bits only before its presence bit; its elements are then read
            // with read_top directly, count times, with no per-element flag or bits check.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.top = new List<top>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    top item = ProtoCodec.read_top(buff);
                    this.top.Add(item);
                }
            }
            // Returns this instance; optional parts not present on the wire keep their previous
            // values.
            return this;
        }
    }
}
