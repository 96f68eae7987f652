/*
 * Sends a single 32-bit `ltpid` after `base.writebyte()` and reads it back the same way. There is
 * no presence flag, so 0 travels as an ordinary value rather than as an absent field.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 要副本今天的次数等信息（ltpid 为0时要全部）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// ltpid uint(32)
    /// </summary>
    public class c2s_get_lvl_info : Protocol_base
    {
        public const ushort t_msg_type = 10053;
        public uint ltpid;

        public c2s_get_lvl_info()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // The full 32-bit width covers every `uint`, so no `ltpid` value is cut.
            buff.write_uint(this.ltpid, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.ltpid = buff.read_uint(32);
            return this;
        }
    }
}
