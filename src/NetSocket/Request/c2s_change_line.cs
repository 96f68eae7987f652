/*
 * Asks to switch line as message 10011 by sending one signed 16-bit idx. readbyte reads it back.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 换线
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// idx int(16)
    /// </summary>
    public class c2s_change_line : Protocol_base
    {
        public const ushort t_msg_type = 10011;
        public int idx;

        public c2s_change_line()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // idx is signed 16-bit, so it holds -32768 to 32767.
            buff.write_int(this.idx, 16);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.idx = buff.read_int(16);
            return this;
        }
    }
}
