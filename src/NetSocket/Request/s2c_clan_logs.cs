/*
 * Decodes a list of clan log entries, each a 32-bit time followed by a string. Only readbyte is
 * overridden, so this class only reads.
 */
using System.Collections.Generic;

namespace NetSocket.Request
{
    /// <summary>
    /// 军团日志（服务器推送，新的在前）
    /// 线格式：个数 uint(8)，每条 tm uint(32)（秒） txt string
    /// </summary>
    [MessagePortal(50303)]
    public class s2c_clan_logs : Protocol_base
    {
        public class logC
        {
            public uint tm;
            public string txt;
        }

        /// <summary>
        /// Must equal the 50303 given to MessagePortal above, because the two numbers are written
        /// separately.
        /// </summary>
        public const ushort t_msg_type = 50303;
        public List<logC> logs;

        public s2c_clan_logs()
        {
            msg_type_ = t_msg_type;
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // The 8-bit count caps one message at 255 entries. A count of 0 still produces an
            // empty list rather than null.
            uint n = buff.read_uint(8);
            this.logs = new List<logC>();
            for (uint i = 0; i < n; i++)
            {
                logC l = new logC();
                l.tm = buff.read_uint(32);
                l.txt = buff.read_str();
                this.logs.Add(l);
            }
            return this;
        }
    }
}
