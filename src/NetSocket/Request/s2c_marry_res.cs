/*
 * Decodes a marriage-related server reply that carries many sub-replies behind a leading 5-bit tp.
 * readbyte reads tp and then only the branch for that value, filling a subset of the shared public
 * fields; the //N comments mark which tp first uses a group, but several fields (cid, lvl, pt,
 * cnt, isself, name, marryeqp, agree and the sw values) are reused by later branches, at times
 * with other bit widths. Fields a branch does not touch keep their defaults, including the
 * -9999999 markers, so a handler should read only the fields of the tp it received. Values of tp
 * with no branch, such as 7, 12 or 20, read nothing after tp.
 */
using System.Collections.Generic;
namespace NetSocket.Request
{
    [MessagePortal(50167)]
    public class s2c_marry_res : Protocol_base
    {
        public new const ushort t_msg_type = 50167;
//1
        public uint tp/*5*/;
                /// <summary>
                /// tp 1 fields: 10-bit max_cnt and 24-bit endid, followed on the wire by the
                /// optional self block and the seeks list.
                /// </summary>
                public uint max_cnt/*10*/;
                public uint endid/*24*/;
                public msg_marry_self self;
                public List<msg_marry_seeks> seeks;

//2
                public List<msg_marry_req> req;


//3
                public int gold = -9999999/*32*/;

//4
                public int res = -9999999/*16*/;
                /// <summary>
                /// Read as 24 bits by tp 4, 5, 8 and 9.
                /// </summary>
                public uint cid/*24*/;
                /// <summary>
                /// Read as unsigned 16 bits and cast, so once set it is never negative; -9999999
                /// means the tp 4 flag was 0.
                /// </summary>
                public int id = -9999999/*16*/;
                /// <summary>
                /// Set by tp 4 from 10 bits (0 to 1023) and by tp 16 from 12 bits (0 to 4095).
                /// </summary>
                public int cnt = -9999999/*10*/;

//5
                public int mate_cid = -9999999/*24*/;
                /// <summary>
                /// Set inside tp 5 only behind a presence bit, and unconditionally by tp 9.
                /// </summary>
                public Cross.Variant agree/*1*/;
                public string tarnm;
                /// <summary>
                /// Filled by tp 5, 6 and 11, each time with a 1-bit count, so it holds at most one
                /// entry.
                /// </summary>
                public List<msg_marry_marryeqp> marryeqp;
                public msg_marry_marry marry;

//6
                public int lvl = -9999999/*8*/;
                public int matelvl = -9999999/*8*/;
                /// <summary>
                /// Read as 24 bits in tp 6 and 10, but as 32 bits in tp 17.
                /// </summary>
                public int pt = -9999999/*24*/;
                /// <summary>
                /// Optional in tp 6 and mandatory in tp 13; both read 10 bits.
                /// </summary>
                public int swlvl = -9999999/*10*/;
                public int mateswlvl = -9999999/*10*/;
                public int swpt = -9999999/*24*/;
                public List<msg_marry_dlglog> dlglog;
                public List<msg_marry_dlg_cnts> dlg_cnts;
                public msg_marry_mate mate;

//8
                public bool _req/*1*/;
                public string name;
                /// <summary>
                /// Left unset unless tp 8's trailing presence bit is 1.
                /// </summary>
                public Cross.Variant force/*1*/;

//10
                public bool isself/*1*/;

//14
                public List<msg_marry_marry_levels> marry_levels;

//15
                public uint addpt/*22*/;

//16
                public uint addswpt/*22*/;
                /// <summary>
                /// Set only by tp 16, from 16 bits.
                /// </summary>
                public uint tpid/*16*/;

//19
                public uint self_idx/*8*/;
                /// <summary>
                /// 32 bits here, while the rnkv of each ranking entry is 24 bits.
                /// </summary>
                public uint rnkv/*32*/;
                public bool hasgot/*1*/;
                public uint endtm/*32*/;
                public uint starttm/*32*/;
                public List<msg_marry_rnks> marry_rnks;


