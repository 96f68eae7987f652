/*
 * Sends a clan territory operation as message 10054: an 8-bit tp followed by the 32-bit clteid.
 * readbyte reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 帮派领地操作（tp 为操作类型，见 SLTER）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp uint(8) clteid uint(32)
    /// </summary>
    public class c2s_clanter : Protocol_base
    {
        public const ushort t_msg_type = 10054;
        public uint tp;
        public uint clteid;

        public c2s_clanter()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // tp has 8 bits, so operation codes 0 to 255.
            buff.write_uint(this.tp, 8);
            buff.write_uint(this.clteid, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_uint(8);
            this.clteid = buff.read_uint(32);
            return this;
        }
    }
}
