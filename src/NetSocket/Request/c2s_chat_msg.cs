/*
 * Sends a chat line as message 10013: a 4-bit channel tp followed by msg written with BitsArray's
 * string writer. readbyte reads both back in order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 聊天（tp 为频道，同 s2c_chat_msg.tp；私聊时 msg 以 /名字 开头）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp uint(4) msg str
    /// </summary>
    public class c2s_chat_msg : Protocol_base
    {
        public const ushort t_msg_type = 10013;
        public uint tp;
        public string msg;

        public c2s_chat_msg()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // tp has 4 bits, so channels 0 to 15 fit.
            buff.write_uint(this.tp, 4);
            // A null msg is sent as an empty string, so write_str is never given null.
            buff.write_str(this.msg ?? string.Empty);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_uint(4);
            this.msg = buff.read_str();
            return this;
        }
    }
}
