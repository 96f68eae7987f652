/*
 * Packs a clan donation as message 10107 in which gld, yb and itms are each optional. A presence
 * flag comes first, and the value follows only when the flag is true. gld and yb default to -1,
 * and any value of zero or less counts as absent. readbyte tests each flag only while more than
 * one bit remains, so an absent trailing section leaves that field at its default.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 军团捐献（金币、元宝、物品，不捐的项不写）；服务器以 s2c_clan_donate_res 回复
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// [gld uint(32)] [yb uint(32)] [itms: 个数 uint(3)，每项 tpid uint(16) cnt uint(12)]
    /// </summary>
    public class c2s_clan_donate : Protocol_base
    {
        public const ushort t_msg_type = 10107;
        public int gld = -1;
        public int yb = -1;
        public List<itmsC> itms;

        public c2s_clan_donate()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            // The flag and the value use the same > 0 test, so gld = 0 writes only a false flag.
            buff.write_bool(this.gld > 0);
            if (this.gld > 0) buff.write_uint((uint)this.gld, 32);
            buff.write_bool(this.yb > 0);
            if (this.yb > 0) buff.write_uint((uint)this.yb, 32);
            buff.write_bool(this.itms != null && this.itms.Count > 0);
            if (this.itms != null && this.itms.Count > 0)
            {
                // The count field has 3 bits, so it holds 0 to 7 items. Each item then takes 16
                // bits of tpid and 12 bits of cnt, so cnt fits 0 to 4095.
                buff.write_uint((uint)this.itms.Count, 3);
                foreach (itmsC e in this.itms)
                {
                    buff.write_uint(e.tpid, 16);
                    buff.write_uint(e.cnt, 12);
                }
            }
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                // Read as uint and cast back to int, matching the uint written from a positive
                // gld.
                this.gld = (int)buff.read_uint(32);
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                this.yb = (int)buff.read_uint(32);
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint n = buff.read_uint(3);
                // itms is created only when its flag is set, so it stays null on a fresh instance
                // when no items were sent.
                this.itms = new List<itmsC>();
                for (uint i = 0; i < n; i++)
                {
                    itmsC e = new itmsC();
                    e.tpid = buff.read_uint(16);
                    e.cnt = buff.read_uint(12);
                    this.itms.Add(e);
                }
            }
            return this;
        }
    }
}
