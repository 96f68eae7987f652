/*
 * Answers a team join request as message 10016 with a 32-bit cid and an approval bool. The layout
 * matches c2s_aprov_join_clan, except that cid takes 32 bits here instead of 24.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 答复入队申请
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// cid uint(32) approved bool
    /// </summary>
    public class c2s_cofirm_join_team_req : Protocol_base
    {
        public const ushort t_msg_type = 10016;
        public uint cid;
        public bool approved;

        public c2s_cofirm_join_team_req()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.cid, 32);
            buff.write_bool(this.approved);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // Reading order must match writebyte: cid first, then approved.
            this.cid = buff.read_uint(32);
            this.approved = buff.read_bool();
            return this;
        }
    }
}
