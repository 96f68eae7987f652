/*
 * Decodes the dungeon-clear reply (通关副本返回) and its related sub-messages. A 5-bit tp, read only
 * when 5 bits remain, selects one LT branch in an else-if chain. Each branch reads a fixed
 * sequence of fields into shared members, and several branches reuse ltpid, succ and the cost
 * fields. Ints default to -9999999 as "not sent", and readbyte clears nothing between calls.
 */
using Cross;

using System.Collections.Generic;

namespace NetSocket.Request {
    /// <summary>
    /// 通关副本返回
    /// </summary>
    [MessagePortal(50233)]
    public class s2c_lvl_res : Protocol_base {
        new public const ushort t_msg_type = 50233;
 public uint tp;
 public uint gold;
 public uint bndyb;
 public uint exp;
 public int ltpid = -9999999;
 public uint diff_lvl;
 public int cost_yb = -9999999;
 public int cost_gold = -9999999;
 public int cost_hexp = -9999999;
 public uint skexp;
 public uint awdtp;
 public System.Collections.Generic.List<msg_itm> itm;
 public System.Collections.Generic.List<msg_eqp> eqp;
 public uint fintp;
 public uint begin_idx;
 public uint total_cnt;
 public System.Collections.Generic.List<msg_lvl_res_info> infos;
 public msg_lvl_res_info ffin;
 public msg_lvl_res_bfin bfin;
 public uint fintm;
 public uint idx;
 public uint redtm;
 public int id = -9999999;
 public int sid = -9999999;
 public uint maxcnt;
 public msg_lvlwipe lvlwipe;
 public uint add_cost_yb;
 public uint add_cost_gold;
 public int cost_bndyb = -9999999;
 public bool succ;
 public uint mapid;
 public uint enter_lvl_day_awd;
 public uint cntleft;
 public uint buy_cnt;
 public System.Collections.Generic.List<msg_buy_state> buy_state;

        public s2c_lvl_res() { msg_type_ = 50233; }

