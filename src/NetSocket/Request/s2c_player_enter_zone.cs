/*
 * Decodes and encodes the message announcing that other players have come into view, as a list of
 * player records. Each record is a fixed run of bit fields followed by two optional lists, states
 * and equipment, and each optional part is preceded by a one-bit presence flag. writebyte emits
 * the fields in exactly the order readbyte consumes them, so any change to a field's width or
 * position must be made in both methods. State entries are delegated to ProtoCodec in both
 * directions, which keeps their layout in one place.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 其他玩家进入视野
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// [plys List&lt;RemotePlayerEnter&gt;]，每个玩家：
    /// iid uint(32) cid uint(32) name string level uint(16) carr uint(4) sex uint(2) camp uint(4) carrlvl uint(8)
    /// x uint(32) y uint(32) speed uint(16) hp int(32) max_hp int(32) teamid uint(32) vip uint(8) noblv uint(8) nobshow bool
    /// [states List&lt;msg_state_par&gt;] [eqp List&lt;EquipIn&gt;]（每件 tpid uint(32) ava uint(32) pos uint(8)）
    /// </summary>
    [MessagePortal(s2c_player_enter_zone.t_msg_type)]
    public class s2c_player_enter_zone : Protocol_base
    {
        /// <summary>
        /// The same constant feeds the MessagePortal attribute and msg_type_, so the attribute and
        /// the instance always carry one type id.
        /// </summary>
        public const ushort t_msg_type = 50901;
        /// <summary>
        /// Null and empty are different on the wire: null writes a single 0 presence bit, while an
        /// empty list writes a 1 bit and then a count of 0.
        /// </summary>
        public List<RemotePlayerEnter> plys;

        public s2c_player_enter_zone()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            // base.writebyte runs before the body is built, and the body is then appended to ms
            // after it.
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_bool(this.plys != null);
            if (this.plys != null)
            {
                // Counts are 16 bits wide, so a list must hold at most 65535 entries to decode as
                // written.
                buff.write_uint((uint)this.plys.Count, 16);
                foreach (RemotePlayerEnter p in this.plys)
                {
                    buff.write_uint(p.iid, 32);
                    buff.write_uint(p.cid, 32);
                    // A null name goes out as an empty string, so the reader gets "" back, never
                    // null.
                    buff.write_str(p.name ?? string.Empty);
                    buff.write_uint(p.level, 16);
                    // carr, sex and camp take only 4, 2 and 4 bits, which gives ranges of 0–15,
                    // 0–3 and 0–15; larger values cannot come back intact.
                    buff.write_uint(p.carr, 4);
                    buff.write_uint(p.sex, 2);
                    buff.write_uint(p.camp, 4);
                    buff.write_uint(p.carrlvl, 8);
                    buff.write_uint(p.x, 32);
                    buff.write_uint(p.y, 32);
                    buff.write_uint(p.speed, 16);
                    // hp and max_hp are the only signed fields in the record.
                    buff.write_int(p.hp, 32);
                    buff.write_int(p.max_hp, 32);
                    buff.write_uint(p.teamid, 32);
                    buff.write_uint(p.vip, 8);
                    buff.write_uint(p.noblv, 8);
                    buff.write_bool(p.nobshow);
                    // Each player writes both presence flags, for states and for eqp, even when a
                    // list is null.
                    buff.write_bool(p.states != null);
                    if (p.states != null)
                    {
                        buff.write_uint((uint)p.states.Count, 16);
                        foreach (msg_state_par s in p.states)
                        {
                            // This must stay paired with ProtoCodec.read_msg_state_par in
                            // readbyte.
                            ProtoCodec.write_msg_state_par(buff, s);
                        }
                    }
                    buff.write_bool(p.eqp != null);
                    if (p.eqp != null)
                    {
                        buff.write_uint((uint)p.eqp.Count, 16);
                        foreach (EquipIn e in p.eqp)
                        {
                            // pos is 8 bits here (0–255) and is read back at the same width.
                            buff.write_uint(e.tpid, 32);
                            buff.write_uint(e.ava, 32);
                            buff.write_uint(e.pos, 8);
                        }
                    }
                }
            }
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // With fewer than two bits left the flag is not read and plys keeps its prior value,
            // which is null on a fresh instance.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                uint n = buff.read_uint(16);
                // The decoded count is used as the list capacity.
                this.plys = new List<RemotePlayerEnter>((int)n);
                for (uint i = 0; i < n; i++)
                {
                    RemotePlayerEnter p = new RemotePlayerEnter();
                    p.iid = buff.read_uint(32);
                    p.cid = buff.read_uint(32);
                    p.name = buff.read_str();
                    p.level = buff.read_uint(16);
                    p.carr = buff.read_uint(4);
                    p.sex = buff.read_uint(2);
                    p.camp = buff.read_uint(4);
                    p.carrlvl = buff.read_uint(8);
                    p.x = buff.read_uint(32);
                    p.y = buff.read_uint(32);
                    p.speed = buff.read_uint(16);
                    p.hp = buff.read_int(32);
                    p.max_hp = buff.read_int(32);
                    p.teamid = buff.read_uint(32);
                    p.vip = buff.read_uint(8);
                    p.noblv = buff.read_uint(8);
                    p.nobshow = buff.read_bool();
                    // The same guard applies to the nested lists: if the buffer ends early, states
                    // or eqp stays null instead of being read.
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        uint ns = buff.read_uint(16);
                        p.states = new List<msg_state_par>((int)ns);
                        for (uint j = 0; j < ns; j++)
                        {
                            p.states.Add(ProtoCodec.read_msg_state_par(buff));
                        }
                    }
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        uint ne = buff.read_uint(16);
                        p.eqp = new List<EquipIn>((int)ne);
                        for (uint j = 0; j < ne; j++)
                        {
                            EquipIn e = new EquipIn();
                            e.tpid = buff.read_uint(32);
                            e.ava = buff.read_uint(32);
                            e.pos = buff.read_uint(8);
                            p.eqp.Add(e);
                        }
                    }
                    // A player is added only after all its fields and lists have been read.
                    this.plys.Add(p);
                }
            }
            // Returns the same instance it filled.
            return this;
        }
    }
}
