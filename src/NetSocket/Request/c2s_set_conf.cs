/*
 * Uploads the quickbar configuration as message 10058, whose whole body is one optional list.
 * writebyte writes a presence bit, then a 16-bit count and, per entry, a presence bit followed by
 * the entry through ProtoCodec.write_msg_quickbar; readbyte undoes this with
 * ProtoCodec.read_msg_quickbar.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 保存客户端配置（快捷栏）到服务器；服务器下次进游戏时以 s2c_get_conf_res 送回
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// [quickbar List<msg_quickbar>]
    /// </summary>
    public class c2s_set_conf : Protocol_base
    {
        public const ushort t_msg_type = 10058;
        public List<msg_quickbar> quickbar;

        public c2s_set_conf()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // A null quickbar sends just one 0 bit, while an empty list sends 1 and a zero count,
            // so the reader can tell the two apart.
            buff.write_bool(this.quickbar != null);
            if (this.quickbar != null)
            {
                buff.write_uint((uint)this.quickbar.Count, 16);
                foreach (msg_quickbar item in this.quickbar)
                {
                    buff.write_bool(item != null);
                    if (item != null) ProtoCodec.write_msg_quickbar(buff, item);
                }
            }
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // With fewer than 2 bits left, or a 0 presence bit, quickbar is not assigned and keeps
            // its prior value.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint count = buff.read_uint(16);
                this.quickbar = new List<msg_quickbar>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    msg_quickbar item = null;
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        item = ProtoCodec.read_msg_quickbar(buff);
                    }
                    this.quickbar.Add(item);
                }
            }
            return this;
        }
    }
}
