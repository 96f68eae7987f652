/*
 * Packs a reply to one clan join request as message 10103. The cid goes in 24 bits, then the
 * approval bool, built in a BitsArray and appended to ms. readbyte reverses this field by field.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 回复入团申请（团长、副团长等）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// cid uint(24) approved bool
    /// </summary>
    public class c2s_aprov_join_clan : Protocol_base
    {
        public const ushort t_msg_type = 10103;
        public uint cid;
        public bool approved;

        public c2s_aprov_join_clan()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // Only 24 bits are written, so cid must be below 16,777,216 to fit the field.
            buff.write_uint(this.cid, 24);
            buff.write_bool(this.approved);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.cid = buff.read_uint(24);
            this.approved = buff.read_bool();
            return this;
        }
    }
}
