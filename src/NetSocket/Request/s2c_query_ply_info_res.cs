/*
 * Encodes and decodes a reply carrying a player's details as a bit-packed payload. writebyte packs
 * the fields into a BitsArray in a fixed order and width and hands the result to the inherited ms.
 * readbyte pulls the fields back in exactly the same order and widths. The four trailing sections
 * are optional, each led by a one-bit presence flag, and the two list sections also flag every
 * element, so null entries keep their positions.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 查询玩家信息
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// cid uint(32) name string level uint(16) camp uint(4) carr uint(4) carrlvl uint(8) sex uint(2) combpt uint(32) [equip List<EquipInfo>] [education List<education>] [edu_equip msg_edu_equip] [edu_weapon msg_edu_weapon]
    /// </summary>
    [MessagePortal(s2c_query_ply_info_res.t_msg_type)]
    public class s2c_query_ply_info_res : Protocol_base
    {
        public const ushort t_msg_type = 50072;
        public uint cid;
        public string name;
        public uint level;
        public uint camp;
        public uint carr;
        public uint carrlvl;
        public uint sex;
        public uint combpt;
        public List<EquipInfo> equip;
        public List<education> education;
        public msg_edu_equip edu_equip;
        public msg_edu_weapon edu_weapon;

        public s2c_query_ply_info_res()
        {
            // msg_type_ is set from the same constant the MessagePortal attribute uses, so both
            // carry 50072.
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            // The base call runs before the payload is built. The payload reaches ms only through
            // the ms.Write call after all fields are packed.
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.cid, 32);
            // A null name is sent as string.Empty, so it decodes as an empty string rather than
            // null.
            buff.write_str(this.name ?? string.Empty);
            buff.write_uint(this.level, 16);
            // camp and carr get 4 bits each and sex gets 2 bits, so decoded values fall within
            // 0–15 and 0–3. readbyte must use the same widths or every later field shifts.
            buff.write_uint(this.camp, 4);
            buff.write_uint(this.carr, 4);
            buff.write_uint(this.carrlvl, 8);
            buff.write_uint(this.sex, 2);
            buff.write_uint(this.combpt, 32);
            buff.write_bool(this.equip != null);
            if (this.equip != null)
            {
                // Example: equip = [a, null] writes flag 1 and count 2, then bit 1 followed by a's
                // encoding, then bit 0. readbyte rebuilds a two-element list whose second entry is
                // null.
                buff.write_uint((uint)this.equip.Count, 16);
                foreach (EquipInfo item in this.equip)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_EquipInfo(buff, item);
                }
            }
            buff.write_bool(this.education != null);
            if (this.education != null)
            {
                buff.write_uint((uint)this.education.Count, 16);
                foreach (education item in this.education)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_education(buff, item);
                }
            }
            buff.write_bool(this.edu_equip != null);
            if (this.edu_equip != null) ProtoCodec.write_msg_edu_equip(buff, this.edu_equip);
            buff.write_bool(this.edu_weapon != null);
            if (this.edu_weapon != null) ProtoCodec.write_msg_edu_weapon(buff, this.edu_weapon);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.cid = buff.read_uint(32);
            this.name = buff.read_str();
            this.level = buff.read_uint(16);
            this.camp = buff.read_uint(4);
            this.carr = buff.read_uint(4);
            this.carrlvl = buff.read_uint(8);
            this.sex = buff.read_uint(2);
            this.combpt = buff.read_uint(32);
            // A section is read only if more than one bit remains. Otherwise the field keeps its
            // current value, which is null on a fresh instance, so a payload that ends early
            // decodes with its trailing sections absent.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                // The count comes from 16 bits, so the preallocated capacity is at most 65535.
                this.equip = new List<EquipInfo>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    EquipInfo item = null;
                    // An element whose flag is absent or zero is still added as null, so list
                    // indices match the sender's.
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_EquipInfo(buff);
                    }
                    this.equip.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.education = new List<education>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    education item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_education(buff);
                    }
                    this.education.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.edu_equip = ProtoCodec.read_msg_edu_equip(buff);
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.edu_weapon = ProtoCodec.read_msg_edu_weapon(buff);
            }
            // Returning this hands the filled-in instance back through the Iclient_requst
            // interface.
            return this;
        }
    }
}
