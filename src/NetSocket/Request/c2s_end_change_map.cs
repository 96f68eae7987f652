/*
 * Signals that a map change has finished as message 10022. The message has no fields, so writebyte
 * appends an empty BitsArray after the base call, and readbyte runs only the base read.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 换地图完成
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// 
    /// </summary>
    public class c2s_end_change_map : Protocol_base
    {
        public const ushort t_msg_type = 10022;

        public c2s_end_change_map()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            return this;
        }
    }
}
