/*
 * Carries an object id and an optional list of 32-bit ids. writebyte packs iid, then a presence
 * bit, then, when the list exists, a 16-bit count followed by each id. readbyte reads them back in
 * that order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 去状态
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// iid uint(32) [ids List<uint>]
    /// </summary>
    [MessagePortal(s2c_rmv_state.t_msg_type)]
    public class s2c_rmv_state : Protocol_base
    {
        public const ushort t_msg_type = 50088;
        public uint iid;
        public List<uint> ids;

        public s2c_rmv_state()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.iid, 32);
            buff.write_bool(this.ids != null);
            if (this.ids != null)
            {
                // Elements carry no presence bit because uint cannot be null. For example, ids =
                // [7, 9] writes flag 1, count 2, then 7 and 9 at 32 bits each.
                buff.write_uint((uint)this.ids.Count, 16);
                foreach (uint item in this.ids)
                {
                    buff.write_uint(item, 32);
                }
            }
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.iid = buff.read_uint(32);
            // When one bit or fewer remains, ids is left as it was, which is null on a fresh
            // instance.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.ids = new List<uint>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    uint item = buff.read_uint(32);
                    this.ids.Add(item);
                }
            }
            return this;
        }
    }
}
