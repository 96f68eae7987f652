/*
 * Encodes and decodes a client message with two 32-bit coordinates. writebyte packs x and then y
 * into a BitsArray that it passes to ms, and readbyte takes them back in the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 主角停止移动：停在该点（厘米）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// x uint(32) y uint(32)
    /// </summary>
    public class c2s_stop : Protocol_base
    {
        public const ushort t_msg_type = 10902;
        public uint x;
        public uint y;

        public c2s_stop()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // The body is a fixed 64 bits with no presence flags, so readbyte reads both fields
            // without checks. Swapping the order in only one of the two methods would swap x and
            // y.
            buff.write_uint(this.x, 32);
            buff.write_uint(this.y, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.x = buff.read_uint(32);
            this.y = buff.read_uint(32);
            return this;
        }
    }
}
