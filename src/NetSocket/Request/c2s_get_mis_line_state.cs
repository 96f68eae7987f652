/*
 * Encodes one 32-bit unsigned `mapid` after `base.writebyte()`, and `readbyte` restores it from
 * the same position. The value is always written, so a zero `mapid` is sent as a real field, not
 * omitted.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 要各任务线进行到的任务（mapid 为0时要全部）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// mapid uint(32)
    /// </summary>
    public class c2s_get_mis_line_state : Protocol_base
    {
        public const ushort t_msg_type = 10056;
        public uint mapid;

        public c2s_get_mis_line_state()
        {
            // Setting `msg_type_` here means every new instance is already tagged with 10056
            // before `writebyte` is called.
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.mapid, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.mapid = buff.read_uint(32);
            return this;
        }
    }
}
