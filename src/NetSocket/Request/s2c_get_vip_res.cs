/*
 * Wraps one optional vip_info: a presence bit, then the body that ProtoCodec writes and reads.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// VIP 信息
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// [vip_data vip_info]
    /// </summary>
    [MessagePortal(s2c_get_vip_res.t_msg_type)]
    public class s2c_get_vip_res : Protocol_base
    {
        public const ushort t_msg_type = 50091;
        public vip_info vip_data;

        public s2c_get_vip_res()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // A null vip_data is sent as a single 0 bit, and the reader then leaves vip_data null,
            // so consumers need a null check.
            buff.write_bool(this.vip_data != null);
            if (this.vip_data != null) ProtoCodec.write_vip_info(buff, this.vip_data);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                // read_vip_info must consume exactly what write_vip_info produced, because this
                // message ends right after it.
                this.vip_data = ProtoCodec.read_vip_info(buff);
            }
            return this;
        }
    }
}
