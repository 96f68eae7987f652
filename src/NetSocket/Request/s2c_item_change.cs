/*
 * Carries one optional list of itmidx entries, written as a presence bit, a 16-bit count and a
 * presence bit plus ProtoCodec encoding for each element, and read back in that same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 物品变化
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// [temprepoitmidx List<itmidx>]
    /// </summary>
    [MessagePortal(s2c_item_change.t_msg_type)]
    public class s2c_item_change : Protocol_base
    {
        /// <summary>
        /// Message id used by MessagePortal and stored in msg_type_ by the constructor.
        /// </summary>
        public const ushort t_msg_type = 50082;
        public List<itmidx> temprepoitmidx;

        public s2c_item_change()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // A null list costs one bit, while an empty list costs 17 bits and reads back as an
            // empty List rather than null.
            buff.write_bool(this.temprepoitmidx != null);
            if (this.temprepoitmidx != null)
            {
                buff.write_uint((uint)this.temprepoitmidx.Count, 16);
                foreach (itmidx item in this.temprepoitmidx)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_itmidx(buff, item);
                }
            }
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // With one bit or none left, temprepoitmidx is not assigned and keeps its prior value.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.temprepoitmidx = new List<itmidx>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    itmidx item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        // Each element read must consume exactly the bits write_itmidx produced,
                        // or the next element's presence bit is taken from the wrong position.
                        item = ProtoCodec.read_itmidx(buff);
                    }
                    this.temprepoitmidx.Add(item);
                }
            }
            return this;
        }
    }
}
