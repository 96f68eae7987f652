/*
 * Encodes a member range as two 10-bit unsigned indexes after `base.writebyte()`, 20 payload bits
 * in all, and `readbyte` decodes them in the same order and widths. Both methods rely on that
 * shared layout, so a change to one must be mirrored in the other.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 查询本人军团的成员（第 begin_idx 到 end_idx 个，服务器以 s2c_get_clan_plys_res 回复）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// begin_idx uint(10) end_idx uint(10)
    /// </summary>
    public class c2s_get_clan_plys : Protocol_base
    {
        public const ushort t_msg_type = 10109;
        public uint begin_idx;
        public uint end_idx;

        public c2s_get_clan_plys()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // Each index gets 10 bits, so 0 to 1023; nothing here checks that `begin_idx` is not
            // greater than `end_idx`.
            buff.write_uint(this.begin_idx, 10);
            buff.write_uint(this.end_idx, 10);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.begin_idx = buff.read_uint(10);
            this.end_idx = buff.read_uint(10);
            return this;
        }
    }
}
