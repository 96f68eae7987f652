/*
 * Encodes a single 20-bit clan id after `base.writebyte()`, and `readbyte` reads those same 20
 * bits back into `clanid`.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 申请加入军团
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// clanid uint(20)
    /// </summary>
    public class c2s_join_clan : Protocol_base
    {
        public const ushort t_msg_type = 10102;
        public uint clanid;

        public c2s_join_clan()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // 20 bits limit `clanid` to 0 through 1,048,575; a larger id cannot be represented in
            // this field.
            buff.write_uint(this.clanid, 20);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.clanid = buff.read_uint(20);
            return this;
        }
    }
}
