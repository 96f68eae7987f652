/*
 * Publishes team info as a 2-bit `pub`, a 32-bit `ltpid`, an 8-bit `ldiff` and then the `teaminfo`
 * string, written after `base.writebyte()` and read back in that order. The string sits last, so
 * its length does not move the fixed fields.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 发布队伍
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// pub uint(2) ltpid uint(32) ldiff uint(8) teaminfo string
    /// </summary>
    public class c2s_publish_team : Protocol_base
    {
        public const ushort t_msg_type = 10041;
        public uint pub;
        public uint ltpid;
        public uint ldiff;
        public string teaminfo;

        public c2s_publish_team()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // `pub` has only 2 bits (0 to 3) and `ldiff` has 8 (0 to 255).
            buff.write_uint(this.pub, 2);
            buff.write_uint(this.ltpid, 32);
            buff.write_uint(this.ldiff, 8);
            // A null `teaminfo` goes out as an empty string instead of reaching `write_str` as
            // null.
            buff.write_str(this.teaminfo ?? string.Empty);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.pub = buff.read_uint(2);
            this.ltpid = buff.read_uint(32);
            this.ldiff = buff.read_uint(8);
            this.teaminfo = buff.read_str();
            return this;
        }
    }
}
