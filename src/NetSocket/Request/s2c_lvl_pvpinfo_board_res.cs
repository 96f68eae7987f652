/*
 * Decodes the level PVP leaderboard (关卡pvp排行榜信息). A 3-bit tp selects one LPB layout. pt and max_sl
 * both fill infos, but pt sets kp and dc in each entry, while max_sl sets a 14-bit pt instead.
 */
using Cross;

using System.Collections.Generic;

namespace NetSocket.Request {
    /// <summary>
    /// 关卡pvp排行榜信息
    /// </summary>
    [MessagePortal(50237)]
    public class s2c_lvl_pvpinfo_board_res : Protocol_base {
        new public const ushort t_msg_type = 50237;
 public uint tp;
 public System.Collections.Generic.List<msg_pvipinfo_board> infos;
 public uint max_clanid;
 public uint max_clanpt;
 public uint self_clanpt;
 public uint mapid;
 public uint cntleft;

        public s2c_lvl_pvpinfo_board_res() { msg_type_ = 50237; }

        public override byte[] writebyte() {
            base.writebyte();


            return this.ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff) {
            base.readbyte(buff);

    uint i1 = 0, i2 = 0;
    if (buff.read_bits_available() >=3) {
     tp=buff.read_uint(3);
     if(tp==(uint)LPB.pt)
     {
      // The 6-bit count allows up to 63 entries; with fewer than 6 bits left, infos stays null.
      if(buff.read_bits_available() >=6) {
       i1=buff.read_uint(6);
       infos=new System.Collections.Generic.List<msg_pvipinfo_board>();
       for(i2=0;i2<i1;i2++) {
        msg_pvipinfo_board infos_lv1=new msg_pvipinfo_board();
        infos_lv1.cid=buff.read_uint(24);
        infos_lv1.sideid=buff.read_uint(4);
        infos_lv1.kp=buff.read_uint(11);
        infos_lv1.dc=buff.read_uint(11);
        infos.Add(infos_lv1);
       }
      }
     }
     else if(tp==(uint)LPB.clan)
     {
      // Three unflagged 24-bit values, each 0 to 16777215.
      max_clanid=buff.read_uint(24);
      max_clanpt=buff.read_uint(24);
      self_clanpt=buff.read_uint(24);
     }
     else if(tp==(uint)LPB.cntleft)
     {
      mapid=buff.read_uint(12);
      cntleft=buff.read_uint(8);
     }
     else if(tp==(uint)LPB.max_sl&&buff.read_bits_available() >=6) {
      i1=buff.read_uint(6);
      infos=new System.Collections.Generic.List<msg_pvipinfo_board>();
      for(i2=0;i2<i1;i2++) {
       msg_pvipinfo_board infos_lv1=new msg_pvipinfo_board();
       infos_lv1.cid=buff.read_uint(24);
       infos_lv1.sideid=buff.read_uint(4);
       infos_lv1.pt=buff.read_uint(14);
       infos.Add(infos_lv1);
      }
     }
    }

            return this;
        }

    }
}
