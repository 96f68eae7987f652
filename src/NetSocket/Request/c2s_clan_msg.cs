/*
 * Sends a clan operation as message 10014: a signed 8-bit tp followed by clanname as a string.
 * readbyte reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 帮派操作（tp 为操作类型）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp int(8) clanname string
    /// </summary>
    public class c2s_clan_msg : Protocol_base
    {
        public const ushort t_msg_type = 10014;
        public int tp;
        public string clanname;

        public c2s_clan_msg()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // tp is signed 8-bit, so -128 to 127.
            buff.write_int(this.tp, 8);
            // A null clanname is sent as an empty string, so write_str is never given null.
            buff.write_str(this.clanname ?? string.Empty);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_int(8);
            this.clanname = buff.read_str();
            return this;
        }
    }
}
