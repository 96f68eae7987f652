/*
 * An empty-bodied claim request that only the message id set in the constructor tells apart.
 * `writebyte` appends an empty `BitsArray` after `base.writebyte()`, and `readbyte` leaves all
 * parsing to the base.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 领取在线奖励
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// 
    /// </summary>
    public class c2s_get_olawd : Protocol_base
    {
        public const ushort t_msg_type = 10026;

        public c2s_get_olawd()
        {
            // Tagging the instance with 10026 is the whole per-message setup.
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
