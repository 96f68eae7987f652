/*
 * Serializes a team-list window as two 16-bit indexes and a 2-bit `nearteam` value, 34 payload
 * bits, after `base.writebyte()`. `readbyte` reads the same three fields back in the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 取已发布的队伍
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// idx_begim uint(16) idx_end uint(16) nearteam uint(2)
    /// </summary>
    public class c2s_get_pubed_team : Protocol_base
    {
        public const ushort t_msg_type = 10029;
        public uint idx_begim;
        public uint idx_end;
        public uint nearteam;

        public c2s_get_pubed_team()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // Both indexes take 16 bits, so 0 to 65535.
            buff.write_uint(this.idx_begim, 16);
            buff.write_uint(this.idx_end, 16);
            // `nearteam` gets only 2 bits, so it can hold 0 to 3.
            buff.write_uint(this.nearteam, 2);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.idx_begim = buff.read_uint(16);
            this.idx_end = buff.read_uint(16);
            this.nearteam = buff.read_uint(2);
            return this;
        }
    }
}
