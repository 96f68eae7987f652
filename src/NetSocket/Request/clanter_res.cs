/*
 * Decodes the clan-war reply (公会战进入返回) from a bit stream into public fields. readbyte lets the
 * base class read its part first, then reads a 4-bit sub-type tp and follows one SLTER branch.
 * Each branch reads a fixed sequence of fixed-width fields. Optional fields sit behind a presence
 * bit, and each list is preceded by a count whose bit width caps its length. readbyte itself
 * clears nothing, so a field that a branch does not read keeps its initializer or its earlier
 * value.
 */
using Cross;

using System.Collections.Generic;

namespace NetSocket.Request {
    /// <summary>
    /// 公会战进入返回
    /// </summary>
    [MessagePortal(50232)]
    public class s2c_clanter_res : Protocol_base {
        /// <summary>
        /// The number 50232 also appears in the MessagePortal attribute and in the constructor's
        /// msg_type_; change all three together.
        /// </summary>
        new public const ushort t_msg_type = 50232;
 public uint tp;
 public uint clteid;
 public uint clanid;
 public uint mapid;
 public uint camp;
 public uint mid;
 public System.Collections.Generic.List<msg_clanter_showinfo> showinfo;
 public uint awdtm;
 public uint dalyawd_tm;
 public msg_cost_awd cost_awd;
 public uint costawd_tm;
 public uint cltwar_wincnt;
 public System.Collections.Generic.List<msg_clanter_show_ply> show_ply_list;
 public System.Collections.Generic.List<msg_clanter_office_awd> office_awd;
 public class need_get_achive_c {
  public uint cid; }
 public System.Collections.Generic.List<need_get_achive_c> need_get_achive;
 public msg_buildhp buildhp;
 public System.Collections.Generic.List<uint> war_reqs;
 /// <summary>
 /// -9999999 marks a value that was not received; only the gardenerMonsterInfo branch overwrites
 /// it.
 /// </summary>
 public int res = -9999999;
 public bool show_panel_flag;
 public bool show_panel;

        public s2c_clanter_res() { msg_type_ = 50232; }

