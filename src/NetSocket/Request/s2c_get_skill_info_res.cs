/*
 * Encodes and decodes a skill information response made of four independent optional lists:
 * skills, books, eqp_add_skill_lvl and stone_add_skill_lvl. Each list goes out as a presence bit,
 * a 16-bit count and then, for each element, a presence bit plus its ProtoCodec encoding. readbyte
 * consumes the same sequence in the same order. Only position separates the lists, so moving a
 * block in one method and not the other shifts every list after it.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 技能信息
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// [skills List<skillsInfo>] [books List<skillbooks>] [eqp_add_skill_lvl List<eqp_add_skill_lvl>] [stone_add_skill_lvl List<stone_add_skill_lvl>]
    /// </summary>
    [MessagePortal(s2c_get_skill_info_res.t_msg_type)]
    public class s2c_get_skill_info_res : Protocol_base
    {
        /// <summary>
        /// Wire id bound by MessagePortal and assigned to msg_type_ in the constructor.
        /// </summary>
        public const ushort t_msg_type = 50078;
        public List<skillsInfo> skills;
        public List<skillbooks> books;
        /// <summary>
        /// The field has the same name as its element type; inside the List type argument and the
        /// foreach declaration the name is looked up as a type, while this.eqp_add_skill_lvl names
        /// the field.
        /// </summary>
        public List<eqp_add_skill_lvl> eqp_add_skill_lvl;
        public List<stone_add_skill_lvl> stone_add_skill_lvl;

        public s2c_get_skill_info_res()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // When every list is null the payload is just four 0 bits; an empty list instead costs
            // its presence bit plus a 16-bit zero count.
            buff.write_bool(this.skills != null);
            if (this.skills != null)
            {
                // The count field is 16 bits wide, so it can describe at most 65535 entries.
                buff.write_uint((uint)this.skills.Count, 16);
                foreach (skillsInfo item in this.skills)
                {
                    // The per-element bit lets null entries travel without an encoding, keeping
                    // later elements at their original indexes after decoding.
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_skillsInfo(buff, item);
                }
            }
            buff.write_bool(this.books != null);
            if (this.books != null)
            {
                buff.write_uint((uint)this.books.Count, 16);
                foreach (skillbooks item in this.books)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_skillbooks(buff, item);
                }
            }
            buff.write_bool(this.eqp_add_skill_lvl != null);
            if (this.eqp_add_skill_lvl != null)
            {
                buff.write_uint((uint)this.eqp_add_skill_lvl.Count, 16);
                foreach (eqp_add_skill_lvl item in this.eqp_add_skill_lvl)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_eqp_add_skill_lvl(buff, item);
                }
            }
            buff.write_bool(this.stone_add_skill_lvl != null);
            if (this.stone_add_skill_lvl != null)
            {
                buff.write_uint((uint)this.stone_add_skill_lvl.Count, 16);
                foreach (stone_add_skill_lvl item in this.stone_add_skill_lvl)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_stone_add_skill_lvl(buff, item);
                }
            }
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // A list is read only when more than one bit remains and its presence bit is set;
            // otherwise the field is not assigned, so it keeps whatever it held before.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                // Capacity comes from the 16-bit count; each loop step appends exactly one entry,
                // null when the element bit is clear, so the list length equals count.
                this.skills = new List<skillsInfo>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    skillsInfo item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_skillsInfo(buff);
                    }
                    this.skills.Add(item);
                }
            }
            // Starts at the bit right after the last skills element, so a width mismatch inside
            // the skillsInfo codec would misalign books and both lists after it.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.books = new List<skillbooks>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    skillbooks item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_skillbooks(buff);
                    }
                    this.books.Add(item);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.eqp_add_skill_lvl = new List<eqp_add_skill_lvl>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    eqp_add_skill_lvl item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_eqp_add_skill_lvl(buff);
                    }
                    this.eqp_add_skill_lvl.Add(item);
                }
            }
            // Last block; bits left after it are not read, and the method returns this same
            // instance.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.stone_add_skill_lvl = new List<stone_add_skill_lvl>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    stone_add_skill_lvl item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_stone_add_skill_lvl(buff);
                    }
                    this.stone_add_skill_lvl.Add(item);
                }
            }
            return this;
        }
    }
}
