/*
 * Decodes the arena reply (竞技场返回). readbyte reads a 12-bit arenaid and an optional chlvl_ftm, then
 * a 3-bit sub-type tp, then the ARENA block that matches tp. The blocks are separate if
 * statements, but tp holds one value, so at most one runs. Integer fields start at -9999999, so an
 * unsent value can be told apart from zero.
 */
using Cross;

using System.Collections.Generic;

namespace NetSocket.Request {
    /// <summary>
    /// 竞技场返回
    /// </summary>
    [MessagePortal(50235)]
    public class s2c_arena : Protocol_base {
        new public const ushort t_msg_type = 50235;
 public uint arenaid;
 public int chlvl_ftm = -9999999;
 public uint tp;
 public int pt_y = -9999999;
 public int arena_yest_awd = -9999999;
 public int pt = -9999999;
 public int tpt = -9999999;
 public int win = -9999999;
 public int lose = -9999999;
 public int fcnt = -9999999;
 public int tfcnt = -9999999;
 public Variant chpawd;
 public int chkin_aid = -9999999;
 public int tm = -9999999;
 public System.Collections.Generic.List<msg_arena_showinfos> showinfos;
 public uint chphcnt;
 public uint chphidx;
 public uint chptm;
 public System.Collections.Generic.List<msg_arena_chrnd> chprnd;
 public int length;
 public int i;
 public bool iswin;
 public bool bsLvl;

        public s2c_arena() { msg_type_ = 50235; }

        public override byte[] writebyte() {
            base.writebyte();


            return this.ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff) {
            base.readbyte(buff);

    // arenaid and tp are read without checking how many bits remain, unlike most reads here.
    arenaid=buff.read_uint(12);
    if(buff.read_bits_available() >1&&buff.read_bool())
    chlvl_ftm=(int)buff.read_uint(32);
    tp=buff.read_uint(3);
    if(tp==(uint)ARENA.entry)
    {
     if(buff.read_bits_available() >1&&buff.read_bool())
     pt_y=(int)buff.read_uint(16);
     if(buff.read_bits_available() >1&&buff.read_bool())
     arena_yest_awd=(int)buff.read_uint(2);
     pt=(int)buff.read_uint(16);
     tpt=(int)buff.read_uint(16);
     win=(int)buff.read_uint(24);
     lose=(int)buff.read_uint(24);
     fcnt=(int)buff.read_uint(16);
     tfcnt=(int)buff.read_uint(16);
     chpawd=new Variant();
     // The Variant created on the line before is replaced by this assignment of the bool.
     chpawd=buff.read_bool();
     // chkin_aid and tm share one presence flag and are read as a pair.
     if(buff.read_bits_available() >1&&buff.read_bool()){
      chkin_aid=(int)buff.read_uint(12);
      tm=(int)buff.read_uint(10);
     }
    }
    if(tp==(uint)ARENA.chpawdinfo)
    {
     chpawd=new Variant();
     chpawd=buff.read_bool();
    }
    if(tp==(uint)ARENA.chpRes)
    {
     // iswin is always read. The other values each sit behind their own flag and keep their
     // previous values when absent.
     iswin=buff.read_bool();
     if(buff.read_bits_available() >1&&buff.read_bool()){
      pt=(int)buff.read_uint(16);
      tpt=(int)buff.read_uint(16);
     }
     if(buff.read_bits_available() >1&&buff.read_bool())
     win=(int)buff.read_uint(24);
     if(buff.read_bits_available() >1&&buff.read_bool())
     lose=(int)buff.read_uint(24);
     if(buff.read_bits_available() >1&&buff.read_bool()){
      chpawd=new Variant();
      chpawd=buff.read_bool();
     }
     if(buff.read_bits_available() >1&&buff.read_bool()){
      fcnt=(int)buff.read_uint(16);
      tfcnt=(int)buff.read_uint(16);
     }
    }
    // With fewer than 3 bits left, this condition fails and showinfos stays null. The 3-bit count
    // allows at most 7 entries.
    if(tp==(uint)ARENA.chpRank&&buff.read_bits_available() >=3) {
     showinfos=new System.Collections.Generic.List<msg_arena_showinfos>();
     length=(int)buff.read_uint(3);
     // The loop index is the public field i, so after decoding it equals length.
     for(i=0;i<length;i++) {
      msg_arena_showinfos showinfos_lv1=new msg_arena_showinfos();
      showinfos_lv1.cid=buff.read_uint(24);
      showinfos_lv1.level=buff.read_uint(10);
      showinfos_lv1.carr=buff.read_uint(4);
      showinfos_lv1.sex=buff.read_uint(1);
      showinfos_lv1.wpnflvl=buff.read_uint(4);
      showinfos_lv1.eqpflvl=buff.read_uint(4);
      showinfos_lv1.stnlvl=buff.read_uint(3);
      if(buff.read_bits_available() >=5) {
       int i5=(int)buff.read_uint(5);
       showinfos_lv1.eqp=new System.Collections.Generic.List<msg_eqp>();
       for (int i6 = 0; i6 < i5; i6++) {
        msg_eqp eqp_lv2=new msg_eqp();
        eqp_lv2.tpid=buff.read_uint(16);
        eqp_lv2.flvl=buff.read_uint(5);
        eqp_lv2.exatt=buff.read_bool();
        showinfos_lv1.eqp.Add(eqp_lv2);
       }
      }
      showinfos_lv1.name=buff.read_str();
      showinfos.Add(showinfos_lv1);
     }
    }
    if(tp==(uint)ARENA.chphpcnt)
    {
     chphcnt=buff.read_uint(6);
    }
    if(tp==(uint)ARENA.chprnd)
    {
     chphidx=buff.read_uint(6);
     chptm=buff.read_uint(32);
     // length is reused here for up to 63 entries from a 6-bit count, overwriting any earlier
     // count.
     if(buff.read_bits_available() >=6) {
      length=(int)buff.read_uint(6);
      chprnd=new System.Collections.Generic.List<msg_arena_chrnd>();
      for (int i7 = 0; i7 < length; i7++) {
       msg_arena_chrnd chprnd_lv1=new msg_arena_chrnd();
       chprnd_lv1.cid=buff.read_uint(24);
       chprnd_lv1.rnd=buff.read_uint(3);
       chprnd_lv1.sex=buff.read_uint(1);
       chprnd_lv1.carr=buff.read_uint(4);
       chprnd_lv1.name=buff.read_str();
       chprnd.Add(chprnd_lv1);
      }
     }
    }
    if(tp==(uint)ARENA.vwget_ref_so)
    {
     pt=(int)buff.read_uint(16);
    }

            return this;
        }

    }
}
