#define CLIENT
#if CLIENT 

using Cross;






namespace NetSocket.Request {
    public class check_lvl : Protocol_base {
 public int llid;
 public uint ltpid;
 public int diff_lvl;
 public uint lmtp;
 public int cost_tp;
 public int goto_map = -9999999;
 public Variant bslvl;
 public int arenaid;
 public uint tm;
 public Variant acancel;
 public Variant match;
 public bool is_first;
 public m_ply m_ply;
 public level_data level_data;
 public uint creator_cid;
 public Variant buy_enter_lvl;

        public check_lvl() {
        }
    }

}


#endif
