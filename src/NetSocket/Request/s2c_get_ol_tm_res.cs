/*
 * Encodes a fixed record of online and offline time, cost and gain counters as sixteen fields with
 * no presence flags. readbyte reads them back in the order they were written.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 在线/离线时间信息
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// tp uint(8) world_lvl uint(16) ofla_tm uint(32) ldol_tm uint(32) ldol_fetched bool lwol_tm uint(32) lwol_fetched bool gld_cost uint(32) yb_cost uint(32) bndyb_add uint(32) bb_add_exp uint(32) dan_add_exp uint(32) ol_add_exp uint(32) awd uint(32) item_cnt_cost uint(16) item_cnt_other_cost uint(16)
    /// </summary>
    [MessagePortal(s2c_get_ol_tm_res.t_msg_type)]
    public class s2c_get_ol_tm_res : Protocol_base
    {
        public const ushort t_msg_type = 50079;
        public uint tp;
        public uint world_lvl;
        public uint ofla_tm;
        public uint ldol_tm;
        public bool ldol_fetched;
        public uint lwol_tm;
        public bool lwol_fetched;
        public uint gld_cost;
        public uint yb_cost;
        public uint bndyb_add;
        public uint bb_add_exp;
        public uint dan_add_exp;
        public uint ol_add_exp;
        public uint awd;
        public uint item_cnt_cost;
        public uint item_cnt_other_cost;

        public s2c_get_ol_tm_res()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            // The body totals 378 bits: tp 8, world_lvl 16, ten 32-bit fields, two 1-bit bools and
            // two 16-bit item counts.
            BitsArray buff = new BitsArray();
            buff.write_uint(this.tp, 8);
            buff.write_uint(this.world_lvl, 16);
            buff.write_uint(this.ofla_tm, 32);
            buff.write_uint(this.ldol_tm, 32);
            // ldol_fetched and lwol_fetched are values, not presence flags. Each sits right after
            // its time field and always takes one bit.
            buff.write_bool(this.ldol_fetched);
            buff.write_uint(this.lwol_tm, 32);
            buff.write_bool(this.lwol_fetched);
            buff.write_uint(this.gld_cost, 32);
            buff.write_uint(this.yb_cost, 32);
            buff.write_uint(this.bndyb_add, 32);
            buff.write_uint(this.bb_add_exp, 32);
            buff.write_uint(this.dan_add_exp, 32);
            buff.write_uint(this.ol_add_exp, 32);
            buff.write_uint(this.awd, 32);
            // The two item counts and world_lvl use 16 bits, so each holds 0..65535. tp fits
            // 0..255.
            buff.write_uint(this.item_cnt_cost, 16);
            buff.write_uint(this.item_cnt_other_cost, 16);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // Unlike the optional fields in other messages, nothing here checks
            // read_bits_available. The reader relies on all 378 bits being present.
            this.tp = buff.read_uint(8);
            this.world_lvl = buff.read_uint(16);
            this.ofla_tm = buff.read_uint(32);
            this.ldol_tm = buff.read_uint(32);
            // Moving either bool would shift every later field by one bit, so its place must match
            // writebyte.
            this.ldol_fetched = buff.read_bool();
            this.lwol_tm = buff.read_uint(32);
            this.lwol_fetched = buff.read_bool();
            this.gld_cost = buff.read_uint(32);
            this.yb_cost = buff.read_uint(32);
            this.bndyb_add = buff.read_uint(32);
            this.bb_add_exp = buff.read_uint(32);
            this.dan_add_exp = buff.read_uint(32);
            this.ol_add_exp = buff.read_uint(32);
            this.awd = buff.read_uint(32);
            this.item_cnt_cost = buff.read_uint(16);
            this.item_cnt_other_cost = buff.read_uint(16);
            return this;
        }
    }
}
