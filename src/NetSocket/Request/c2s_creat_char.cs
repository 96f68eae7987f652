/*
 * Creates a character as message 10018. name is written first as a string, then carr in 4 bits,
 * sex in 2 bits and a signed 4-bit camp. readbyte reads them in that order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 创建角色
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// name string carr uint(4) sex uint(2) camp int(4)
    /// </summary>
    public class c2s_creat_char : Protocol_base
    {
        public const ushort t_msg_type = 10018;
        public string name;
        public uint carr;
        public uint sex;
        public int camp;

        public c2s_creat_char()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // A null name goes out as an empty string.
            buff.write_str(this.name ?? string.Empty);
            // carr has 4 bits, so 0 to 15.
            buff.write_uint(this.carr, 4);
            // sex has 2 bits, so 0 to 3.
            buff.write_uint(this.sex, 2);
            // camp is signed 4-bit, so only -8 to 7 fit.
            buff.write_int(this.camp, 4);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.name = buff.read_str();
            this.carr = buff.read_uint(4);
            this.sex = buff.read_uint(2);
            this.camp = buff.read_int(4);
            return this;
        }
    }
}
