/*
 * Decodes arena ladder replies. The whole body sits behind one presence bit; when it is set, a
 * 4-bit tp chooses what follows: ldr rows (2), log entries (3), status fields such as lasttm, cd
 * and the counters (4), a bare awdfetched bit (6), challenge entries (7) or cawdcnt and buycnt
 * (8). Most per-entry and status fields are flagged one by one, so an unset flag leaves a -9999999
 * marker, null or default in place. Loop state lives in the public fields length and i, which each
 * decode overwrites.
 */
using System.Collections.Generic;
namespace NetSocket.Request
{
    [MessagePortal(50177)]
    public class s2c_olarena_ladder : Protocol_base
    {
        public new const ushort t_msg_type = 50177;
        public uint begin_idx/*20*/;
        public uint end_idx/*20*/;
        public List<msg_olarena_ldr> ldr;
        public List<msg_olarena_logs> logs;
        /// <summary>
        /// Stays -9999999 when the outer presence bit is 0, so no branch matches.
        /// </summary>
        public int tp = -9999999/*4*/;
        public int lasttm = -9999999/*32*/;
        public int cd = -9999999/*32*/;
        /// <summary>
        /// Assigned from read_bool; unset unless its flag, or in tp 6 the bare bit, is read.
        /// </summary>
        public Cross.Variant cd_lock/*1*/;
        public Cross.Variant awdfetched/*1*/;
        public int cawdcnt = -9999999/*8*/;
        public int buycnt = -9999999/*8*/;
        public msg_olarena_rank self;
        public msg_olarena_rank last_self;
        public List<msg_olarena_challenge> challenge;
        /// <summary>
        /// Count and loop index of the last list read; each loop reassigns them, and after a full
        /// loop i equals length.
        /// </summary>
        public uint length = 0;
        public uint i = 0;


        public s2c_olarena_ladder()
            : base()
        {
            msg_type_ = 50177;
        }
        public override byte[] writebyte()
        {
            base.writebyte();
            return ms.OutByte();
        }
        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // One presence bit gates everything; if it is 0 or at most one bit remains, tp and all
            // other fields keep their defaults.
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
//协议类型
                tp = (int)buff.read_uint(4);
                if(this.tp == 2)
                {
                    // tp 2: 20-bit begin and end indexes, then up to 255 ldr rows behind an 8-bit
                    // count.
                    this.begin_idx = buff.read_uint(20);
                    this.end_idx = buff.read_uint(20);
                    if (buff.read_bits_available() >= 8)
                    {
                        this.ldr = new List<msg_olarena_ldr>();
                        length = buff.read_uint(8);
                        for(i = 0; i < length; i ++)
                        {
                            msg_olarena_ldr vv = new msg_olarena_ldr();
                            // Each row has 16+24+16 = 56 fixed bits, then six optional fields,
                            // each behind its own flag, in this order.
                            vv.rank = buff.read_uint(16);
                            vv.id = buff.read_uint(24);
                            vv.pt = buff.read_uint(16);
                            if (buff.read_bits_available() > 1 && buff.read_bool()) vv.ismon = buff.read_bool();
                            if (buff.read_bits_available() > 1 && buff.read_bool()) vv.combpt = (int)buff.read_uint(24);
                            if (buff.read_bits_available() > 1 && buff.read_bool()) vv.name = buff.read_str();
                            if (buff.read_bits_available() > 1 && buff.read_bool()) vv.carr = (int)buff.read_uint(4);
                            if (buff.read_bits_available() > 1 && buff.read_bool()) vv.camp = (int)buff.read_uint(4);
                            if (buff.read_bits_available() > 1 && buff.read_bool()) vv.carrlv = (int)buff.read_uint(5);
                            this.ldr.Add(vv);
                        }
                    }
                }
                else if(this.tp == 3)
                {
                    if (buff.read_bits_available() >= 8)
                    {
                        this.logs = new List<msg_olarena_logs>();
                        length = buff.read_uint(8);
                        for (i = 0; i < length; i++)
                        {
                            msg_olarena_logs vv = new msg_olarena_logs();
                            // Log entries: win flag, 24-bit enemy, 32-bit tm and attack flag, then
                            // five flagged extras.
                            vv.is_win = buff.read_bool();
                            vv.enemy = buff.read_uint(24);
                            vv.tm = buff.read_uint(32);
                            vv.is_attack = buff.read_bool();
                            if (buff.read_bits_available() > 1 && buff.read_bool()) vv.enemy_name = buff.read_str();
                            if (buff.read_bits_available() > 1 && buff.read_bool()) vv.level = (int)buff.read_uint(8);
                            if (buff.read_bits_available() > 1 && buff.read_bool()) vv.enemy_ismon = buff.read_bool();
                            if (buff.read_bits_available() > 1 && buff.read_bool()) vv.rank_old = (int)buff.read_uint(16);
                            if (buff.read_bits_available() > 1 && buff.read_bool()) vv.rank_new = (int)buff.read_uint(16);
                            this.logs.Add(vv);
                        }
                    }
                }
                else if(this.tp == 4)
                {
                    // tp 4 is a run of eight independently flagged fields; a 0 flag just moves on
                    // to the next one.
                    if (buff.read_bits_available() > 1 && buff.read_bool()) this.lasttm = (int)buff.read_uint(32);
                    if (buff.read_bits_available() > 1 && buff.read_bool()) this.cd = (int)buff.read_uint(32);
                    if (buff.read_bits_available() > 1 && buff.read_bool()) this.cd_lock = buff.read_bool();
                    if (buff.read_bits_available() > 1 && buff.read_bool()) this.awdfetched = buff.read_bool();
                    if (buff.read_bits_available() > 1 && buff.read_bool()) this.cawdcnt = (int)buff.read_uint(8);
                    if (buff.read_bits_available() > 1 && buff.read_bool()) this.buycnt = (int)buff.read_uint(8);
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.self = new msg_olarena_rank();
                        // self and last_self each hold a single 16-bit rank.
                        this.self.rank = buff.read_uint(16);
                    }
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.last_self = new msg_olarena_rank();
                        this.last_self.rank = buff.read_uint(16);
                    }
                }
                else if(this.tp == 6)
                {
                    // tp 6 reads a bare bit with no presence flag, unlike the flagged awdfetched
                    // in tp 4.
                    this.awdfetched = buff.read_bool();
                }
                else if(this.tp == 7)
                {
                    if (buff.read_bits_available() >= 3)
                    {
                        this.challenge = new List<msg_olarena_challenge>();
                        // 3-bit count, so at most 7 challenge entries, each 24+16 fixed bits plus
                        // two flagged extras.
                        length = buff.read_uint(3);
                        for (i = 0; i < length; i++)
                        {
                            msg_olarena_challenge vv = new msg_olarena_challenge();
                            vv.id = buff.read_uint(24);
                            vv.rank = buff.read_uint(16);
                            if (buff.read_bits_available() > 1 && buff.read_bool()) vv.ismon = buff.read_bool();
                            if (buff.read_bits_available() > 1 && buff.read_bool()) vv.combpt = (int)buff.read_uint(24);
                            this.challenge.Add(vv);
                        }
                    }
                }
                else if(this.tp == 8)
                {
                    // tp 8 repeats the last two counters of tp 4 with the same widths and flags.
                    if (buff.read_bits_available() > 1 && buff.read_bool()) this.cawdcnt = (int)buff.read_uint(8);
                    if (buff.read_bits_available() > 1 && buff.read_bool()) this.buycnt = (int)buff.read_uint(8);
                }
            }
            return this;
        }
    }
}
