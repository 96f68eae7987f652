/*
 * Sends a 32-bit `cid` then a 4-bit `type`, 36 payload bits, after `base.writebyte()`, and
 * `readbyte` reads them in the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 删除好友
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// cid uint(32) type uint(4)
    /// </summary>
    public class c2s_rmv_buddy : Protocol_base
    {
        public const ushort t_msg_type = 10042;
        public uint cid;
        public uint type;

        public c2s_rmv_buddy()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.cid, 32);
            // `type` uses the same 4-bit width as in `c2s_get_buddy`, so it is limited to 0 to 15.
            buff.write_uint(this.type, 4);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.cid = buff.read_uint(32);
            this.type = buff.read_uint(4);
            return this;
        }
    }
}
