/*
 * Packs the two ids of a take-back request into a fixed 64-bit body, id first and npcid second.
 * readbyte restores them in that order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 临时仓库的物品取回背包（回复 s2c_get_items_res：刷新后的背包与临时仓库）：npcid 为仓库 NPC，0 为不在 NPC 处
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// id uint(32) npcid uint(32)
    /// </summary>
    public class c2s_trans_repo_itm : Protocol_base
    {
        public const ushort t_msg_type = 10301;
        public uint id;
        public uint npcid;

        public c2s_trans_repo_itm()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // Neither field is optional, so an npcid of 0 is still written in full as 32 zero
            // bits.
            buff.write_uint(this.id, 32);
            buff.write_uint(this.npcid, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.id = buff.read_uint(32);
            this.npcid = buff.read_uint(32);
            return this;
        }
    }
}
