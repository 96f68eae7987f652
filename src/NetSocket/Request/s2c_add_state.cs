/*
 * Server message 50087 that adds states to the object iid, tagged with MessagePortal under its own
 * type number. The body is the 32-bit iid followed by an optional list of msg_state_par, each
 * element flagged and coded through ProtoCodec, and readbyte mirrors writebyte step by step.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 加状态
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// iid uint(32) [states List<msg_state_par>]
    /// </summary>
    [MessagePortal(s2c_add_state.t_msg_type)]
    public class s2c_add_state : Protocol_base
    {
        public const ushort t_msg_type = 50087;
        public uint iid;
        public List<msg_state_par> states;

        public s2c_add_state()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.iid, 32);
            // Presence bit first, then a 16-bit count, then for each entry a bit and the entry
            // when it is non-null, so a null entry costs one bit.
            buff.write_bool(this.states != null);
            if (this.states != null)
            {
                buff.write_uint((uint)this.states.Count, 16);
                foreach (msg_state_par item in this.states)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_state_par(buff, item);
                }
            }
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.iid = buff.read_uint(32);
            // If fewer than 2 bits remain or the presence bit is 0, states is left as it was, null
            // on a fresh object.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.states = new List<msg_state_par>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_state_par item = null;
                    // A 0 element bit yields a null slot, keeping list indexes aligned with the
                    // sender's.
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_state_par(buff);
                    }
                    this.states.Add(item);
                }
            }
            return this;
        }
    }
}
