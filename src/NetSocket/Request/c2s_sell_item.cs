/*
 * Encodes the 32-bit id of the item to sell after `base.writebyte()`. `readbyte` reads that same
 * field back and returns this instance as the `Iclient_requst`.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 出售背包物品（回复 s2c_sell_item_res）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// id uint(32)
    /// </summary>
    public class c2s_sell_item : Protocol_base
    {
        public const ushort t_msg_type = 10304;
        public uint id;

        public c2s_sell_item()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // The full 32 bits are used, so any `uint` id fits.
            buff.write_uint(this.id, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.id = buff.read_uint(32);
            return this;
        }
    }
}
