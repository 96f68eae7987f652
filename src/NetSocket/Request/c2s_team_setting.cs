/*
 * Serializes two optional one-bit settings. Each Variant is sent as a presence bit and, when it is
 * non-null, its _bool value. readbyte reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 队伍设置
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// [dir_join Variant] [memb_inv Variant]
    /// </summary>
    public class c2s_team_setting : Protocol_base
    {
        public const ushort t_msg_type = 10047;
        public Variant dir_join;
        public Variant memb_inv;

        public c2s_team_setting()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // A null Variant costs one bit (flag 0) and a set one costs two. For example, both set
            // to true gives the bits 1 1 1 1.
            buff.write_bool(this.dir_join != null);
            if (this.dir_join != null) buff.write_bool(this.dir_join._bool);
            buff.write_bool(this.memb_inv != null);
            if (this.memb_inv != null) buff.write_bool(this.memb_inv._bool);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                // The bool read here is stored through Variant's conversion from bool. When the
                // flag is 0, or no more than one bit remains, dir_join keeps whatever value it
                // had.
                this.dir_join = buff.read_bool();
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.memb_inv = buff.read_bool();
            }
            return this;
        }
    }
}
