/*
 * Requests entry to an instance as message 10049 and packs eight fields in a fixed order. These
 * are ltpid and npcid (32 bits each), diff_lvl (8 bits), the team flag, a signed 8-bit cost_tp,
 * the buy_enter_lvl flag, a signed 16-bit rank and a 32-bit mapid. readbyte reads them back in the
 * same order and widths, so a change to one side must be made to the other.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 请求进入副本（服务器检查次数、消耗后开副本）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// ltpid uint(32) npcid uint(32) diff_lvl uint(8) team bool cost_tp int(8) buy_enter_lvl bool rank int(16) mapid uint(32)
    /// </summary>
    public class c2s_check_in_lvl : Protocol_base
    {
        public const ushort t_msg_type = 10049;
        public uint ltpid;
        public uint npcid;
        public uint diff_lvl;
        public bool team;
        public int cost_tp;
        public bool buy_enter_lvl;
        public int rank;
        public uint mapid;

        public c2s_check_in_lvl()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.ltpid, 32);
            buff.write_uint(this.npcid, 32);
            // diff_lvl has 8 bits, so 0 to 255.
            buff.write_uint(this.diff_lvl, 8);
            buff.write_bool(this.team);
            // cost_tp is signed 8-bit, so -128 to 127.
            buff.write_int(this.cost_tp, 8);
            buff.write_bool(this.buy_enter_lvl);
            // rank is signed 16-bit, so -32768 to 32767.
            buff.write_int(this.rank, 16);
            buff.write_uint(this.mapid, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.ltpid = buff.read_uint(32);
            this.npcid = buff.read_uint(32);
            this.diff_lvl = buff.read_uint(8);
            this.team = buff.read_bool();
            this.cost_tp = buff.read_int(8);
            this.buy_enter_lvl = buff.read_bool();
            this.rank = buff.read_int(16);
            this.mapid = buff.read_uint(32);
            return this;
        }
    }
}
