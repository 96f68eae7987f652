/*
 * Sends a 16-bit `cnt` then an 8-bit `tp`, 24 payload bits, after `base.writebyte()`. `readbyte`
 * reads them in that same order, `cnt` before `tp`.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 开启格子：tp 0 背包、1 仓库、2 摆摊，cnt 开启的格子数
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// cnt uint(16) tp uint(8)
    /// </summary>
    public class c2s_mod_pkg_spc : Protocol_base
    {
        public const ushort t_msg_type = 10907;
        public uint cnt;
        public uint tp;

        public c2s_mod_pkg_spc()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // `cnt` can be 0 to 65535 and `tp` 0 to 255; nothing here rejects a `tp` outside the
            // listed kinds.
            buff.write_uint(this.cnt, 16);
            buff.write_uint(this.tp, 8);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.cnt = buff.read_uint(16);
            this.tp = buff.read_uint(8);
            return this;
        }
    }
}
