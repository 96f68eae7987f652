/*
 * Carries the 32-bit misid of the task being abandoned as message 10055. writebyte appends it to
 * ms after the base call, and readbyte reads it back the same way.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 放弃任务
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// misid uint(32)
    /// </summary>
    public class c2s_abord_mis : Protocol_base
    {
        public const ushort t_msg_type = 10055;
        public uint misid;

        public c2s_abord_mis()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.misid, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // Must mirror writebyte: one field, 32 bits wide.
            this.misid = buff.read_uint(32);
            return this;
        }
    }
}
