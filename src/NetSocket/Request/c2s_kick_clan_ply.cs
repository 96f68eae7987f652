/*
 * Encodes one 24-bit `cid` after `base.writebyte()` and reads it back the same way in `readbyte`.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 把成员踢出军团
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// cid uint(24)
    /// </summary>
    public class c2s_kick_clan_ply : Protocol_base
    {
        public const ushort t_msg_type = 10104;
        public uint cid;

        public c2s_kick_clan_ply()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // 24 bits cap `cid` at 16,777,215, while `c2s_rmv_buddy` sends its `cid` in 32 bits.
            buff.write_uint(this.cid, 24);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.cid = buff.read_uint(24);
            return this;
        }
    }
}
