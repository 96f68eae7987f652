/*
 * Decodes a server reply whose 4-bit tp selects one of three payload shapes: a list of
 * lotpt_lvl/lotpt pairs, a single such pair stored in the top-level fields, or a rout object
 * holding a level and a list of itmsC entries. readbyte reads tp first and then only the branch it
 * names, so the fields of the other shapes keep their defaults. Each branch must match the sender
 * bit for bit.
 */
using System.Collections.Generic;
namespace NetSocket.Request
{
    [MessagePortal(50164)]
    public class s2c_lotpt_res : Protocol_base
    {
        public new const ushort t_msg_type = 50164;
        public class lotptsC
        {
            public uint lotpt_lvl/*4*/;
            public uint lotpt/*12*/;
        }
        public class routC
        {
            public uint lvl/*4*/;
            public List<itmsC> itms/*6*/;


        }
        //数据类型，1:array,2:point,3:mix
        public uint tp/*4*/;
        public List<lotptsC> lotpts;
        public uint lotpt_lvl/*4*/;
        public uint lotpt/*12*/;
        public routC rout;


        public s2c_lotpt_res()
            : base()
        {
            msg_type_ = 50164;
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
            // With fewer than 4 bits left, tp stays 0 and none of the branches run.
            if (buff.read_bits_available() >= 4)
            {
                this.tp = buff.read_uint(4);
                // A 4-bit count caps the array at 15 pairs; each pair is 4+12 = 16 bits, so 2
                // pairs take 32 bits.
                if (this.tp == 1 && buff.read_bits_available() >= 4)
                {
                    this.lotpts = new List<lotptsC>();
                    len = buff.read_uint(4);
                    for (i = 0; i < len; i++)
                    {
                        lotptsC vv = new lotptsC();
                        vv.lotpt_lvl = buff.read_uint(4);
                        vv.lotpt = buff.read_uint(12);
                        this.lotpts.Add(vv);
                    }
                }
                if (this.tp == 2)
                {
                    // The single pair has no presence bit or count; both values are read straight
                    // after tp.
                    this.lotpt_lvl = buff.read_uint(4);
                    this.lotpt = buff.read_uint(12);
                }
                if (this.tp == 3)
                {
                    this.rout = new routC();
                    this.rout.lvl = buff.read_uint(4);
                    if (buff.read_bits_available() >= 6)
                    {
                        this.rout.itms = new List<itmsC>();
                        // 6-bit count, so at most 63 items, each 6+16+10 = 32 bits.
                        len = buff.read_uint(6);
                        for (i = 0; i < len; i++)
                        {
                            itmsC vv = new itmsC();
                            vv.tp = buff.read_uint(6);
                            vv.tpid = buff.read_uint(16);
                            vv.cnt = buff.read_uint(10);
                            this.rout.itms.Add(vv);
                        }
                    }
                }
            }
            return this;
        }
    }
}
