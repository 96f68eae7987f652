/*
 * Sends a single signed 8-bit `tartp` after `base.writebyte()`; `readbyte` reads it back and
 * returns this instance.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 花费帮派资金
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tartp int(8)
    /// </summary>
    public class c2s_spend_clan_money : Protocol_base
    {
        public const ushort t_msg_type = 10046;
        public int tartp;

        public c2s_spend_clan_money()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // Signed 8 bits limit `tartp` to -128 through 127.
            buff.write_int(this.tartp, 8);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tartp = buff.read_int(8);
            return this;
        }
    }
}
