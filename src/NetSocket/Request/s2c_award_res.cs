/*
 * Server message 50074 carrying one page of a ranking selected by tp. The fixed header is tp in 8
 * bits, begin_idx as unsigned 16 bits and two signed 16-bit indexes, self_idx then selfidx; an
 * optional list of msg_w_hexp_rnk entries follows. Both methods walk the same order, and readbyte
 * checks that at least 2 bits remain before trusting the list's presence bit.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 跨服荣誉排行（tp 为排行类型）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp uint(8) begin_idx uint(16) self_idx int(16) selfidx int(16) [w_hexp_rnks List<msg_w_hexp_rnk>]
    /// </summary>
    [MessagePortal(s2c_award_res.t_msg_type)]
    public class s2c_award_res : Protocol_base
    {
        public const ushort t_msg_type = 50074;
        public uint tp;
        public uint begin_idx;
        /// <summary>
        /// Signed, unlike begin_idx, so a negative value can be sent.
        /// </summary>
        public int self_idx;
        public int selfidx;
        public List<msg_w_hexp_rnk> w_hexp_rnks;

        public s2c_award_res()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.tp, 8);
            buff.write_uint(this.begin_idx, 16);
            // self_idx and selfidx are distinct fields written back to back; swapping them here
            // without swapping them in readbyte would exchange their values.
            buff.write_int(this.self_idx, 16);
            buff.write_int(this.selfidx, 16);
            buff.write_bool(this.w_hexp_rnks != null);
            if (this.w_hexp_rnks != null)
            {
                buff.write_uint((uint)this.w_hexp_rnks.Count, 16);
                foreach (msg_w_hexp_rnk item in this.w_hexp_rnks)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_w_hexp_rnk(buff, item);
                }
            }
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_uint(8);
            this.begin_idx = buff.read_uint(16);
            this.self_idx = buff.read_int(16);
            this.selfidx = buff.read_int(16);
            // A missing or unset presence bit leaves w_hexp_rnks untouched, so it stays null on a
            // fresh object.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.w_hexp_rnks = new List<msg_w_hexp_rnk>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_w_hexp_rnk item = null;
                    // An element whose bit is 0 is stored as null, keeping positions in step with
                    // the sender's list.
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_w_hexp_rnk(buff);
                    }
                    this.w_hexp_rnks.Add(item);
                }
            }
            return this;
        }
    }
}
