/*
 * Carries three 32-bit costs, in gold, skill experience and a third kind, which are written and
 * read in the same fixed order with no optional parts.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 技能升级消耗
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// gld_cost uint(32) skexp_cost uint(32) qexp_cost uint(32)
    /// </summary>
    [MessagePortal(s2c_skexp_up_res.t_msg_type)]
    public class s2c_skexp_up_res : Protocol_base
    {
        public const ushort t_msg_type = 50077;
        public uint gld_cost;
        public uint skexp_cost;
        public uint qexp_cost;

        public s2c_skexp_up_res()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // The order gld_cost, skexp_cost, qexp_cost must match readbyte, because no field is
            // tagged on the wire.
            buff.write_uint(this.gld_cost, 32);
            buff.write_uint(this.skexp_cost, 32);
            buff.write_uint(this.qexp_cost, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // Any reorder here has to be mirrored in writebyte.
            this.gld_cost = buff.read_uint(32);
            this.skexp_cost = buff.read_uint(32);
            this.qexp_cost = buff.read_uint(32);
            return this;
        }
    }
}