        /// <summary>
        /// Only what base.writebyte puts into ms is emitted; none of this class's fields are
        /// serialized.
        /// </summary>
        public override byte[] writebyte() {
            base.writebyte();


            return this.ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff) {
            base.readbyte(buff);

    // i1 and i3 hold list counts and i2 and i4 the matching loop indices; all branches and lists
    // reuse them.
    uint i1 = 0, i2 = 0, i3 = 0, i4 = 0;
    // If fewer than 4 bits remain, tp stays 0 and no branch runs.
    if (buff.read_bits_available() >=4) {
     tp=buff.read_uint(4);
     if(tp==(uint)SLTER.entry)
     {
      clteid=buff.read_uint(12);
      clanid=buff.read_uint(24);
      // Presence-flag pattern: the flag is read only when at least 2 bits remain. With exactly one
      // bit left, the flag stays unread and camp keeps its default.
      if(buff.read_bits_available() >1&&buff.read_bool())
      camp=buff.read_uint(2);
      if(buff.read_bits_available() >1&&buff.read_bool()){
       showinfo=new System.Collections.Generic.List<msg_clanter_showinfo>();
       // The count is 3 bits, so there are at most 7 entries.
       i1=buff.read_uint(3);
       for(i2=0;i2<i1;i2++) {
        msg_clanter_showinfo showinfo_lv1=new msg_clanter_showinfo();
        showinfo_lv1.cid=buff.read_uint(24);
        showinfo_lv1.level=buff.read_uint(8);
        showinfo_lv1.carr=buff.read_uint(4);
        showinfo_lv1.sex=buff.read_uint(1);
        showinfo_lv1.carrlvl=buff.read_uint(5);
        // The equipment count is 5 bits (0 to 31). If fewer than 5 bits remain, eqp stays null,
        // but the name is still read next.
        if(buff.read_bits_available() >=5) {
         i3 = buff.read_uint(5);
         showinfo_lv1.eqp=new System.Collections.Generic.List<msg_eqp>();
         for(i4=0;i4<i3;i4++) {
          msg_eqp eqp_lv2=new msg_eqp();
          eqp_lv2.tpid=buff.read_uint(16);
          eqp_lv2.flvl=buff.read_uint(5);
          eqp_lv2.exatt=buff.read_bool();
          showinfo_lv1.eqp.Add(eqp_lv2);
         }
        }
        // Every read above must match the sender's field order; moving one shifts all later bits.
        showinfo_lv1.name=buff.read_str();
        showinfo.Add(showinfo_lv1);
       }
      }
      if(buff.read_bits_available() >1&&buff.read_bool())
      awdtm=buff.read_uint(32);
      if(buff.read_bits_available() >1&&buff.read_bool())
      dalyawd_tm=buff.read_uint(32);
      if(buff.read_bits_available() >1&&buff.read_bool()){
       cost_awd=new msg_cost_awd();
       cost_awd.yb=buff.read_uint(32);
       cost_awd.gld=buff.read_uint(32);
      }
      if(buff.read_bits_available() >1&&buff.read_bool())
      costawd_tm=buff.read_uint(32);
      if(buff.read_bits_available() >1&&buff.read_bool())
      cltwar_wincnt=buff.read_uint(8);
      // The flag is consumed before the 8-bit space check. A set flag with fewer than 8 bits left
      // therefore leaves show_ply_list null.
      if(buff.read_bits_available() >1&&buff.read_bool()&&buff.read_bits_available() >=8) {
       i1=buff.read_uint(8);
       show_ply_list=new System.Collections.Generic.List<msg_clanter_show_ply>();
       for(i2=0;i2<i1;i2++) {
        msg_clanter_show_ply show_ply_list_lv1=new msg_clanter_show_ply();
        show_ply_list_lv1.cid=buff.read_uint(24);
        show_ply_list_lv1.clanc=buff.read_uint(3);
        show_ply_list_lv1.clanid=buff.read_uint(24);
        show_ply_list_lv1.name=buff.read_str();
        show_ply_list.Add(show_ply_list_lv1);
       }
      }
      if(buff.read_bits_available() >1&&buff.read_bool()&&buff.read_bits_available() >=9) {
       office_awd=new System.Collections.Generic.List<msg_clanter_office_awd>();
       // The 9-bit count allows up to 511 entries. Each entry's clanc is itself optional, while
       // state is always read as 2 bits.
       i1=buff.read_uint(9);
       for(i2=0;i2<i1;i2++) {
        msg_clanter_office_awd office_awd_lv1=new msg_clanter_office_awd();
        office_awd_lv1.cid=buff.read_uint(24);
        if(buff.read_bits_available() >1&&buff.read_bool())
        office_awd_lv1.clanc=buff.read_uint(3);
        office_awd_lv1.state=buff.read_uint(2);
        office_awd.Add(office_awd_lv1);
       }
      }
      // Each entry carries only a 24-bit cid.
      if(buff.read_bits_available() >1&&buff.read_bool()&&buff.read_bits_available() >=9) {
       need_get_achive=new System.Collections.Generic.List<need_get_achive_c>();
       i1=buff.read_uint(9);
       for(i2=0;i2<i1;i2++) {
        need_get_achive_c need_get_achive_lv1=new need_get_achive_c();
        need_get_achive_lv1.cid=buff.read_uint(24);
        need_get_achive.Add(need_get_achive_lv1);
       }
      }
     }
     else if(tp==(uint)SLTER.awdTime)
     {
      // The three timer branches share one shape: a 12-bit clteid, then one 32-bit value stored in
      // the field that matches the sub-type.
      clteid=buff.read_uint(12);
      awdtm=buff.read_uint(32);
     }
     else if(tp==(uint)SLTER.dalyawdTime)
     {
      clteid=buff.read_uint(12);
      dalyawd_tm=buff.read_uint(32);
     }
     else if(tp==(uint)SLTER.costawdTime)
     {
      clteid=buff.read_uint(12);
      costawd_tm=buff.read_uint(32);
     }
     else if(tp==(uint)SLTER.buildHpMsg)
     {
      buildhp=new msg_buildhp();
      buildhp.clteid=buff.read_uint(12);
      // The outer 3-bit count allows up to 7 maps. Each map's 4-bit count allows up to 15 pairs of
      // a 12-bit mid and a 10-bit hp_per (0 to 1023).
      if(buff.read_bits_available() >=3) {
       i1 = buff.read_uint(3);
       buildhp.mon_hp_pers=new System.Collections.Generic.List<mon_hp_pers_c>();
       for(i2=0;i2<i1;i2++) {
        mon_hp_pers_c mon_hp_pers_lv1=new mon_hp_pers_c();
        mon_hp_pers_lv1.mapid=buff.read_uint(12);
        if(buff.read_bits_available() >=4) {
         mon_hp_pers_lv1.hp_pers=new System.Collections.Generic.List<hp_pers_c>();
         i3 = buff.read_uint(4);
         for(i4=0;i4<i3;i4++) {
          hp_pers_c hp_pers_lv2=new hp_pers_c();
          hp_pers_lv2.mid=buff.read_uint(12);
          hp_pers_lv2.hp_per=buff.read_uint(10);
          mon_hp_pers_lv1.hp_pers.Add(hp_pers_lv2);
         }
        }
        buildhp.mon_hp_pers.Add(mon_hp_pers_lv1);
       }
      }
     }
     else if(tp==(uint)SLTER.gardenerMonsterInfo)
     {
      // res is read first as a signed 16-bit value, the only signed read in this message.
      res=buff.read_int(16);
      clteid=buff.read_uint(12);
      mapid=buff.read_uint(12);
      mid=buff.read_uint(16);
     }
     else if(tp==(uint)SLTER.getWarReqChunk)
     {
      clteid=buff.read_uint(12);
      if(buff.read_bits_available() >=8) {
       war_reqs=new System.Collections.Generic.List<uint>();
       // An 8-bit count (up to 255) of bare 24-bit ids.
       i1=buff.read_uint(8);
       for(i2=0;i2<i1;i2++)
       war_reqs.Add(buff.read_uint(24));
      }
     }
     else if(tp==(uint)SLTER.getGHsBase)
     {
      clteid=buff.read_uint(12);
      clanid=buff.read_uint(24);
     }
     else if(tp==(uint)SLTER.panel)
     {
      clteid=buff.read_uint(12);
      // A set first bit means show_panel follows. A clear bit sets show_panel_flag false and
      // leaves show_panel untouched.
      if(buff.read_bits_available()>0){
       if(buff.read_bool()){
        show_panel_flag=true;
        show_panel=buff.read_bool();
       }
       else{
        show_panel_flag=false;
       }
      }
      // Unlike the entry branch, this office_awd list has no presence flag; it is read whenever 9
      // bits remain.
      if(buff.read_bits_available() >=9) {
       office_awd=new System.Collections.Generic.List<msg_clanter_office_awd>();
       i1=buff.read_uint(9);
       for(i2=0;i2<i1;i2++) {
        msg_clanter_office_awd office_awd_lv1=new msg_clanter_office_awd();
        office_awd_lv1.cid=buff.read_uint(24);
        if(buff.read_bits_available() >1&&buff.read_bool())
        office_awd_lv1.clanc=buff.read_uint(3);
        office_awd_lv1.state=buff.read_uint(2);
        office_awd.Add(office_awd_lv1);
       }
      }
     }
    }

            // Returns this instance itself, now filled in.
            return this;
        }

    }
}
