/*
 * Encodes one 8-bit unsigned `tp` choosing which storage to sort, after `base.writebyte()`, and
 * `readbyte` reads those 8 bits back.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 整理（回复 s2c_get_items_res；临时仓库另回 s2c_item_change 的新顺序）：tp 0 背包、1 仓库、3 临时仓库
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp uint(8)
    /// </summary>
    public class c2s_sort_pkg : Protocol_base
    {
        public const ushort t_msg_type = 10303;
        public uint tp;

        public c2s_sort_pkg()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // 8 bits allow 0 to 255; the listed kinds 0, 1 and 3 are not checked here, so any
            // other value is sent as given.
            buff.write_uint(this.tp, 8);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_uint(8);
            return this;
        }
    }
}
