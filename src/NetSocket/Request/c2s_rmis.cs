/*
 * A daily-task request made of an 8-bit `tp`, a 32-bit `id`, an 8-bit `qid` and a `useyb` bit, 49
 * payload bits after `base.writebyte()`. `readbyte` reads them back in the same sequence.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 日常任务操作（tp 为操作类型：2 刷新星级）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp uint(8) id uint(32) qid uint(8) useyb bool
    /// </summary>
    public class c2s_rmis : Protocol_base
    {
        public const ushort t_msg_type = 10057;
        public uint tp;
        public uint id;
        public uint qid;
        public bool useyb;

        public c2s_rmis()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // All four fields are written for every `tp`, so a request with `tp` 2 still carries
            // `id`, `qid` and `useyb` in their slots. `tp` and `qid` each fit 0 to 255.
            buff.write_uint(this.tp, 8);
            buff.write_uint(this.id, 32);
            buff.write_uint(this.qid, 8);
            buff.write_bool(this.useyb);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_uint(8);
            this.id = buff.read_uint(32);
            this.qid = buff.read_uint(8);
            this.useyb = buff.read_bool();
            return this;
        }
    }
}
