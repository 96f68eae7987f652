/*
 * Creates a clan as message 10101: a 16-bit tpid followed by name and slogen as strings. readbyte
 * reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 创建军团：tpid 为所用军团令的物品id（0 为不用道具）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tpid uint(16) name string slogen string
    /// </summary>
    public class c2s_create_clan : Protocol_base
    {
        public const ushort t_msg_type = 10101;
        public uint tpid;
        public string name;
        public string slogen;

        public c2s_create_clan()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // tpid has 16 bits, so item ids up to 65535 fit.
            buff.write_uint(this.tpid, 16);
            // A null name or slogen is written as an empty string, so both strings always appear
            // on the wire.
            buff.write_str(this.name ?? string.Empty);
            buff.write_str(this.slogen ?? string.Empty);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tpid = buff.read_uint(16);
            this.name = buff.read_str();
            this.slogen = buff.read_str();
            return this;
        }
    }
}
