/*
 * Sends two signed 8-bit values, `awdtp` then `lvl`, after `base.writebyte()`, 16 payload bits,
 * and reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// VIP 信息及领奖
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// awdtp int(8) lvl int(8)
    /// </summary>
    public class c2s_get_vip : Protocol_base
    {
        public const ushort t_msg_type = 10033;
        public int awdtp;
        public int lvl;

        public c2s_get_vip()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // Both fields go through the signed writer with 8 bits, so each must lie in -128 to
            // 127 to come back unchanged.
            buff.write_int(this.awdtp, 8);
            buff.write_int(this.lvl, 8);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.awdtp = buff.read_int(8);
            this.lvl = buff.read_int(8);
            return this;
        }
    }
}
