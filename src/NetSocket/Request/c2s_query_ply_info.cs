/*
 * Encodes a player lookup as a 32-bit unsigned `cid`, a signed 16-bit `tp` and one `cross` bit, 49
 * payload bits after `base.writebyte()`. `readbyte` restores them in the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 查询玩家信息（回复 s2c_query_ply_info_res）：tp 查询用途，cross 是否跨服查询
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// cid uint(32) tp int(16) cross bool
    /// </summary>
    public class c2s_query_ply_info : Protocol_base
    {
        public const ushort t_msg_type = 10905;
        public uint cid;
        public int tp;
        public bool cross;

        public c2s_query_ply_info()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.cid, 32);
            // `tp` is signed in 16 bits, so it ranges from -32768 to 32767, and `cross` costs a
            // single bit.
            buff.write_int(this.tp, 16);
            buff.write_bool(this.cross);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.cid = buff.read_uint(32);
            this.tp = buff.read_int(16);
            this.cross = buff.read_bool();
            return this;
        }
    }
}