        public override byte[] writebyte() {
            base.writebyte();


            return this.ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff) {
            base.readbyte(buff);

    // Here i2 holds each list count and i1 the loop index, the reverse of the clan-war reader's
    // naming.
    uint i1 = 0, i2 = 0;
    if (buff.read_bits_available() >=5) {
     tp=buff.read_uint(5);
     if(tp==(uint)LT.self)
     {
      gold=buff.read_uint(32);
      bndyb=buff.read_uint(16);
      exp=buff.read_uint(32);
      ltpid=(int)buff.read_uint(12);
      diff_lvl=buff.read_uint(8);
      // skexp is optional; the awdtp bit after it is always present.
      if(buff.read_bits_available() >1&&buff.read_bool())
      skexp=buff.read_uint(24);
      awdtp=buff.read_uint(1);
      // Both reward lists use 10-bit counts (up to 1023 entries). Each list is skipped, and stays
      // null, when fewer than 10 bits remain.
      if(buff.read_bits_available() >=10) {
       i2=buff.read_uint(10);
       itm=new System.Collections.Generic.List<msg_itm>();
       for(i1=0;i1<i2;i1++) {
        msg_itm itm_lv1=new msg_itm();
        itm_lv1.id=buff.read_uint(16);
        itm_lv1.cnt=buff.read_uint(12);
        itm.Add(itm_lv1);
       }
      }
      if(buff.read_bits_available() >=10) {
       i2=buff.read_uint(10);
       eqp=new System.Collections.Generic.List<msg_eqp>();
       for(i1=0;i1<i2;i1++) {
        msg_eqp eqp_lv1=new msg_eqp();
        // Equipment here fills id, not tpid as the other equipment readers do.
        eqp_lv1.id=buff.read_uint(16);
        eqp_lv1.flvl=buff.read_uint(5);
        eqp.Add(eqp_lv1);
       }
      }
     }
     else if(tp==(uint)LT.history)
     {
      // fintp is one bit, begin_idx and total_cnt are 10 bits each (0 to 1023), and the 8-bit
      // count that follows allows up to 255 entries.
      fintp=buff.read_uint(1);
      begin_idx=buff.read_uint(10);
      total_cnt=buff.read_uint(10);
      if(buff.read_bits_available() >=8) {
       infos=new System.Collections.Generic.List<msg_lvl_res_info>();
       i2=buff.read_uint(8);
       for(i1=0;i1<i2;i1++) {
        msg_lvl_res_info infos_lv1=new msg_lvl_res_info();
        infos_lv1.ltpid=buff.read_uint(12);
        infos_lv1.tm=buff.read_uint(16);
        infos_lv1.cid=buff.read_uint(24);
        infos_lv1.sex=buff.read_uint(1);
        infos_lv1.carr=buff.read_uint(4);
        infos_lv1.name=buff.read_str();
        infos.Add(infos_lv1);
       }
      }
     }
     else if(tp==(uint)LT.end)
     {
      ltpid=(int)buff.read_uint(12);
      // ffin and bfin each sit behind their own flag. ffin.ltpid is never read; only the
      // message-level ltpid above is.
      if(buff.read_bits_available() >1&&buff.read_bool()){
       ffin=new msg_lvl_res_info();
       ffin.tm=buff.read_uint(16);
       ffin.cid=buff.read_uint(24);
       ffin.sex=buff.read_uint(1);
       ffin.carr=buff.read_uint(4);
       ffin.name=buff.read_str();
      }
      if(buff.read_bits_available() >1&&buff.read_bool()){
       bfin=new msg_lvl_res_bfin();
       bfin.tm=buff.read_uint(16);
       bfin.cid=buff.read_uint(24);
       bfin.sex=buff.read_uint(1);
       bfin.carr=buff.read_uint(4);
       // This inner flag gates both the equipment list and the four level fields. When it is
       // clear, decoding goes straight to bfin.name, which is always read.
       if(buff.read_bits_available() >1&&buff.read_bool()){
        // With the flag set but fewer than 5 bits left, eqp stays null, yet level and the fields
        // after it are still read.
        if(buff.read_bits_available() >=5) {
         i2=buff.read_uint(5);
         bfin.eqp=new System.Collections.Generic.List<msg_remote_eqp>();
         for(i1=0;i1<i2;i1++) {
          msg_remote_eqp eqp_lv1=new msg_remote_eqp();
          eqp_lv1.tpid=buff.read_uint(16);
          eqp_lv1.flvl=buff.read_uint(5);
          eqp_lv1.exatt_show=buff.read_bool();
          bfin.eqp.Add(eqp_lv1);
         }
        }
        bfin.level=buff.read_uint(10);
        bfin.wpnflvl=buff.read_uint(4);
        bfin.eqpflvl=buff.read_uint(4);
        bfin.stnlvl=buff.read_uint(3);
       }
       bfin.name=buff.read_str();
      }
     }
     else if(tp==(uint)LT.beatfintm)
     {
      fintm=buff.read_uint(32);
      ltpid=(int)buff.read_uint(12);
      diff_lvl=buff.read_uint(8);
     }
     else if(tp==(uint)LT.incIdx)
     {
      // idx is 6 bits (0 to 63); redtm follows only when flagged.
      idx=buff.read_uint(6);
      if(buff.read_bits_available() >1&&buff.read_bool())
      redtm=buff.read_uint(32);
     }
     else if(tp==(uint)LT.maxcnt)
     {
      maxcnt=buff.read_uint(6);
     }
     else if(tp==(uint)LT.wipe)
     {
      lvlwipe=new msg_lvlwipe();
      // maxcnt is read even when the list after it is skipped for lack of space; the list holds up
      // to 63 entries.
      lvlwipe.maxcnt=buff.read_uint(6);
      if(buff.read_bits_available() >=6) {
       i2=buff.read_uint(6);
       lvlwipe.lvls=new System.Collections.Generic.List<msg_lvlwipe_lvls>();
       for(i1=0;i1<i2;i1++) {
        msg_lvlwipe_lvls lvls_lv1=new msg_lvlwipe_lvls();
        lvls_lv1.fintm=buff.read_uint(32);
        lvls_lv1.ltpid=buff.read_uint(12);
        lvls_lv1.diff_lvl=buff.read_uint(8);
        lvlwipe.lvls.Add(lvls_lv1);
       }
      }
     }
     else if(tp==(uint)LT.wipeaddyb)
     {
      if(buff.read_bits_available() >1&&buff.read_bool())
      add_cost_yb=buff.read_uint(16);
      // add_cost_gold is 20 bits (up to 1048575), while add_cost_yb is 16 bits.
      if(buff.read_bits_available() >1&&buff.read_bool())
      add_cost_gold=buff.read_uint(20);
     }
     else if(tp==(uint)LT.buylvlPlayCntmsg)
     {
      // succ is always read. Each cost stays -9999999 when its flag is clear, so an absent cost is
      // distinguishable from a zero cost.
      succ=buff.read_bool();
      if(buff.read_bits_available() >1&&buff.read_bool())
      cost_yb=(int)buff.read_uint(24);
      if(buff.read_bits_available() >1&&buff.read_bool())
      cost_gold=(int)buff.read_uint(24);
      if(buff.read_bits_available() >1&&buff.read_bool())
      cost_hexp=(int)buff.read_uint(24);
     }
     else if(tp==(uint)LT.mapAddLvl)
     {
      ltpid=(int)buff.read_uint(12);
      mapid=buff.read_uint(12);
      // enter_lvl_day_awd is 2 bits, 0 to 3.
      enter_lvl_day_awd=buff.read_uint(2);
     }
     else if(tp==(uint)LT.resetPlayCnt)
     {
      ltpid=(int)buff.read_uint(12);
      cntleft=buff.read_uint(6);
      buy_cnt=buff.read_uint(6);
     }
     else if(tp==(uint)LT.sendBuyStatus)
     {
      ltpid=(int)buff.read_uint(12);
      // Nested lists: up to 63 groups, each with a 5-bit id and up to 63 pairs of 12-bit id and
      // cnt. An inner list is left null when fewer than 6 bits remain.
      if(buff.read_bits_available() >=6) {
       buy_state=new System.Collections.Generic.List<msg_buy_state>();
       i2=buff.read_uint(6);
       for(i1=0;i1<i2;i1++) {
        msg_buy_state buy_state_lv1=new msg_buy_state();
        buy_state_lv1.id=buff.read_uint(5);
        if(buff.read_bits_available() >=6) {
         buy_state_lv1.state=new System.Collections.Generic.List<msg_buy_state_arr>();
         uint i6=buff.read_uint(6);
         uint i7=0;
         for(i7=0;i7<i6;i7++) {
          msg_buy_state_arr state_lv2=new msg_buy_state_arr();
          state_lv2.id=buff.read_uint(12);
          state_lv2.cnt=buff.read_uint(12);
          buy_state_lv1.state.Add(state_lv2);
         }
        }
        buy_state.Add(buy_state_lv1);
       }
      }
     }
     else if(tp==(uint)LT.respCostYbResetLvl)
     {
      // Same shape as buylvlPlayCntmsg, plus cost_bndyb, ltpid, id and sid, each optional and read
      // in this order.
      succ=buff.read_bool();
      if(buff.read_bits_available() >1&&buff.read_bool())
      cost_yb=(int)buff.read_uint(24);
      if(buff.read_bits_available() >1&&buff.read_bool())
      cost_bndyb=(int)buff.read_uint(24);
      if(buff.read_bits_available() >1&&buff.read_bool())
      cost_gold=(int)buff.read_uint(24);
      if(buff.read_bits_available() >1&&buff.read_bool())
      ltpid=(int)buff.read_uint(12);
      if(buff.read_bits_available() >1&&buff.read_bool())
      id=(int)buff.read_uint(5);
      if(buff.read_bits_available() >1&&buff.read_bool())
      sid=(int)buff.read_uint(5);
     }
    }

            return this;
        }

    }
}
