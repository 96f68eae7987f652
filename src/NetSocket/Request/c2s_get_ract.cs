/*
 * Carries an activity operation: a signed 8-bit `tp`, three 32-bit ids and a 16-bit index pair,
 * 136 payload bits (17 bytes) after `base.writebyte()`. Every field is written whatever `tp` is,
 * so unused ones travel as their current values, zero on a fresh instance. `readbyte` mirrors the
 * order exactly.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 取活动信息及领奖（tp 为操作类型）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp int(8) ractid uint(32) tid uint(32) awdid uint(32) begin_idx uint(16) end_idx uint(16)
    /// </summary>
    public class c2s_get_ract : Protocol_base
    {
        public const ushort t_msg_type = 10030;
        public int tp;
        public uint ractid;
        public uint tid;
        public uint awdid;
        public uint begin_idx;
        public uint end_idx;

        public c2s_get_ract()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // `tp` is written signed in 8 bits, so it spans -128 to 127.
            buff.write_int(this.tp, 8);
            buff.write_uint(this.ractid, 32);
            buff.write_uint(this.tid, 32);
            buff.write_uint(this.awdid, 32);
            // The range indexes take 16 bits each, 0 to 65535. Tally of the payload: 8 + 3×32 +
            // 2×16 = 136 bits.
            buff.write_uint(this.begin_idx, 16);
            buff.write_uint(this.end_idx, 16);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_int(8);
            this.ractid = buff.read_uint(32);
            this.tid = buff.read_uint(32);
            this.awdid = buff.read_uint(32);
            this.begin_idx = buff.read_uint(16);
            this.end_idx = buff.read_uint(16);
            return this;
        }
    }
}
