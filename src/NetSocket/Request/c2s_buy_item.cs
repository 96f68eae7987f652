/*
 * Builds the buy request, message 10906, by writing five fields in a fixed order into a BitsArray.
 * These are two 32-bit ids, a 16-bit count, an 8-bit shop type and a signed 32-bit gift target.
 * readbyte reads them back with matching widths.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 购买物品（回复 s2c_buy_item_res）：npcid 商店NPC（0 为商城），mktp 商店类型（0 为跑商货物），gift_cid 赠送对象（-1 不赠送）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// npcid uint(32) tpid uint(32) cnt uint(16) mktp uint(8) gift_cid int(32)
    /// </summary>
    public class c2s_buy_item : Protocol_base
    {
        public const ushort t_msg_type = 10906;
        public uint npcid;
        public uint tpid;
        public uint cnt;
        public uint mktp;
        public int gift_cid;

        public c2s_buy_item()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.npcid, 32);
            buff.write_uint(this.tpid, 32);
            // cnt has 16 bits, so a count fits only up to 65535.
            buff.write_uint(this.cnt, 16);
            buff.write_uint(this.mktp, 8);
            // gift_cid is written signed, so the -1 no-gift value is carried as a negative number
            // rather than forced into an unsigned field.
            buff.write_int(this.gift_cid, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.npcid = buff.read_uint(32);
            this.tpid = buff.read_uint(32);
            this.cnt = buff.read_uint(16);
            this.mktp = buff.read_uint(8);
            this.gift_cid = buff.read_int(32);
            return this;
        }
    }
}
