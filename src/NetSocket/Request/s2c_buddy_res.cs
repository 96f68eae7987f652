/*
 * Decodes server replies about buddies: adding, removing, fetching the list and online status, a
 * notice of becoming buddies, and a level-up message with no body. Each class registers its
 * message number through MessagePortal, mirrors it in t_msg_type and msg_type_, and overrides
 * readbyte to pull fields from a BitsArray in strict wire order; each read advances the shared bit
 * cursor. Optional values sit behind a presence bit and lists behind a count prefix, so the order
 * of reads must match the sender exactly. writebyte adds no fields and returns ms.OutByte() after
 * base.writebyte.
 */
using System.Collections.Generic;
namespace NetSocket.Request
{
    [MessagePortal(50170)]
    public class s2c_add_buddy_res : Protocol_base
    {
        /// <summary>
        /// Hides the base constant; this value, the MessagePortal number and msg_type_ in the
        /// constructor all hold 50170 and must change together.
        /// </summary>
        public new const ushort t_msg_type = 50170;
        /// <summary>
        /// The numbers in the trailing comments are the bit widths read from the wire.
        /// </summary>
        public uint type/*4*/;
        public msg_buddy buddy;
        /// <summary>
        /// Stays null unless both its presence bit and an 8-bit count were read; a count of 0 gives
        /// an empty list.
        /// </summary>
        public List<msg_buddy> plys;//8

