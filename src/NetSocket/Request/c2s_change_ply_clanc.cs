/*
 * Sets a clan member's position as message 10106: a 24-bit cid followed by a 3-bit clanc. readbyte
 * reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 任免职位：clanc 0 成员 1 长老 2 护法 3 副团长
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// cid uint(24) clanc uint(3)
    /// </summary>
    public class c2s_change_ply_clanc : Protocol_base
    {
        public const ushort t_msg_type = 10106;
        public uint cid;
        public uint clanc;

        public c2s_change_ply_clanc()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // cid uses the same 24-bit width as in c2s_aprov_join_clan.
            buff.write_uint(this.cid, 24);
            // Three bits hold 0 to 7, which covers the clanc values 0 to 3 listed above.
            buff.write_uint(this.clanc, 3);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.cid = buff.read_uint(24);
            this.clanc = buff.read_uint(3);
            return this;
        }
    }
}
