/*
 * Holds a skill-cast result as three signed fields in a fixed 80-bit body (16 + 32 + 32) with no
 * optional parts. Both methods use the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 施放技能结果
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// res int(16) mp_c int(32) agry_c int(32)
    /// </summary>
    [MessagePortal(s2c_cast_skill_res.t_msg_type)]
    public class s2c_cast_skill_res : Protocol_base
    {
        public const ushort t_msg_type = 50090;
        public int res;
        public int mp_c;
        public int agry_c;

        public s2c_cast_skill_res()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // res has 16 signed bits, so it must stay within -32768..32767. mp_c and agry_c use
            // full 32-bit ints and may be negative.
            buff.write_int(this.res, 16);
            buff.write_int(this.mp_c, 32);
            buff.write_int(this.agry_c, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.res = buff.read_int(16);
            this.mp_c = buff.read_int(32);
            this.agry_c = buff.read_int(32);
            return this;
        }
    }
}