        /// <summary>
        /// -9999999 marks a result that was never read, which is what remains when fewer than 16
        /// bits follow the base part.
        /// </summary>
        public int res = -9999999/*16*/;
        public s2c_add_buddy_res()
            : base()
        {
            msg_type_ = 50170;
        }
        public override byte[] writebyte()
        {
            base.writebyte();
            return ms.OutByte();
        }
        public override Iclient_requst readbyte(BitsArray buff)
        {
            // The base reads its part first, so the cursor sits at this message's body when the
            // reads below start.
            base.readbyte(buff);
            uint len = 0, i = 0;
            if (buff.read_bits_available() >= 16)
            {
                this.res = buff.read_int(16);
                // Only a result of 1 carries a body; any other value, e.g. 0, leaves type, buddy
                // and plys at their defaults.
                if (this.res == 1)
                {
                    this.type = buff.read_uint(4);
                    // Presence bits are read only when more than one bit remains, so a lone
                    // trailing bit is left unread and the block stays unset.
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.buddy = new msg_buddy();
                        this.buddy.fcid = buff.read_uint(24);
                        this.buddy.lvl = buff.read_uint(10);
                        // Nested optional block: flvl takes 8 bits here and fexp 10; with the flag
                        // at 0 both keep their defaults.
                        if (buff.read_bits_available() > 1 && buff.read_bool())
                        {
                            this.buddy.flvl = buff.read_uint(8);
                            this.buddy.fexp = buff.read_uint(10);
                        }
                        // Reads continue in fixed order, so moving one shifts every later field;
                        // the fixed part of a buddy is 24+10+4+5+1+2 = 46 bits plus the name
                        // string and the flags.
                        this.buddy.carr = buff.read_uint(4);
                        this.buddy.carrlvl = buff.read_uint(5);
                        this.buddy.sex = buff.read_uint(1);
                        this.buddy.name = buff.read_str();
                        this.buddy.camp = buff.read_uint(2);
                        if (buff.read_bits_available() > 1 && buff.read_bool()) buddy.combpt = buff.read_uint(20);
                    }
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        if (buff.read_bits_available() >= 8)
                        {
                            // 8-bit count, so at most 255 entries; e.g. a count of 3 runs the loop
                            // three times, each entry taking the same layout.
                            len = buff.read_uint(8);
                            this.plys = new List<msg_buddy>();
                            for (i = 0; i < len; i++)
                            {
                                // List entries have no flvl/fexp block, unlike the single buddy
                                // above, but keep the flagged combpt.
                                msg_buddy vv = new msg_buddy();
                                vv.fcid = buff.read_uint(24);
                                vv.lvl = buff.read_uint(10);
                                vv.carr = buff.read_uint(4);
                                vv.carrlvl = buff.read_uint(5);
                                vv.sex = buff.read_uint(1);
                                vv.name = buff.read_str();
                                vv.camp = buff.read_uint(2);
                                if (buff.read_bits_available() > 1 && buff.read_bool()) vv.combpt = buff.read_uint(20);
                                this.plys.Add(vv);
                            }
                        }
                    }
                }
            }
            // Returning the instance lets the caller use the decoded message directly as the
            // Iclient_requst.
            return this;
        }
    }

    [MessagePortal(50171)]
    public class s2c_rmv_buddy_res : Protocol_base
    {
        public new const ushort t_msg_type = 50171;
        public uint type/*4*/;
        public uint cid/*24*/;

        public int res = -9999999/*16*/;
        public s2c_rmv_buddy_res()
            : base()
        {
            msg_type_ = 50171;
        }
        public override byte[] writebyte()
        {
            base.writebyte();
            return ms.OutByte();
        }
        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // Same result gate as the add reply: type and cid are read only when res is 1,
            // otherwise they stay 0.
            if (buff.read_bits_available() >= 16)
            {
                this.res = buff.read_int(16);
                if (this.res == 1)
                {
                    this.type = buff.read_uint(4);
                    this.cid = buff.read_uint(24);
                }
            }
            return this;
        }
    }

    [MessagePortal(50172)]
    public class s2c_get_buddy_res : Protocol_base
    {
        public new const ushort t_msg_type = 50172;
        public uint type/*4*/;
        public List<msg_buddy> buddy;

        public s2c_get_buddy_res()
    : base()
        {
            msg_type_ = 50172;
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
            // No result code in this reply; type is read unconditionally as 4 bits.
            this.type = buff.read_uint(4);
            // buddy stays null when fewer than 8 bits remain after type.
            if (buff.read_bits_available() >= 8)
            {
                len = buff.read_uint(8);
                this.buddy = new List<msg_buddy>();
                for (i = 0; i < len; i++)
                {
                    msg_buddy vv = new msg_buddy();
                    vv.fcid = buff.read_uint(24);
                    vv.lvl = buff.read_uint(10);
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        // In this reply flvl is 5 bits wide, not 8 as in the add reply, so each
                        // decoder keeps its own width.
                        vv.flvl = buff.read_uint(5);
                        vv.fexp = buff.read_uint(10);
                    }
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        // kcnt appears only in this list and only when its flag is set.
                        vv.kcnt = buff.read_uint(10);
                    }
                    vv.carr = buff.read_uint(4);
                    vv.carrlvl = buff.read_uint(5);
                    vv.sex = buff.read_uint(1);
                    vv.name = buff.read_str();
                    vv.camp = buff.read_uint(2);
                    if (buff.read_bits_available() > 1 && buff.read_bool()) vv.combpt = buff.read_uint(20);
                    this.buddy.Add(vv);
                }
            }
            return this;
        }
    }
    [MessagePortal(50173)]
    public class s2c_become_buddy : Protocol_base
    {
        public new const ushort t_msg_type = 50173;
        public uint cid/*24*/;
        public string name;

        public s2c_become_buddy()
    : base()
        {
            msg_type_ = 50173;
        }
        public override byte[] writebyte()
        {
            base.writebyte();
            return ms.OutByte();
        }
        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // Two mandatory fields with no presence bits: a 24-bit cid, then the name string.
            this.cid = buff.read_uint(24);
            this.name = buff.read_str();
            return this;
        }
    }

    [MessagePortal(50174)]
    public class s2c_get_buddy_ol_res : Protocol_base
    {
        public new const ushort t_msg_type = 50174;
        public uint type/*4*/;
        public List<msg_buddy_ol> buddy;

        public s2c_get_buddy_ol_res()
    : base()
        {
            msg_type_ = 50174;
        }
        public override byte[] writebyte()
        {
            base.writebyte();
            return ms.OutByte();
        }
        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.type = buff.read_uint(4);
            if (buff.read_bits_available() >= 8)
            {
                // The list is created before the 8-bit count is read, so it is non-null whenever
                // those 8 bits were available.
                this.buddy = new List<msg_buddy_ol>();
                uint len = buff.read_uint(8);
                uint i = 0;
                for (i = 0; i < len; i++)
                {
                    msg_buddy_ol vv = new msg_buddy_ol();
                    // Each entry is a 24-bit fcid followed by the online flag, with nothing
                    // optional.
                    vv.fcid = buff.read_uint(24);
                    vv.online = buff.read_bool();
                    this.buddy.Add(vv);
                }
            }
            return this;
        }
    }
    //升级了
    [MessagePortal(50175)]
    public class s2c_cha_lvl_up : Protocol_base
    {
        public new const ushort t_msg_type = 50175;

        public s2c_cha_lvl_up()
    : base()
        {
            msg_type_ = 50175;
        }
        public override byte[] writebyte()
        {
            base.writebyte();
            return ms.OutByte();
        }
        public override Iclient_requst readbyte(BitsArray buff)
        {
            // The message has no body; its number alone is the notice, so readbyte only lets the
            // base read its part.
            base.readbyte(buff);
            return this;
        }
    }
}
