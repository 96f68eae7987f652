/*
 * Packs a camp operation as message 10005: a signed 8-bit tp, a 4-bit camp and a one-bit is_rand.
 * readbyte reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 阵营操作（tp 为操作类型）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp int(8) camp uint(4) is_rand uint(1)
    /// </summary>
    public class c2s_camp_msg : Protocol_base
    {
        public const ushort t_msg_type = 10005;
        public int tp;
        public uint camp;
        public uint is_rand;

        public c2s_camp_msg()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_int(this.tp, 8);
            // camp has 4 bits, so camps 0 to 15 fit.
            buff.write_uint(this.camp, 4);
            // is_rand is a one-bit uint, so only 0 or 1 can be carried.
            buff.write_uint(this.is_rand, 1);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_int(8);
            this.camp = buff.read_uint(4);
            this.is_rand = buff.read_uint(1);
            return this;
        }
    }
}
