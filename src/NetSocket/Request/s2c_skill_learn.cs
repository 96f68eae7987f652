/*
 * Carries the result of learning a skill: the skill and book ids and levels, an education id, spt,
 * and delete_skid. All of these are fixed-width fields and none is optional, so both methods
 * depend on the field order alone.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 学会技能
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// skid uint(32) sklvl uint(8) bkid uint(32) bk_lvl uint(8) edu_id uint(32) spt uint(32) delete_skid uint(32)
    /// </summary>
    [MessagePortal(s2c_skill_learn.t_msg_type)]
    public class s2c_skill_learn : Protocol_base
    {
        public const ushort t_msg_type = 50075;
        public uint skid;
        public uint sklvl;
        public uint bkid;
        public uint bk_lvl;
        public uint edu_id;
        public uint spt;
        public uint delete_skid;

        public s2c_skill_learn()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.skid, 32);
            // sklvl and bk_lvl are 8 bits wide, limiting them to 0–255; the id fields are 32 bits.
            buff.write_uint(this.sklvl, 8);
            buff.write_uint(this.bkid, 32);
            buff.write_uint(this.bk_lvl, 8);
            buff.write_uint(this.edu_id, 32);
            buff.write_uint(this.spt, 32);
            // delete_skid is always sent; nothing on the wire marks it as absent.
            buff.write_uint(this.delete_skid, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // The read order and widths mirror writebyte exactly.
            this.skid = buff.read_uint(32);
            this.sklvl = buff.read_uint(8);
            this.bkid = buff.read_uint(32);
            this.bk_lvl = buff.read_uint(8);
            this.edu_id = buff.read_uint(32);
            this.spt = buff.read_uint(32);
            this.delete_skid = buff.read_uint(32);
            return this;
        }
    }
}
