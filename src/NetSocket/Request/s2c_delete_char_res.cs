/*
 * Carries the delete-character reply as a fixed 48-bit body, a signed 16-bit res followed by the
 * 32-bit cid. readbyte reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 删除角色的结果（回复 c2s_delete_char）：res 小于0为错误码
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// res int(16) cid uint(32)
    /// </summary>
    [MessagePortal(s2c_delete_char_res.t_msg_type)]
    public class s2c_delete_char_res : Protocol_base
    {
        public const ushort t_msg_type = 50903;
        public int res;
        public uint cid;

        public s2c_delete_char_res()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // res is signed, so negative error codes survive the round trip. cid has no presence
            // flag and is sent whatever res is.
            buff.write_int(this.res, 16);
            buff.write_uint(this.cid, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.res = buff.read_int(16);
            this.cid = buff.read_uint(32);
            return this;
        }
    }
}
