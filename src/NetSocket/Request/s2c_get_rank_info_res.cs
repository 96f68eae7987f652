/*
 * Serializes and parses one ranking response as a bit-packed payload: seven fixed-width numbers
 * followed by an optional list of msg_rank_info entries. writebyte and readbyte walk the fields in
 * the same order and at the same widths, so a change to one must be mirrored in the other. Each
 * list element is encoded by the matching ProtoCodec pair.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 排行榜
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// rnk_tp uint(8) sub_tp uint(8) begin_idx uint(16) max_cnt uint(16) self_idx int(16) expire_tm uint(32) arenaid uint(32) [infos List<msg_rank_info>]
    /// </summary>
    [MessagePortal(s2c_get_rank_info_res.t_msg_type)]
    public class s2c_get_rank_info_res : Protocol_base
    {
        /// <summary>
        /// Message id bound through MessagePortal and copied into msg_type_ by the constructor.
        /// </summary>
        public const ushort t_msg_type = 50073;
        public uint rnk_tp;
        public uint sub_tp;
        public uint begin_idx;
        public uint max_cnt;
        public int self_idx;
        public uint expire_tm;
        public uint arenaid;
        public List<msg_rank_info> infos;

        public s2c_get_rank_info_res()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.rnk_tp, 8);
            buff.write_uint(this.sub_tp, 8);
            // The fixed part is 8+8+16+16+16+32+32 = 128 bits, so the optional list's presence bit
            // always starts at bit 128 of this buffer.
            buff.write_uint(this.begin_idx, 16);
            buff.write_uint(this.max_cnt, 16);
            // self_idx is the only signed field here, so any value must fit a signed 16-bit range
            // to read back unchanged.
            buff.write_int(this.self_idx, 16);
            buff.write_uint(this.expire_tm, 32);
            buff.write_uint(this.arenaid, 32);
            buff.write_bool(this.infos != null);
            if (this.infos != null)
            {
                // Example: infos = [a, null, c] writes 1, count 3, then 1+a, 0, 1+c; readbyte
                // rebuilds [a, null, c] with the gap kept in place.
                buff.write_uint((uint)this.infos.Count, 16);
                foreach (msg_rank_info item in this.infos)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_rank_info(buff, item);
                }
            }
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.rnk_tp = buff.read_uint(8);
            this.sub_tp = buff.read_uint(8);
            this.begin_idx = buff.read_uint(16);
            this.max_cnt = buff.read_uint(16);
            this.self_idx = buff.read_int(16);
            this.expire_tm = buff.read_uint(32);
            this.arenaid = buff.read_uint(32);
            // With one bit or none left, the flag is not consumed and infos is not assigned, so a
            // reused instance keeps its previous list.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.infos = new List<msg_rank_info>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_rank_info item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_rank_info(buff);
                    }
                    this.infos.Add(item);
                }
            }
            return this;
        }
    }
}
