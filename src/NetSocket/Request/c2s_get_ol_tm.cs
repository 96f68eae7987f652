/*
 * Packs an 8-bit unsigned `tp` followed by a signed 32-bit `ofl_tm` after `base.writebyte()`, 40
 * payload bits in all. `readbyte` unpacks them in that exact order, so the two methods must change
 * together.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 取在线/离线时间信息及领取离线奖励
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp uint(8) ofl_tm int(32)
    /// </summary>
    public class c2s_get_ol_tm : Protocol_base
    {
        public const ushort t_msg_type = 10025;
        public uint tp;
        public int ofl_tm;

        public c2s_get_ol_tm()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // `tp` has 8 bits, so 0 to 255. `ofl_tm` goes through the signed writer `write_int`,
            // matching its `int` field type.
            buff.write_uint(this.tp, 8);
            buff.write_int(this.ofl_tm, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_uint(8);
            this.ofl_tm = buff.read_int(32);
            return this;
        }
    }
}
