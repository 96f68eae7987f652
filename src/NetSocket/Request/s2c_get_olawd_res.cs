/*
 * Holds an online-reward result as a fixed 80-bit body: a signed 16-bit res, then gid and tmleft
 * as 32-bit unsigned values. readbyte reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 在线奖励结果
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// res int(16) gid uint(32) tmleft uint(32)
    /// </summary>
    [MessagePortal(s2c_get_olawd_res.t_msg_type)]
    public class s2c_get_olawd_res : Protocol_base
    {
        public const ushort t_msg_type = 50080;
        public int res;
        public uint gid;
        public uint tmleft;

        public s2c_get_olawd_res()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // Only res is signed, so a negative code fits in its 16 bits, while gid and tmleft
            // stay non-negative.
            buff.write_int(this.res, 16);
            buff.write_uint(this.gid, 32);
            buff.write_uint(this.tmleft, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.res = buff.read_int(16);
            this.gid = buff.read_uint(32);
            this.tmleft = buff.read_uint(32);
            return this;
        }
    }
}
