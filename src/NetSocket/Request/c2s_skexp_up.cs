/*
 * Sends a signed 8-bit `tp` followed by two signed 32-bit ids, `skid` and `bkid`, 72 payload bits
 * after `base.writebyte()`. `readbyte` decodes them in the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 技能/技能书升级（tp 为操作类型）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp int(8) skid int(32) bkid int(32)
    /// </summary>
    public class c2s_skexp_up : Protocol_base
    {
        public const ushort t_msg_type = 10045;
        public int tp;
        public int skid;
        public int bkid;

        public c2s_skexp_up()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // All three fields use the signed writer, so `tp` spans -128 to 127 and both ids are
            // always present in the payload.
            buff.write_int(this.tp, 8);
            buff.write_int(this.skid, 32);
            buff.write_int(this.bkid, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_int(8);
            this.skid = buff.read_int(32);
            this.bkid = buff.read_int(32);
            return this;
        }
    }
}
