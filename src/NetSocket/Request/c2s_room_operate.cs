/*
 * A room operation made of a signed 8-bit `tp`, a 16-bit `room`, four 32-bit unsigned values
 * (`par`, `cid`, `rid`, `bpt`), the `passwdkey` string and a `ready` bit. Every field is written
 * on each call regardless of `tp`, and `readbyte` follows the same order. Because the string comes
 * before `ready`, `ready` is found at the right bit only if the string decodes to the length that
 * was written.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 房间操作（tp 为操作类型）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp int(8) room uint(16) par uint(32) cid uint(32) rid uint(32) bpt uint(32) passwdkey string ready bool
    /// </summary>
    public class c2s_room_operate : Protocol_base
    {
        public const ushort t_msg_type = 10043;
        public int tp;
        public uint room;
        public uint par;
        public uint cid;
        public uint rid;
        public uint bpt;
        public string passwdkey;
        public bool ready;

        public c2s_room_operate()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // Fixed part before the string: 8 + 16 + 4×32 = 152 bits, with `ready` adding 1 bit
            // after it.
            buff.write_int(this.tp, 8);
            buff.write_uint(this.room, 16);
            buff.write_uint(this.par, 32);
            buff.write_uint(this.cid, 32);
            buff.write_uint(this.rid, 32);
            buff.write_uint(this.bpt, 32);
            // A null `passwdkey` is written as an empty string rather than passed to `write_str`
            // as null.
            buff.write_str(this.passwdkey ?? string.Empty);
            buff.write_bool(this.ready);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_int(8);
            this.room = buff.read_uint(16);
            this.par = buff.read_uint(32);
            this.cid = buff.read_uint(32);
            this.rid = buff.read_uint(32);
            this.bpt = buff.read_uint(32);
            this.passwdkey = buff.read_str();
            this.ready = buff.read_bool();
            return this;
        }
    }
}
