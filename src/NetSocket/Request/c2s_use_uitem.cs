/*
 * Encodes an item-use request. id is required, while cnt and idx are optional. The value -9999999
 * marks either one as unset, and an unset field is sent as a single 0 flag bit with no value.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 使用物品
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// id uint(32) [cnt uint(16)] [idx uint(8)]
    /// cnt 批量使用的个数、idx 随机礼包里选中的一项：为 -9999999 时不写（使用 1 个、不选）
    /// </summary>
    public class c2s_use_uitem : Protocol_base
    {
        public const ushort t_msg_type = 10048;
        public uint id;
        /// <summary>
        /// Both sentinel values come from these initializers. A fresh instance therefore sends
        /// neither optional field unless the caller assigns it.
        /// </summary>
        public int cnt = -9999999;
        public int idx = -9999999;

        public c2s_use_uitem()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.id, 32);
            // Example: id=7, cnt=5 and idx unset gives 32 bits holding 7, flag 1, 16 bits holding
            // 5, then flag 0, which is 50 bits in all.
            buff.write_bool(this.cnt != -9999999);
            if (this.cnt != -9999999)
            {
                buff.write_uint((uint)this.cnt, 16);
            }
            buff.write_bool(this.idx != -9999999);
            if (this.idx != -9999999)
            {
                buff.write_uint((uint)this.idx, 8);
            }
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.id = buff.read_uint(32);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                // The values read fit 0..65535 for cnt and 0..255 for idx, so casting back to int
                // keeps them non-negative. When the flag is 0, the sentinel from the initializer
                // stays in place.
                this.cnt = (int)buff.read_uint(16);
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.idx = (int)buff.read_uint(8);
            }
            return this;
        }
    }
}
