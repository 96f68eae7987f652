/*
 * A join request made of `team_id` and `ltpid` (32 bits each) and `ldiff` and `cost_tp` (8 bits
 * each), then an optional `Variant` marked by one flag bit. The fixed part is 81 bits, and a
 * present `buy_enter_lvl` adds one more. `readbyte` reads in the same order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 申请入队
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// team_id uint(32) ltpid uint(32) ldiff uint(8) cost_tp uint(8) [buy_enter_lvl Variant]
    /// </summary>
    public class c2s_join_team_req : Protocol_base
    {
        public const ushort t_msg_type = 10035;
        public uint team_id;
        public uint ltpid;
        public uint ldiff;
        public uint cost_tp;
        public Variant buy_enter_lvl;

        public c2s_join_team_req()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.team_id, 32);
            buff.write_uint(this.ltpid, 32);
            buff.write_uint(this.ldiff, 8);
            buff.write_uint(this.cost_tp, 8);
            // Only the `Variant`'s `_bool` view is sent, so `buy_enter_lvl` adds exactly one bit
            // after its flag; any other content it holds is not encoded.
            buff.write_bool(this.buy_enter_lvl != null);
            if (this.buy_enter_lvl != null) buff.write_bool(this.buy_enter_lvl._bool);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.team_id = buff.read_uint(32);
            this.ltpid = buff.read_uint(32);
            this.ldiff = buff.read_uint(8);
            this.cost_tp = buff.read_uint(8);
            // The optional tail is parsed only when more than one bit remains, and the decoded
            // bool is assigned straight to the `Variant` field.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.buy_enter_lvl = buff.read_bool();
            }
            return this;
        }
    }
}
