/*
 * Sends a ground-targeted skill cast as message 10008. It writes five unsigned 32-bit fields
 * (start_tm, sid, to_iid, x, y) and then a signed 16-bit angle into one BitsArray appended to ms.
 * readbyte reads them in exactly that order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 对地面施放技能
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// start_tm uint(32) sid uint(32) to_iid uint(32) x uint(32) y uint(32) angle int(16)
    /// </summary>
    public class c2s_cast_ground_skill : Protocol_base
    {
        public const ushort t_msg_type = 10008;
        public uint start_tm;
        public uint sid;
        public uint to_iid;
        public uint x;
        public uint y;
        public int angle;

        public c2s_cast_ground_skill()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.start_tm, 32);
            buff.write_uint(this.sid, 32);
            buff.write_uint(this.to_iid, 32);
            // x and y are written unsigned, so only non-negative coordinates are representable.
            buff.write_uint(this.x, 32);
            buff.write_uint(this.y, 32);
            // angle is the only signed field here; 16 bits give -32768 to 32767.
            buff.write_int(this.angle, 16);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.start_tm = buff.read_uint(32);
            this.sid = buff.read_uint(32);
            this.to_iid = buff.read_uint(32);
            this.x = buff.read_uint(32);
            this.y = buff.read_uint(32);
            this.angle = buff.read_int(16);
            return this;
        }
    }
}
