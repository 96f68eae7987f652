/*
 * A request with an empty body. `writebyte` still calls `base.writebyte()` and hands an empty
 * `BitsArray` to `ms`, and `readbyte` only lets the base consume its part before returning the
 * same instance.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 查询本人军团的信息（服务器以 s2c_clan_info_change 回复）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// 
    /// </summary>
    public class c2s_get_clan_info : Protocol_base
    {
        public const ushort t_msg_type = 10108;

        public c2s_get_clan_info()
        {
            // Setting `msg_type_` here is the only per-message data this class supplies.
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
