/*
 * Encodes one page of clan members. total and begin_idx describe the whole list and where this
 * page starts, followed by a count and each member's fields. writebyte and readbyte walk the
 * members in the same order. clanayb and clanagld are the only optional fields.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 军团成员列表（回复 c2s_get_clan_plys）：成员总数、本段起始下标和本段的成员
    /// 线格式：total uint(10) begin_idx uint(10) 个数 uint(10)，每个成员
    /// cid uint(24) clanc uint(3) carr uint(4) carrlvl uint(5) lvl uint(10) clana uint(32)
    /// [clanayb uint(32)] [clanagld uint(32)] lastlogoff uint(32) lastlogin uint(32) name string
    /// </summary>
    [MessagePortal(50301)]
    public class s2c_get_clan_plys_res : Protocol_base
    {
        public const ushort t_msg_type = 50301;
        public uint total;
        public uint begin_idx;
        public List<clan_plysC> plys;

        public s2c_get_clan_plys_res()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.total, 10);
            buff.write_uint(this.begin_idx, 10);
            // A null plys is sent as a count of 0, which the reader turns into an empty list.
            int n = this.plys == null ? 0 : this.plys.Count;
            buff.write_uint((uint)n, 10);
            for (int i = 0; i < n; i++)
            {
                clan_plysC p = this.plys[i];
                buff.write_uint(p.cid, 24);
                buff.write_uint(p.clanc, 3);
                buff.write_uint(p.carr, 4);
                buff.write_uint(p.carrlvl, 5);
                buff.write_uint(p.lvl, 10);
                buff.write_uint(p.clana, 32);
                // Zero counts as absent here. A clanayb of 0 costs one 0 bit instead of 33, and
                // the reader leaves the new member's default of 0, so the value round-trips
                // unchanged. Example: clanayb 0 and clanagld 50 take 78 fixed bits, a 0 bit, a 1
                // bit plus 32 bits holding 50, then 64 bits of times and the name.
                buff.write_bool(p.clanayb > 0);
                if (p.clanayb > 0) buff.write_uint(p.clanayb, 32);
                buff.write_bool(p.clanagld > 0);
                if (p.clanagld > 0) buff.write_uint(p.clanagld, 32);
                buff.write_uint(p.lastlogoff, 32);
                buff.write_uint(p.lastlogin, 32);
                buff.write_str(p.name ?? string.Empty);
            }
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.total = buff.read_uint(10);
            this.begin_idx = buff.read_uint(10);
            uint n = buff.read_uint(10);
            this.plys = new List<clan_plysC>();
            for (uint i = 0; i < n; i++)
            {
                // Each member is a new clan_plysC, so absent optional fields read as 0 instead of
                // carrying over from the previous member.
                clan_plysC p = new clan_plysC();
                // cid must fit 24 bits and lvl must fit 10 bits (0..1023). clanc, carr and carrlvl
                // are likewise limited to 3, 4 and 5 bits.
                p.cid = buff.read_uint(24);
                p.clanc = buff.read_uint(3);
                p.carr = buff.read_uint(4);
                p.carrlvl = buff.read_uint(5);
                p.lvl = buff.read_uint(10);
                p.clana = buff.read_uint(32);
                if (buff.read_bits_available() > 1 && buff.read_bool())
                {
                    p.clanayb = buff.read_uint(32);
                }
                if (buff.read_bits_available() > 1 && buff.read_bool())
                {
                    p.clanagld = buff.read_uint(32);
                }
                p.lastlogoff = buff.read_uint(32);
                p.lastlogin = buff.read_uint(32);
                p.name = buff.read_str();
                this.plys.Add(p);
            }
            return this;
        }
    }
}
