/*
 * Decodes a reply whose 4-bit tp picks one of three bodies: counts per id plus an optional god
 * record (1), a list of log entries (2), or a single wsid (3). readbyte reads only the chosen
 * branch, so the other fields stay null or 0, and every read must follow the sender's order. With
 * fewer than 4 bits left, tp stays 0 and nothing else is read.
 */
using System.Collections.Generic;
namespace NetSocket.Request
{
    [MessagePortal(50166)]
    public class s2c_worship_res : Protocol_base
    {
        public new const ushort t_msg_type = 50166;
        public uint tp/*4*/;
        public List<msg_worship_wscnt> wscnt;
        public msg_worship_god god;
        public List<msg_worship_logs> logs;
        public uint wsid/*4*/;

        public s2c_worship_res()
    : base()
        {
            msg_type_ = 50166;
        }
        public override byte[] writebyte()
        {
            base.writebyte();
            return ms.OutByte();
        }
        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            uint len = 0, i = 0;
            if (buff.read_bits_available() >= 4)
            {
                this.tp = buff.read_uint(4);
                if(this.tp == 1)
                {
                    if (buff.read_bits_available() >= 4)
                    {
                        this.wscnt = new List<msg_worship_wscnt>();
                        // 4-bit count, up to 15 pairs of a 5-bit id and a 5-bit cnt, 10 bits per
                        // pair.
                        len = buff.read_uint(4);
                        for (i = 0; i < len; i++)
                        {
                            msg_worship_wscnt vv = new msg_worship_wscnt();
                            vv.id = buff.read_uint(5);
                            vv.cnt = buff.read_uint(5);
                            this.wscnt.Add(vv);
                        }
                    }
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.god = new msg_worship_god();
                        // god.cid is read as 32 bits here, wider than the 24-bit cids of the other
                        // replies.
                        this.god.cid = buff.read_uint(32);
                        this.god.carr = buff.read_uint(4);
                        this.god.sex = buff.read_uint(1);
                        if (buff.read_bits_available() >= 5)
                        {
                            // 5-bit count, up to 31 equipment entries, each a 16-bit tpid, a 5-bit
                            // flvl and an exatt flag.
                            len = buff.read_uint(5);
                            this.god.eqp = new List<msg_eqp>();
                            for (i = 0; i < len; i++)
                            {
                                msg_eqp vv = new msg_eqp();
                                vv.tpid = buff.read_uint(16);
                                vv.flvl = buff.read_uint(5);
                                vv.exatt = buff.read_bool();
                                this.god.eqp.Add(vv);
                            }
                        }
                        // clanid and expire are optional; the name is mandatory and comes last,
                        // after both flags.
                        if (buff.read_bits_available() > 1 && buff.read_bool()) this.god.clanid = (int)buff.read_uint(24);
                        if (buff.read_bits_available() > 1 && buff.read_bool()) this.god.expire = (int)buff.read_uint(32);
                        this.god.nm = buff.read_str();
                    }
                }
                else if(this.tp == 2)
                {
                    if (buff.read_bits_available() >= 5)
                    {
                        // Up to 31 log entries, each a 32-bit cid, 32-bit tm and 4-bit wsid, then
                        // the name.
                        len = buff.read_uint(5);
                        this.logs = new List<msg_worship_logs>();
                        for (i = 0; i < len; i++)
                        {
                            msg_worship_logs vv = new msg_worship_logs();
                            vv.cid = buff.read_uint(32);
                            vv.tm = buff.read_uint(32);
                            vv.wsid = buff.read_uint(4);
                            vv.nm = buff.read_str();
                            this.logs.Add(vv);
                        }
                    }
                }
                else if(this.tp == 3)
                {
                    // tp 3 carries only the 4-bit wsid.
                    this.wsid = buff.read_uint(4);
                }
            }
            return this;
        }
    }
}
