/*
 * Builds and parses the buddy-list request. The constructor stamps the message id, `writebyte`
 * appends a 4-bit `type` after `base.writebyte()`, and `readbyte` reads it back in the same
 * position.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 取好友列表
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// type uint(4)
    /// </summary>
    public class c2s_get_buddy : Protocol_base
    {
        public const ushort t_msg_type = 10023;
        public uint type;

        public c2s_get_buddy()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // Only 4 bits are sent, so `type` must lie in 0 to 15 to come back unchanged.
            buff.write_uint(this.type, 4);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.type = buff.read_uint(4);
            return this;
        }
    }
}
