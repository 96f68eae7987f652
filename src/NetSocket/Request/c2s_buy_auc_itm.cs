/*
 * Requests purchase of an auction item as message 10004. It packs cid and itmid in 32 bits each
 * and auctp in 8 bits. readbyte must use the same order and widths, or every later field shifts.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 买拍卖物品
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// cid uint(32) itmid uint(32) auctp uint(8)
    /// </summary>
    public class c2s_buy_auc_itm : Protocol_base
    {
        public const ushort t_msg_type = 10004;
        public uint cid;
        public uint itmid;
        public uint auctp;

        public c2s_buy_auc_itm()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.cid, 32);
            buff.write_uint(this.itmid, 32);
            // auctp has 8 bits on the wire, so it holds 0 to 255.
            buff.write_uint(this.auctp, 8);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.cid = buff.read_uint(32);
            this.itmid = buff.read_uint(32);
            this.auctp = buff.read_uint(8);
            return this;
        }
    }
}
