/*
 * Carries an hp change for the entity iid. The body is a required 32-bit iid followed by an
 * optional msg_hpchange, which ProtoCodec encodes and decodes.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 属性（血量）变化
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// iid uint(32) [hpchange msg_hpchange]
    /// </summary>
    [MessagePortal(s2c_attchange.t_msg_type)]
    public class s2c_attchange : Protocol_base
    {
        public const ushort t_msg_type = 50086;
        public uint iid;
        public msg_hpchange hpchange;

        public s2c_attchange()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.iid, 32);
            // When hpchange is null, only the 0 flag bit follows iid, and the reader leaves
            // hpchange null.
            buff.write_bool(this.hpchange != null);
            if (this.hpchange != null) ProtoCodec.write_msg_hpchange(buff, this.hpchange);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.iid = buff.read_uint(32);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                // The nested value is read by ProtoCodec right after its flag bit, so it must
                // match write_msg_hpchange bit for bit.
                this.hpchange = ProtoCodec.read_msg_hpchange(buff);
            }
            return this;
        }
    }
}
