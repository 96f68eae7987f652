/*
 * Packs a team operation as message 10019. The fields are a signed 8-bit tp, 32-bit cid and sid,
 * 8-bit cost_tp and ldiff, a 32-bit ltpid, an optional buy_enter_lvl and the back flag. The
 * optional field is a presence bit followed, when set, by one bool taken from the Variant's _bool.
 * No other part of the Variant is sent.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 创建队伍及队伍相关操作（tp 为操作类型）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp int(8) cid uint(32) sid uint(32) cost_tp uint(8) ldiff uint(8) ltpid uint(32) [buy_enter_lvl Variant] back bool
    /// </summary>
    public class c2s_create_team : Protocol_base
    {
        public const ushort t_msg_type = 10019;
        public int tp;
        public uint cid;
        public uint sid;
        public uint cost_tp;
        public uint ldiff;
        public uint ltpid;
        public Variant buy_enter_lvl;
        public bool back;

        public c2s_create_team()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_int(this.tp, 8);
            buff.write_uint(this.cid, 32);
            buff.write_uint(this.sid, 32);
            buff.write_uint(this.cost_tp, 8);
            buff.write_uint(this.ldiff, 8);
            buff.write_uint(this.ltpid, 32);
            buff.write_bool(this.buy_enter_lvl != null);
            // Only buy_enter_lvl._bool is written after the presence bit.
            if (this.buy_enter_lvl != null) buff.write_bool(this.buy_enter_lvl._bool);
            buff.write_bool(this.back);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.tp = buff.read_int(8);
            this.cid = buff.read_uint(32);
            this.sid = buff.read_uint(32);
            this.cost_tp = buff.read_uint(8);
            this.ldiff = buff.read_uint(8);
            this.ltpid = buff.read_uint(32);
            // The presence bit is read only while more than one bit remains. When it is false,
            // buy_enter_lvl keeps its current value, which is null on a new instance.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.buy_enter_lvl = buff.read_bool();
            }
            // back is read after the optional field whether or not that field was present,
            // matching writebyte's order.
            this.back = buff.read_bool();
            return this;
        }
    }
}
