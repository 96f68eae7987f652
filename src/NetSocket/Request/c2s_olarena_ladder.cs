/*
 * A ladder request with a signed 8-bit `tp`, two 16-bit indexes and an optional 8-bit `cnt` behind
 * a flag bit. The flag is derived from `cnt` itself, so 0 means absent: 41 bits without it, 49
 * with it.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 天梯（tp 为操作类型）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp int(8) begin_idx uint(16) end_idx uint(16) [cnt uint(8)]（tp=8 购买挑战次数时为购买的次数）
    /// </summary>
    public class c2s_olarena_ladder : Protocol_base
    {
        public const ushort t_msg_type = 10039;
        public int tp;
        public uint begin_idx;
        public uint end_idx;
        public uint cnt;

        public c2s_olarena_ladder()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_int(this.tp, 8);
            buff.write_uint(this.begin_idx, 16);
            buff.write_uint(this.end_idx, 16);
            // `cnt > 0` doubles as the presence test, so a `cnt` of 0 is never sent and arrives as
            // absent, while a `cnt` of 3 adds the flag plus 8 bits. Only 8 bits are written, so
            // `cnt` must be 1 to 255 to come back unchanged.
            buff.write_bool(this.cnt > 0);
            if (this.cnt > 0)
            {
                buff.write_uint(this.cnt, 8);
            }
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_int(8);
            this.begin_idx = buff.read_uint(16);
            this.end_idx = buff.read_uint(16);
            // When one bit or fewer remains, the flag is not read and `cnt` keeps its existing
            // value, 0 on a fresh instance.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.cnt = buff.read_uint(8);
            }
            return this;
        }
    }
}
