/*
 * Carries the result of a skill or skill-book level-up as five fixed-width fields, with tp
 * selecting the kind. writebyte and readbyte use identical order and widths.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 技能/技能书升级结果
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp uint(8) skid uint(32) sklvl uint(8) bkid uint(32) bk_lvl uint(8)
    /// </summary>
    [MessagePortal(s2c_skillup_res.t_msg_type)]
    public class s2c_skillup_res : Protocol_base
    {
        public const ushort t_msg_type = 50076;
        public uint tp;
        public uint skid;
        public uint sklvl;
        public uint bkid;
        public uint bk_lvl;

        public s2c_skillup_res()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // tp has 8 bits (0–255); sklvl and bk_lvl are also 8 bits, and the two ids are 32
            // bits.
            buff.write_uint(this.tp, 8);
            buff.write_uint(this.skid, 32);
            buff.write_uint(this.sklvl, 8);
            buff.write_uint(this.bkid, 32);
            buff.write_uint(this.bk_lvl, 8);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // The first 8 bits are tp; the remaining fields follow in the order writebyte wrote
            // them.
            this.tp = buff.read_uint(8);
            this.skid = buff.read_uint(32);
            this.sklvl = buff.read_uint(8);
            this.bkid = buff.read_uint(32);
            this.bk_lvl = buff.read_uint(8);
            return this;
        }
    }
}
