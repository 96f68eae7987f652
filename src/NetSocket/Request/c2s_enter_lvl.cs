/*
 * Enters an already opened instance as message 10050 by sending the 32-bit llid. readbyte reads
 * that single field back.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 进入已开好的副本实例
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// llid uint(32)
    /// </summary>
    public class c2s_enter_lvl : Protocol_base
    {
        public const ushort t_msg_type = 10050;
        public uint llid;

        public c2s_enter_lvl()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // llid takes the full 32 bits, so any uint value fits.
            buff.write_uint(this.llid, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.llid = buff.read_uint(32);
            return this;
        }
    }
}
