/*
 * Asks for opened instances as message 10052 with one 8-bit tp, which the summary gives as 0 or 2.
 * readbyte reads it back.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 要自己（tp=0）或队伍（tp=2）已开的副本实例
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp uint(8)
    /// </summary>
    public class c2s_get_associate_lvls : Protocol_base
    {
        public const ushort t_msg_type = 10052;
        public uint tp;

        public c2s_get_associate_lvls()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // Eight bits hold 0 to 255, so tp values other than 0 and 2 would still be sent
            // unchanged.
            buff.write_uint(this.tp, 8);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_uint(8);
            return this;
        }
    }
}
