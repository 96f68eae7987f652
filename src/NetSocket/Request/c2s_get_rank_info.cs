/*
 * Builds a ranking query: an 8-bit `rnk_tp`, 16-bit `begin_idx` and `rnk_cnt`, then one flag bit
 * and, only when it is set, a `msg_condition` encoded by `ProtoCodec`. `readbyte` follows the same
 * layout, so the fixed part is 41 bits before any condition.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 取排行榜
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// rnk_tp uint(8) begin_idx uint(16) rnk_cnt uint(16) [condition msg_condition]
    /// </summary>
    public class c2s_get_rank_info : Protocol_base
    {
        public const ushort t_msg_type = 10031;
        public uint rnk_tp;
        public uint begin_idx;
        public uint rnk_cnt;
        public msg_condition condition;

        public c2s_get_rank_info()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.rnk_tp, 8);
            buff.write_uint(this.begin_idx, 16);
            buff.write_uint(this.rnk_cnt, 16);
            // The presence flag comes from `condition != null`, so leaving `condition` null drops
            // it from the wire entirely instead of sending an empty one.
            buff.write_bool(this.condition != null);
            if (this.condition != null) ProtoCodec.write_msg_condition(buff, this.condition);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.rnk_tp = buff.read_uint(8);
            this.begin_idx = buff.read_uint(16);
            this.rnk_cnt = buff.read_uint(16);
            // The flag is read only when more than one bit remains; otherwise `condition` keeps
            // its prior value, null on a fresh instance. The `&&` short-circuit stops `read_bool`
            // from being called in that case.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.condition = ProtoCodec.read_msg_condition(buff);
            }
            return this;
        }
    }
}
