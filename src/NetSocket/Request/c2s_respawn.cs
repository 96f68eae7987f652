/*
 * Sends two 32-bit unsigned values, `tp` then `cnt`, after `base.writebyte()`, 64 payload bits,
 * and `readbyte` reads them back in that order. The full 32-bit widths mean any `uint` fits
 * without being cut.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 死亡后复活：tp 复活方式，cnt 消耗数量
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp uint(32) cnt uint(32)
    /// </summary>
    public class c2s_respawn : Protocol_base
    {
        public const ushort t_msg_type = 10904;
        public uint tp;
        public uint cnt;

        public c2s_respawn()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.tp, 32);
            buff.write_uint(this.cnt, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_uint(32);
            this.cnt = buff.read_uint(32);
            return this;
        }
    }
}
