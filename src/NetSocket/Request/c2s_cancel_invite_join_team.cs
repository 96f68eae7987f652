/*
 * Cancels a team invitation as message 10006, carrying one unsigned 32-bit cid. readbyte reads
 * that single field back.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 取消组队邀请
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// cid uint(32)
    /// </summary>
    public class c2s_cancel_invite_join_team : Protocol_base
    {
        public const ushort t_msg_type = 10006;
        public uint cid;

        public c2s_cancel_invite_join_team()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.cid, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // Reading mirrors writebyte: a single 32-bit field.
            this.cid = buff.read_uint(32);
            return this;
        }
    }
}
