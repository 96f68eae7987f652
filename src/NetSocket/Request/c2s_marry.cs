/*
 * A multipurpose marriage request with thirteen fields written in a fixed order whatever `tp` is:
 * signed and unsigned integers of 8, 16 and 32 bits mixed with four single-bit booleans, 236
 * payload bits. `readbyte` reads the identical sequence, so inserting, removing or reordering a
 * field in one method but not the other shifts every later field.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 婚姻操作（tp 为操作类型）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp int(8) cid uint(32) id uint(32) cnt uint(16) agree bool dlgid uint(32) req bool force bool itmtpid uint(32) tpid uint(32) autobuy bool tarcid int(32) end_idx uint(16)
    /// </summary>
    public class c2s_marry : Protocol_base
    {
        public const ushort t_msg_type = 10038;
        public int tp;
        public uint cid;
        public uint id;
        public uint cnt;
        public bool agree;
        public uint dlgid;
        public bool req;
        public bool force;
        public uint itmtpid;
        public uint tpid;
        public bool autobuy;
        public int tarcid;
        public uint end_idx;

        public c2s_marry()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // `tp` is signed 8-bit (-128 to 127), and `cnt` and `end_idx` take 16 bits (0 to
            // 65535).
            buff.write_int(this.tp, 8);
            buff.write_uint(this.cid, 32);
            buff.write_uint(this.id, 32);
            buff.write_uint(this.cnt, 16);
            buff.write_bool(this.agree);
            buff.write_uint(this.dlgid, 32);
            buff.write_bool(this.req);
            buff.write_bool(this.force);
            buff.write_uint(this.itmtpid, 32);
            buff.write_uint(this.tpid, 32);
            buff.write_bool(this.autobuy);
            // `tarcid` is the one id sent through the signed writer; `cid`, `id`, `dlgid`,
            // `itmtpid` and `tpid` are unsigned 32-bit.
            buff.write_int(this.tarcid, 32);
            // Tally: 8 + 32 + 32 + 16 + 1 + 32 + 1 + 1 + 32 + 32 + 1 + 32 + 16 = 236 bits.
            buff.write_uint(this.end_idx, 16);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_int(8);
            this.cid = buff.read_uint(32);
            this.id = buff.read_uint(32);
            this.cnt = buff.read_uint(16);
            this.agree = buff.read_bool();
            this.dlgid = buff.read_uint(32);
            this.req = buff.read_bool();
            this.force = buff.read_bool();
            this.itmtpid = buff.read_uint(32);
            this.tpid = buff.read_uint(32);
            this.autobuy = buff.read_bool();
            this.tarcid = buff.read_int(32);
            this.end_idx = buff.read_uint(16);
            return this;
        }
    }
}
