/*
 * Carries one skill hit: the ids of the source and target, the skill id, and two optional parts, a
 * msg_fmv and a msg_state_par. ProtoCodec does the encoding and decoding of both optional parts.
 * Each one is preceded by a presence bit in writebyte and is read back under a bits-available
 * guard in readbyte.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 技能命中
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// frm_iid uint(32) to_iid uint(32) sid uint(32) [fmv msg_fmv] [states msg_state_par]
    /// </summary>
    [MessagePortal(s2c_single_skill_res.t_msg_type)]
    public class s2c_single_skill_res : Protocol_base
    {
        public const ushort t_msg_type = 50089;
        public uint frm_iid;
        public uint to_iid;
        public uint sid;
        /// <summary>
        /// A null fmv or states writes only a 0 flag and decodes back as null.
        /// </summary>
        public msg_fmv fmv;
        public msg_state_par states;

        public s2c_single_skill_res()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.frm_iid, 32);
            buff.write_uint(this.to_iid, 32);
            buff.write_uint(this.sid, 32);
            buff.write_bool(this.fmv != null);
            // The flag is written before the payload, so the reader decides from one bit whether
            // to call ProtoCodec.
            if (this.fmv != null) ProtoCodec.write_msg_fmv(buff, this.fmv);
            buff.write_bool(this.states != null);
            if (this.states != null) ProtoCodec.write_msg_state_par(buff, this.states);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.frm_iid = buff.read_uint(32);
            this.to_iid = buff.read_uint(32);
            this.sid = buff.read_uint(32);
            // With fewer than two bits left, fmv and states are not read and keep their prior
            // values.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.fmv = ProtoCodec.read_msg_fmv(buff);
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.states = ProtoCodec.read_msg_state_par(buff);
            }
            return this;
        }
    }
}