        public s2c_marry_res()
            : base()
        {
            msg_type_ = 50167;
        }
        public override byte[] writebyte()
        {
            base.writebyte();
            return ms.OutByte();
        }
        public override Iclient_requst readbyte(BitsArray buff)
        {
            // The base reads its part first, so the cursor is at tp.
            base.readbyte(buff);
            uint len = 0, i = 0;
            // With too few bits left, tp stays 0, which matches no branch, so every field keeps
            // its default.
            if (buff.read_bits_available() >= 4)
            {
                this.tp = buff.read_uint(5);
                // The branches are exclusive; one at most runs for a given tp, and the read order
                // inside it must match the sender.
                if(this.tp == 1)
                {
                    this.max_cnt = buff.read_uint(10);
                    this.endid = buff.read_uint(24);
                    // self holds only a 32-bit tm and is null unless its presence bit is 1.
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.self = new msg_marry_self();
                        this.self.tm = buff.read_uint(32);
                    }
                    if (buff.read_bits_available() >= 7)
                    {
                        // 7-bit count: up to 127 entries, each 32+24+10+4+5+1 = 76 fixed bits plus
                        // the name string.
                        len = buff.read_uint(7);
                        this.seeks = new List<msg_marry_seeks>();
                        for (i = 0; i < len; i++)
                        {
                            msg_marry_seeks vv = new msg_marry_seeks();
                            vv.tm = buff.read_uint(32);
                            vv.cid = buff.read_uint(24);
                            vv.level = buff.read_uint(10);
                            vv.carr = buff.read_uint(4);
                            vv.carrlvl = buff.read_uint(5);
                            vv.ask = buff.read_uint(1);
                            vv.name = buff.read_str();
                            this.seeks.Add(vv);
                        }
                    }
                }
                else if(this.tp == 2)
                {
                    if (buff.read_bits_available() >= 4)
                    {
                        // 4-bit count, so at most 15 requests; each is 24+10+4+5 = 43 bits plus a
                        // name.
                        len = buff.read_uint(4);
                        this.req = new List<msg_marry_req>();
                        for (i = 0; i < len; i++)
                        {
                            msg_marry_req vv = new msg_marry_req();
                            vv.cid = buff.read_uint(24);
                            vv.level = buff.read_uint(10);
                            vv.carr = buff.read_uint(4);
                            vv.carrlvl = buff.read_uint(5);
                            vv.name = buff.read_str();
                            this.req.Add(vv);
                        }
                    }
                }
                else if(this.tp == 3)
                {
                    // tp 3 is a single 32-bit gold value, read with read_int.
                    this.gold = buff.read_int(32);
                }
                else if(this.tp == 4)
                {
                    // res and cid are always present; id and cnt each follow their own presence
                    // bit, so flags 0 then 1 leave id at -9999999 and set cnt.
                    this.res = buff.read_int(16);
                    this.cid = buff.read_uint(24);
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.id = (int)buff.read_uint(16);
                    }
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.cnt = (int)buff.read_uint(10);
                    }
                }
                else if(this.tp == 5)
                {
                    // tp 5 reads cid and then five independently flagged blocks in fixed order:
                    // mate_cid, agree, tarnm, marryeqp, marry; a 0 flag skips only its own block.
                    this.cid = buff.read_uint(24);
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.mate_cid = (int)buff.read_uint(24);
                    }
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.agree = new Cross.Variant();
                        this.agree = buff.read_bool();
                    }
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.tarnm = buff.read_str();
                    }
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        // A 1-bit count allows 0 or 1 equipment entry, each a 16-bit tpid.
                        len = buff.read_uint(1);
                        this.marryeqp = new List<msg_marry_marryeqp>();
                        for (i = 0; i < len; i++)
                        {
                            msg_marry_marryeqp vv = new msg_marry_marryeqp();
                            vv.tpid = buff.read_uint(16);
                            this.marryeqp.Add(vv);
                        }
                    }
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        // marry block: 16-bit id, iswife flag, then the name string.
                        this.marry = new msg_marry_marry();
                        this.marry.id = buff.read_uint(16);
                        this.marry.iswife = buff.read_bool();
                        this.marry.name = buff.read_str();
                    }
                }
                else if(this.tp == 6)
                {
                    // tp 6: lvl and matelvl are optional 8-bit values, and the mandatory 24-bit pt
                    // sits between them and the optional sw values.
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.lvl = buff.read_int(8);
                    }
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.matelvl = buff.read_int(8);
                    }
                    this.pt = (int)buff.read_uint(24);
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.swlvl = (int)buff.read_uint(10);
                    }
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.mateswlvl = (int)buff.read_uint(10);
                    }
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.swpt = (int)buff.read_uint(24);
                    }
                    // The dialogue log has no presence bit, only a 4-bit count (max 15); each
                    // entry is 4+32+22+22+1 = 81 bits.
                    if (buff.read_bits_available() >= 4)
                    {
                        len = buff.read_uint(4);
                        this.dlglog = new List<msg_marry_dlglog>();
                        for (i = 0; i < len; i++)
                        {
                            msg_marry_dlglog vv = new msg_marry_dlglog();
                            vv.dlgid = buff.read_uint(4);
                            vv.tm = buff.read_uint(32);
                            vv.addpt = buff.read_uint(22);
                            vv.addmatept = buff.read_uint(22);
                            vv.wifedo = buff.read_bool();
                            this.dlglog.Add(vv);
                        }
                    }
                    // dlg_cnts needs both its presence bit and 8 count bits; each entry is 4+10 =
                    // 14 bits.
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        if (buff.read_bits_available() >= 8)
                        {
                            len = buff.read_uint(8);
                            this.dlg_cnts = new List<msg_marry_dlg_cnts>();
                            for (i = 0; i < len; i++)
                            {
                                msg_marry_dlg_cnts vv = new msg_marry_dlg_cnts();
                                vv.dlgid = buff.read_uint(4);
                                vv.cnt = buff.read_uint(10);
                                this.dlg_cnts.Add(vv);
                            }
                        }
                    }
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        // mate block: iswife flag, then a 24-bit cid.
                        this.mate = new msg_marry_mate();
                        this.mate.iswife = buff.read_bool();
                        this.mate.cid = buff.read_uint(24);
                    }
                    // Unlike tp 5, this marryeqp block also checks that the 1-bit count is
                    // available after the flag.
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        if (buff.read_bits_available() >= 1)
                        {
                            len = buff.read_uint(1);
                            this.marryeqp = new List<msg_marry_marryeqp>();
                            for (i = 0; i < len; i++)
                            {
                                msg_marry_marryeqp vv = new msg_marry_marryeqp();
                                vv.tpid = buff.read_uint(16);
                                this.marryeqp.Add(vv);
                            }
                        }
                    }
                }
                else if(this.tp == 8)
                {
                    // tp 8: request flag, 24-bit cid and name, then an optional force bit.
                    this._req = buff.read_bool();
                    this.cid = buff.read_uint(24);
                    this.name = buff.read_str();
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.force = buff.read_bool();
                    }
                }
                else if(this.tp == 9)
                {
                    // tp 9 reads agree before cid, the opposite order to tp 5, where cid comes
                    // first and agree is flagged.
                    this.agree = buff.read_bool();
                    this.cid = buff.read_uint(24);
                }
                else if(this.tp == 10)
                {
                    // tp 10: 8-bit lvl, 24-bit pt, then isself.
                    this.lvl = buff.read_int(8);
                    this.pt = (int)buff.read_uint(24);
                    this.isself = buff.read_bool();
                }
                else if(this.tp == 11)
                {
                    // tp 11 carries only the marryeqp list, with no presence bit before the count.
                    if (buff.read_bits_available() >= 1)
                    {
                        len = buff.read_uint(1);
                        this.marryeqp = new List<msg_marry_marryeqp>();
                        for (i = 0; i < len; i++)
                        {
                            msg_marry_marryeqp vv = new msg_marry_marryeqp();
                            vv.tpid = buff.read_uint(16);
                            this.marryeqp.Add(vv);
                        }
                    }
                }
                else if(this.tp == 13)
                {
                    // tp 13 carries the three sw values unconditionally, with the same widths as
                    // their flagged forms in tp 6.
                    this.swlvl = (int)buff.read_uint(10);
                    this.mateswlvl = (int)buff.read_uint(10);
                    this.swpt = (int)buff.read_uint(24);
                }
                else if(this.tp == 14)
                {
                    // 2-bit count, so at most 3 levels; each is 12+8+14+32 = 66 bits.
                    if (buff.read_bits_available() >= 2)
                    {
                        this.marry_levels = new List<msg_marry_marry_levels>();
                        len = buff.read_uint(2);
                        for (i = 0; i < len; i++)
                        {
                            msg_marry_marry_levels vv = new msg_marry_marry_levels();
                            vv.ltpid = buff.read_uint(12);
                            vv.diff_lvl = buff.read_uint(8);
                            vv.llid = buff.read_uint(14);
                            vv.createtm = buff.read_uint(32);
                            this.marry_levels.Add(vv);
                        }
                    }
                }
                else if(this.tp == 15)
                {
                    // tp 15 and tp 18 each carry one 22-bit amount, into addpt and addswpt
                    // respectively.
                    this.addpt = buff.read_uint(22);
                }
                else if(this.tp == 16)
                {
                    // tp 16: addswpt and tpid, then a 12-bit cnt and isself, with name only when
                    // its flag is set.
                    this.addswpt = buff.read_uint(22);
                    this.tpid = buff.read_uint(16);
                    this.cnt = (int)buff.read_uint(12);
                    this.isself = buff.read_bool();
                    if (buff.read_bits_available() > 1 && buff.read_bool())
                    {
                        this.name = buff.read_str();
                    }
                }
                else if(this.tp == 17)
                {
                    // tp 17 reuses lvl and pt with wider reads than tp 10: 10 and 32 bits.
                    this.lvl = (int)buff.read_uint(10);
                    this.pt = (int)buff.read_uint(32);
                    this.isself = buff.read_bool();
                }
                else if(this.tp == 18)
                {
                    // Same field and width as the first read of tp 16, without the rest.
                    this.addswpt = buff.read_uint(22);
                }
                else if(this.tp == 19)
                {
                    // tp 19: own index and value, claim flag, two 32-bit times, then up to 255
                    // ranking entries behind an 8-bit count.
                    this.self_idx = buff.read_uint(8);
                    this.rnkv = buff.read_uint(32);
                    this.hasgot = buff.read_bool();
                    this.endtm = buff.read_uint(32);
                    this.starttm = buff.read_uint(32);
                    if (buff.read_bits_available() >= 8)
                    {
                        len = buff.read_uint(8);
                        this.marry_rnks = new List<msg_marry_rnks>();
                        for (i = 0; i < len; i++)
                        {
                            msg_marry_rnks vv = new msg_marry_rnks();
                            vv.cid = buff.read_uint(24);
                            // Entry rnkv is 24 bits, narrower than the 32-bit rnkv read above.
                            vv.rnkv = buff.read_uint(24);
                            vv.carr = buff.read_uint(4);
                            vv.camp = buff.read_uint(4);
                            vv.sex = buff.read_uint(1);
                            vv.nm = buff.read_str();
                            this.marry_rnks.Add(vv);
                        }
                    }
                }
                else if(this.tp == 21)
                {
                    // Same reads as tp 19, kept as a separate copy, so editing one branch does not
                    // change the other.
                    this.self_idx = buff.read_uint(8);
                    this.rnkv = buff.read_uint(32);
                    this.hasgot = buff.read_bool();
                    this.endtm = buff.read_uint(32);
                    this.starttm = buff.read_uint(32);
                    if (buff.read_bits_available() >= 8)
                    {
                        len = buff.read_uint(8);
                        this.marry_rnks = new List<msg_marry_rnks>();
                        for (i = 0; i < len; i++)
                        {
                            msg_marry_rnks vv = new msg_marry_rnks();
                            vv.cid = buff.read_uint(24);
                            vv.rnkv = buff.read_uint(24);
                            vv.carr = buff.read_uint(4);
                            vv.camp = buff.read_uint(4);
                            vv.sex = buff.read_uint(1);
                            vv.nm = buff.read_str();
                            this.marry_rnks.Add(vv);
                        }
                    }
                }
            }
            return this;
        }
    }
}
