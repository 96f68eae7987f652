/*
 * Defines the payload shapes for socket messages. Each class holds only public fields and has no
 * methods, so parsing, filling and reading happen in callers. Related messages share fields by
 * inheritance: msg_moving adds start_tm to msg_move_to, and the forge results chain from failed to
 * succ to batch. Fields that may be absent have marker defaults: several signed fields start at
 * -9999999, the same value as constants_define.INT_MIN, a few unsigned fields start at
 * uint.MaxValue, and others start at -1. Reference fields without an initializer stay null until
 * assigned, so a list may be null rather than empty.
 */
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
	/// <summary>
	/// This type lives in NetSocket.Request, and a second class with the same name and values sits
	/// in the global namespace further down. Inside NetSocket.Request the simple name resolves to
	/// this one, and outside it, without a using for that namespace, it resolves to the global one.
	/// </summary>
	public class constants_define
	{
		public const uint UINT_MIN = 0u;
		/// <summary>
		/// This is not int.MinValue. The -9999999 defaults in the classes below repeat the literal
		/// instead of referencing this constant, so changing the value here leaves those defaults
		/// as they are.
		/// </summary>
		public const int INT_MIN = -9999999;
	}
}
/// <summary>
/// msg_telep, msg_jump and msg_fly carry identical fields but are unrelated types. An instance of
/// one can't be used where another is expected, so shared handling has to copy tm, to_x and to_y
/// field by field.
/// </summary>
public class msg_telep
{
	public uint tm;
	public uint to_x;
	public uint to_y;
}
public class msg_jump
{
	public uint tm;
	public uint to_x;
	public uint to_y;
}
public class msg_fly
{
	public uint tm;
	public uint to_x;
	public uint to_y;
}
public class msg_camp_plcnts
{
	public uint camp;
	public uint plcnt;
}
public class rmis_fin
{
	public uint rid;
	public uint fcnt;
}
public class msg_mount_quals
{
	public uint lvl;
	public uint qual;
}
public class msg_lvlprize
{
	public uint ltpid;
	public uint diff_lvl;
}
public class msg_curpet
{
	public uint petid;
	public uint tpid;
	public uint qual;
	public uint lvl;
	public uint attper;
	public uint exp;
	public uint actp;
	public string name;
}
public class msg_lvl_res_info
{
	public uint ltpid;
	public uint tm;
	public uint cid;
	public uint sex;
	public uint carr;
	public string name;
}
/// <summary>
/// Inherits every field of msg_lvl_res_info and adds level and equipment data. The eqp list is null
/// until assigned, so readers must check it before iterating.
/// </summary>
public class msg_lvl_res_bfin : msg_lvl_res_info
{
	public uint level;
	public uint wpnflvl;
	public uint eqpflvl;
	public uint stnlvl;
	public List<msg_remote_eqp> eqp;
}
/// <summary>
/// Extends msg_lvls, declared further down the file, with fintm. Declaration order within a file
/// does not matter in C#.
/// </summary>
public class msg_lvlwipe_lvls : msg_lvls
{
	public uint fintm;
}
public class msg_lvlwipe
{
	public uint maxcnt;
	public List<msg_lvlwipe_lvls> lvls;
}
public class misacept
{
	public uint misid;
	public uint cntleft;
	public List<km> km;
	public List<colm> colm;
	public uint cnt;
	public uint monid;
	public uint colmid;
	
	/// <summary>
	/// These five fields start at uint.MaxValue (4294967295) instead of the zero default that cnt,
	/// monid and colmid get. An unassigned value therefore stays distinct from an assigned zero,
	/// unless MaxValue itself is assigned.
	/// </summary>
	public uint kp = 4294967295u;
	public uint pzkp = 4294967295u;
	public uint pzckp = 4294967295u;
	public uint fintm = 4294967295u;
	public uint mis_skil = 4294967295u;
}
public class msg_itmcds
{
	public uint cdtp;
	public uint cdtm;
	public uint id;
}
public class msg_skcds
{
	public uint cdtp;
	public uint cdtm;
	public uint id;
}
public class msg_dmktitm_buy_hexp
{
	public uint cnt;
	public uint item_id;
}
public class msg_dmktitm_buy
{
	public uint cnt;
	public uint item_id;
}
public class msg_dmktitm_buy_lottery
{
	public uint cnt;
	public uint item_id;
}
public class msg_bstates
{
	public uint id;
	public uint par;
	public uint end_tm;
	public bool bless;
}
public class msg_olawd
{
	public uint aid;
	public uint gid;
	public uint tmleft;
}
public class msg_merge_rate
{
	public uint id;
	public uint succ_subrate;
	public uint fail_addrate;
}
public class msg_clanskill
{
	public uint skid;
	public uint sklvl;
}
public class msg_clanstat
{
	public uint id;
	public uint lvl;
	public uint end_tm;
}
public class msg_move_to
{
	public uint to_x;
	public uint to_y;
}
/// <summary>
/// Carries to_x and to_y from msg_move_to plus start_tm, so a msg_moving can be passed wherever a
/// msg_move_to is accepted.
/// </summary>
public class msg_moving : msg_move_to
{
	public uint start_tm;
}
public class msg_atking
{
	public uint tar_iid;
}
public class msg_edu_wing
{
	public uint id;
	public uint line;
	public uint line_lvl;
	public bool is_active;
}
public class msg_showinfo
{
	public uint cid;
	public uint level;
	public uint carr;
	public uint sex;
	public uint camp;
	public uint carrlvl;
	public List<uint> eqp;
	/// <summary>
	/// The three edu references are null on a new instance, while name starts as an empty string.
	/// Code that reads edu_equip.line without a null check throws on an unfilled message.
	/// </summary>
	public msg_edu_equip edu_equip;
	public msg_edu_weapon edu_weapon;
	public msg_edu_wing edu_wing;
	public string name = string.Empty;
}
public class msg_states
{
	public List<msg_state_par> state_par;
}
public class msg_state_par
{
	public uint id;
	public bool bless;
	public Variant desc;
	public uint rmvid;
	/// <summary>
	/// These three are signed and default to -9999999, unlike the uint end_tm in msg_bstates.
	/// Copying from one to the other needs an explicit cast.
	/// </summary>
	public int par = -9999999;
	public int start_tm = -9999999;
	public int end_tm = -9999999;
}
public class msg_edu_pet
{
	public uint id;
	public uint line;
	public uint line_lvl;
	public bool is_active;
}
public class msg_edu_baobao
{
	public uint id;
	public uint line;
	public uint line_lvl;
	public bool is_active;
}
public class msg_edu_weapon
{
	public uint id;
	public uint line;
	public uint line_lvl;
	public bool is_active;
}
public class msg_edu_equip
{
	public uint id;
	public uint line;
	public uint line_lvl;
	public bool is_active;
}
public class msg_edu_monster
{
	public uint id;
	public uint line;
	public uint line_lvl;
	public bool is_active;
}
public class msg_mount
{
	public uint lvl;
	public uint qual;
	public uint exp;
	public bool ride;
}
public class msg_pvipinfo
{
	public string pf;
	public uint pvip;
	public uint ypvip;
	public uint platvip;
	public uint platyvip;
}
public class msg_pet_breeder_awd
{
	public uint level;
	public uint awd;
}
/// <summary>
/// Adds no members, so an instance carries exactly the fields of EquipInfo under a separate type
/// name.
/// </summary>
public class msg_remote_eqp : EquipInfo
{
}
public class msg_marrytp
{
	public uint marrytp;
	public uint diff_lvl;
}
public class msg_remote_curpet
{
	public string name;
	public uint tpid;
	public uint qual;
	public uint lvl;
	public uint attper;
}
public class baseSkillInfo
{
	public uint skid;
	public uint sklvl;
}
/// <summary>
/// Extends baseSkillInfo, so skid and sklvl come from the base. cd starts at -1 rather than 0, and
/// the four string fields start empty rather than null.
/// </summary>
public class skillsInfo : baseSkillInfo
{
	public int idx;
	public uint spt;
	public uint bkid;
	public uint bk_lvl;
	public uint edu_id;
	public bool islearn;
	public uint carr_lvl;
	public string mark = string.Empty;
	public bool can_up_lvl;
	public uint maxlvl;
	public int cd = -1;
	public int type;
	public int index;
	public string name = string.Empty;
	public string color = string.Empty;
	public string getskill = string.Empty;
}
public class skillbooks
{
	public uint bkid;
	public uint bk_lvl;
	public bool islearn;
	public uint carr_lvl;
	public string mark = string.Empty;
}
public class skillInfoup
{
	public uint itpid;
	public uint end_tm;
}
/// <summary>
/// This and stone_add_skill_lvl add nothing to baseSkillInfo. They exist only as distinct types,
/// and both can be handled through a baseSkillInfo reference.
/// </summary>
public class eqp_add_skill_lvl : baseSkillInfo
{
}
public class stone_add_skill_lvl : baseSkillInfo
{
}
public class rqual
{
	public uint id;
	public uint qual;
	public uint failcnt;
	public uint freecnt;
}
public class misskil_cds
{
	public uint id;
	public uint cd;
}
public class mis_append
{
	public uint misid;
	public awd awd;
	public goal goal;
}
public class awd
{
	public uint id;
	public uint qual;
}
public class goal
{
	public uint id;
	public uint qual;
}
public class rmis_share
{
	public uint id;
	public uint cnt;
	public uint fincnt;
	public bool dalyawd;
}
public class msg_stn
{
	public uint id;
	public uint tpid;
	public bool bnd;
	public uint idx;
	public bool is_active;
}
public class msg_wh
{
}
public class msg_buddy
{
	public uint fcid;
	public uint lvl;
	public uint flvl;
	public uint fexp;
	public uint carr;
	public uint carrlvl;
	public string name;
	public uint sex;
	public uint camp;
	public uint kcnt;
	public uint combpt;
	public bool isAddfriend;
	public uint type;
	/// <summary>
	/// Signed, with a default of -1, while msg_buddy_ol.online is a bool. Moving a value between
	/// the two needs an explicit conversion.
	/// </summary>
	public int online = -1;
}
/// <summary>
/// Adds no members to msg_buddy. It is a separate type name over the same fields.
/// </summary>
public class msg_buddy_plys : msg_buddy
{
}
public class msg_buddy_ol
{
	public uint fcid;
	public bool online;
}
public class auc_broadC
{
	public uint itm_id;
	public uint itm_tpid;
	public bool itm_bnd;
	public uint itm_cnt;
	public uint itm_price;
	public uint flvl;
	public uint cid;
}
public class itm_broadC
{
	public uint itm_id;
	public uint itm_tpid;
	public uint flvl;
}
public class awdacts
{
	public uint id;
	public List<tar> tar;
}
public class tar
{
	public uint tid;
	public uint leftcnt;
	public bool selfgot;
	public uint monid;
	public uint cnt;
	public bool can_get_awd;
}
public class ybract
{
	public uint expire_tm;
	public bool act_over;
	public bool gotawd;
	/// <summary>
	/// This field is named _rnkary, while the matching list in csract is named rnkary. Code that
	/// copies between the two classes has to map the names.
	/// </summary>
	public List<rnkary> _rnkary;
	public uint self_idx;
	public uint ractid;
	public List<uint> gotawdValue;
	public List<first_mode> finAwdState;
	public List<first_mode> encAwdState;
	
	/// <summary>
	/// Signed with the -9999999 default, whereas csract.self_ybs is uint and defaults to 0.
	/// </summary>
	public int self_ybs = -9999999;
}
public class csract
{
	public uint expire_tm;
	public bool act_over;
	public bool gotawd;
	public List<uint> gotawd_arr;
	public List<rnkary> rnkary;
	public uint self_idx;
	public uint self_ybs;
}
public class shoppingact
{
	public uint tpid;
	public uint buycnt;
}
public class maxply
{
	public uint tpid;
	public uint buycnt;
}
public class prog_ex
{
	public uint id;
	public string name;
	public string cnt;
	public bool fin;
	public int pt;
}
public class prog
{
	public uint id;
	public uint cnt;
}
public class mails
{
	public uint id;
	public uint tm;
	public string title;
	public uint frmcid;
	public uint flag;
	/// <summary>
	/// glbmail, lvl, acttm and fintm are signed here, but the same-named lvl, acttm and fintm in
	/// msg_tpawds are uint. Copying between them requires casts, and a negative value would wrap if
	/// cast to uint unchecked.
	/// </summary>
	public int glbmail;
	public uint itms_cnt;
	public uint tp;
	public msg_tpawds itm;
	public int lvl;
	public int acttm;
	public int fintm;
	public string msg;
}
public class msg_cost_itms
{
	public uint id;
	public uint cnt;
}
public class education
{
	public uint id;
	public uint line;
	public uint line_lvl;
	public uint expire;
}
/// <summary>
/// Five signed fields default to -1 while the uint fields default to 0. The derived succ and batch
/// messages inherit both kinds of default.
/// </summary>
public class msg_eqp_forge_failed
{
	public bool bnd;
	public msg_eqp_forge_addition_att addition_att;
	public uint grdlvl;
	public uint suit_lvl;
	public uint targetid;
	public uint targetid_suit_lvl;
	
	public int id = -1;
	public int flvl = -1;
	public int fp = -1;
	public int fpt = -1;
	public int fh = -1;
}
/// <summary>
/// Inherits every field of msg_eqp_forge_failed and adds more -1-defaulted signed fields. A succ
/// instance can therefore be handled through a failed reference.
/// </summary>
public class msg_eqp_forge_succ : msg_eqp_forge_failed
{
	public int flag = -1;
	public int exatt = -1;
	public int tpid = -1;
	public int idx = -1;
	public bool clr_expire;
	public int t_lvl = -1;
	public bool is_active;
	public int avatar_id = -1;
	public int avatar_expire = -1;
}
/// <summary>
/// The deepest level of the forge chain, adding a cost object that is null until assigned.
/// </summary>
public class msg_eqp_forge_batch : msg_eqp_forge_succ
{
	public msg_eqp_forge_cost cost;
}
public class msg_eqp_forge_cost
{
	public uint frgcnt;
	public uint gold;
	public List<msg_cost_itms> modcnts;
	public List<uint> rmvids;
}
public class msg_itm
{
	public uint id;
	public uint cnt;
	
	/// <summary>
	/// bnd is an int with the -9999999 default here, while bnd in msg_eqp_forge_stn, msg_stn and
	/// auc_broadC (as itm_bnd) is a bool.
	/// </summary>
	public int bnd = -9999999;
}
/// <summary>
/// Adds nothing to msg_eqp; it only gives the same four fields a separate type name.
/// </summary>
public class msg_eqp_forge_eqp : msg_eqp
{
}
public class msg_eqp_forge_addition_att
{
	public uint att_id;
	public uint att_lvl;
}
public class msg_eqp_forge_stn
{
	public uint id;
	public uint tpid;
	public uint idx;
	public bool bnd;
	public bool is_active;
}
public class msg_eqp_forge_tmpbtatt
{
	public int idx;
	public int id;
	public int lvl;
}
public class itmary
{
	public uint id;
	public itm itm;
	public uint fintm;
}
public class itm
{
	public uint id;
	public uint cnt;
	public uint flvl;
}
public class team_info
{
	public uint tid;
	public uint curcnt;
	public uint maxcnt;
	public uint lsex;
	public uint camp;
	public uint lvip;
	public uint lcarr;
	public uint llevel;
	public uint ltpid;
	public uint ldiff;
	public string lname;
	public string teaminfo;
}
public class team_teammate
{
	public uint cid;
	public uint carr;
	public uint vip;
	public uint sex;
	public uint camp;
	public uint level;
	public string name;
	/// <summary>
	/// Holds EquipInfo directly rather than msg_remote_eqp, so a List&lt;msg_remote_eqp&gt; cannot
	/// be assigned here without converting the elements.
	/// </summary>
	public List<EquipInfo> eqp;
	public uint combat;
	public bool online;
	public uint carrlvl;
	public bool isFaraway;
	public int idx;
	/// <summary>
	/// Fully qualified because this class is in the global namespace and the file imports only
	/// System.Collections.Generic and Cross, not NetSocket.Request.
	/// </summary>
	public NetSocket.Request.s2c_query_ply_info_res data;
}
public class team_join_reqs
{
	public uint cid;
	public uint carr;
	public uint vip;
	public uint sex;
	public uint level;
	public string name;
	public uint type;
	public uint carrlvl;
	public uint camp;
	public uint sameteam;
}
public class team_rooms
{
	public uint owner;
	public uint rid;
	public uint cnt;
	public bool ready;
	public bool passwd;
	public uint bpt;
	public uint room;
}
public class team_mempos
{
	public uint cid;
	public uint x;
	public uint y;
}
public class team_published
{
	/// <summary>
	/// res is the only signed field of this message, so it can carry negative values that the uint
	/// fields cannot.
	/// </summary>
	public int res;
	public uint total_cnt;
	public uint idx_begin;
	public uint ltpid;
	public List<team_info> teaminfo;
}
public class tmtrigs
{
	public uint showid;
	public uint tm;
}
public class kmtrigs
{
	public uint showid;
	public uint mid;
	public uint cnt;
	public uint kmcnt;
}
public class mapstatadd
{
	public uint id;
	public uint tpid;
	public uint x;
	public uint y;
}
public class mapstatrmv
{
	public uint id;
}
public class msg_k_boss
{
	public uint monid;
	public uint cid;
	public string name;
}
public class msg_fmv
{
	public uint to_x;
	public uint to_y;
	public uint dir;
}
public class msg_pt_plys_ary
{
	public uint cid;
	public uint pt;
	public uint camp;
	public string nm;
	public int idx;
	public Variant conf;
	/// <summary>
	/// sideid defaults to -9999999 while idx defaults to 0. Only sideid can mark an unassigned
	/// value apart from zero.
	/// </summary>
	public int sideid = -9999999;
}
public class ybmktC
{
	public uint discnt;
}
public class msg_clanter_office_awd
{
	public uint cid;
	public uint state;
	public uint clanc;
}
/// <summary>
/// Extends msg_clanter_office_awd with clanid and name, and msg_clanter_showinfo extends this class
/// in turn. A showinfo therefore carries all three levels of fields.
/// </summary>
public class msg_clanter_show_ply : msg_clanter_office_awd
{
	public uint clanid;
	public string name;
}
public class msg_clanter_showinfo : msg_clanter_show_ply
{
	public uint level;
	public uint carr;
	public uint sex;
	public uint carrlvl;
	/// <summary>
	/// Holds msg_eqp entries rather than EquipInfo, unlike team_teammate.eqp.
	/// </summary>
	public List<msg_eqp> eqp;
}
public class msg_eqp
{
	public uint id;
	public uint tpid;
	public uint flvl;
	public bool exatt;
}
public class msg_cost_awd
{
	public uint yb;
	public uint gld;
}
public class gld
{
	public uint gold;
}
public class itmsC
{
	public uint tpid;
	public uint cnt;
	public uint tp;
}
public class day_recordC
{
	public uint mon;
	public uint d;
	public uint yb;
	public uint gold;
	public uint yb_mis;
	public uint gold_mis;
}
public class itms_donateC
{
	public uint tpid;
	public uint cnt;
}
public class msg_clan_shop
{
	public uint tpid;
	public uint daycanbuy;
}
public class clanconC
{
	public uint id;
	public uint congld;
	public uint conyb;
}
public class conqclanC
{
	public uint id;
	public uint lvl;
	public uint congld;
	public uint conyb;
	public string clname;
}
public class donaterC
{
	public uint cid;
	public string name;
}
public class clanaitmC
{
	public uint tpid;
	public uint cnt;
}
public class clan_listC
{
	public uint id;
	public uint lvl;
	public uint pcid;
	public uint depd;
	public uint camp;
	public uint plycnt;
	public uint combpt;
	public string name;
	public string clname;
	public string slogen;
	public uint direct_join;
}
public class clan_plysC
{
	public uint cid;
	public uint clanc;
	public uint carr;
	public uint carrlvl;
	public uint lvl;
	public uint clana;
	public uint clanayb;
	public uint clanagld;
	public uint lastlogoff;
	public string name;
	public uint lastlogin;
}
public class techC
{
	public uint id;
	public uint lvl;
}
public class msg_buildhp
{
	public uint clteid;
	public List<mon_hp_pers_c> mon_hp_pers;
}
public class mon_hp_pers_c
{
	public uint mapid;
	public List<hp_pers_c> hp_pers;
}
public class hp_pers_c
{
	public uint mid;
	public uint hp_per;
}
public class msg_worship_wscnt
{
	public uint id;
	public uint cnt;
}
public class msg_worship_logs
{
	public uint cid;
	public uint tm;
	public uint wsid;
	public string nm;
}
public class msg_worship_god : msg_worship_logs
{
	public uint carr;
	public uint sex;
	public List<msg_eqp> eqp;
	/// <summary>
	/// clanid and expire are signed with the -9999999 default, added on top of the log fields
	/// inherited from msg_worship_logs.
	/// </summary>
	public int clanid = -9999999;
	public int expire = -9999999;
}
public class msg_marry_self
{
	public uint tm;
}
public class msg_marry_req
{
	public uint cid;
	public uint level;
	public uint carr;
	public uint carrlvl;
	public string name;
}
/// <summary>
/// Adds tm and ask to the request fields it inherits from msg_marry_req.
/// </summary>
public class msg_marry_seeks : msg_marry_req
{
	public uint tm;
	public uint ask;
}
public class msg_marry_marryeqp
{
	public uint tpid;
}
public class msg_marry_marry
{
	public uint id;
	public bool iswife;
	public string name;
}
public class msg_marry_dlglog
{
	public uint dlgid;
	public uint tm;
	public uint addpt;
	public uint addmatept;
	public bool wifedo;
	public msg_marry_mate mate;
}
public class msg_marry_dlg_cnts
{
	public uint dlgid;
	public uint cnt;
}
public class msg_marry_mate
{
	public bool iswife;
	public uint cid;
}
public class msg_marry_marry_levels
{
	public uint ltpid;
	public uint diff_lvl;
	public uint llid;
	public uint createtm;
}
public class msg_marry_rnks
{
	public uint cid;
	public uint rnkv;
	public uint carr;
	public uint camp;
	public uint sex;
	public string nm;
}
public class sell
{
	public uint tpid;
	public uint left_cnt;
}
/// <summary>
/// Adds mk_type to tpid and left_cnt, which it inherits from sell.
/// </summary>
public class market_data : sell
{
	public uint mk_type;
}
public class msg_lvls
{
	public uint llid;
	public uint end_tm;
	public uint ltpid;
	public uint diff_lvl;
	public uint cost_tp;
}
public class msg_lvls_info : msg_lvls
{
	public uint fin_diff;
	public uint fcnt;
	public uint besttm;
	public uint score;
	/// <summary>
	/// The only long in this file. It is wider than the uint time fields, so assigning it to one of
	/// them needs an explicit cast.
	/// </summary>
	public long lastetm;
	public uint kmcnt;
	
	/// <summary>
	/// cntleft defaults to -9999999, while the other counters here default to 0. The diff_besttm
	/// list is null until assigned.
	/// </summary>
	public int cntleft = -9999999;
	public List<msg_diff_besttm> diff_besttm;
}
public class msg_diff_besttm
{
	public uint diff_lvl;
	public uint besttm;
}
public class msg_buy_lvls
{
	public uint ltpid;
	public uint buy_cnt;
}
public class msg_entercds
{
	public uint cdtp;
	public uint cdtm;
}
public class m_ply
{
	public uint cid;
	public string svrnm;
	public uint level;
	public uint carr;
	public uint carrlvl;
	public uint cwin;
	public uint crttm;
	public string name;
	
	public int svrid = -9999999;
	public int pt = -9999999;
	public int tpt = -9999999;
	public int win = -9999999;
	public int lose = -9999999;
	public int fcnt = -9999999;
	public int tfcnt = -9999999;
}
public class msg_ply_res
{
	public uint cid;
	public bool has_prz;
	public uint score;
	public List<uint> achives;
	public uint kmcnt;
	
	/// <summary>
	/// These three signed fields use the -9999999 default. The same-named fields in msg_lvls_info
	/// are uint (fin_diff, besttm) and inherited uint (diff_lvl).
	/// </summary>
	public int diff_lvl = -9999999;
	public int fin_diff = -9999999;
	public int besttm = -9999999;
}
public class msg_aply_res
{
	public List<msg_aply> winer;
	public List<msg_aply> loser;
}
public class msg_aply
{
	public ainfo ainfo;
	public uint level;
	public uint carr;
	public uint carrlvl;
	public uint sex;
	public string name;
	/// <summary>
	/// ptchange is signed so that it can hold a negative change, and it defaults to -9999999.
	/// </summary>
	public int ptchange = -9999999;
}
public class ainfo
{
	public uint pt;
}
/// <summary>
/// Inherits cid and pt from rndkpls, which is declared further down, and adds name.
/// </summary>
public class msg_cply_res : rndkpls
{
	public string name;
}
public class msg_cclan_res
{
	public uint clanid;
	public List<pls> pls;
}
public class level_data
{
	public int ltpid;
	public int collect_cnt;
	public int cnt;
}
public class kprec
{
	public uint mkp;
	public uint kp;
	public uint ckp;
	public uint dc;
	public uint mdc;
	public uint ac;
}
public class msg_level_km
{
	public uint mid;
	public uint cntleft;
	public uint cnt;
}
public class msg_level_sidekm
{
	public uint sideid;
	public List<msg_level_km> km;
}
public class msg_rnkary
{
	public uint kp;
	public uint ac;
	public uint camp;
	public string nm;
}
public class msg_ary
{
	public uint cid;
	public uint fgid;
	public string nm;
}
public class msg_cardgame
{
	public uint getawd_cnt;
	public List<msg_cardgame_cards> cards;
}
public class msg_cardgame_cards
{
	public uint id;
	public uint pt;
	public uint fcnt;
	public uint ybbuy;
}
public class msg_day_awd
{
	public uint day;
	public List<uint> fetched;
	public List<uint> fetched_vip;
}
public class msg_w_hexp_rnks
{
	public uint cid;
	public uint hexpt;
	public uint camp;
	public uint carr;
	public string nm;
}
public class msg_clogawd
{
	public uint ccnt;
	public uint tccnt;
	public uint fetched;
}
public class msg_signin_awd
{
	public List<uint> signday;
	public List<uint> fetched;
}
public class msg_fguess
{
	public uint curstrp;
	public uint lvl;
	public uint gid;
	public List<uint> ary;
	public uint bpt;
	public uint ppt;
	public uint opt;
}
public class msg_recallexps
{
	public uint misget;
	public uint lvlget;
	public uint miscnt;
	public uint misexp;
	public uint lvlcnt;
	public uint lvlexp;
}
public class msg_level_sidept
{
	public uint sideid;
	public uint pt;
}
public class msg_pvipinfo_board
{
	public uint cid;
	public uint sideid;
	public uint kp;
	public uint dc;
	public uint pt;
	public uint idx;
}
public class kumiteply
{
	public uint cid;
	public uint combpt;
	public uint lvl;
	public uint stat;
	public string name;
}
public class sideclan
{
	public uint sideid;
	public uint clanlvl;
	public string clname;
}
public class cltwar
{
	public uint owner_clanid;
	public uint max_clanid;
	public uint max_clanpt;
	public uint self_clanpt;
	
	/// <summary>
	/// Same marker default as the other signed counters. In clcqwar, by contrast, cntleft is a uint
	/// that defaults to 0.
	/// </summary>
	public int cntleft = -9999999;
}
public class clcqwar
{
	public uint atk_clanid;
	public uint def_clanid;
	public uint cntleft;
}
public class msg_stastic_cost
{
	public uint yb;
	public uint gold;
}
public class round_change
{
	public List<uint> winplycids;
	public uint cur_round;
	public uint round_tm;
	
	/// <summary>
	/// ghostcnt and preptm are signed with the marker default. kumrs.preptm is a uint, so values
	/// moved between them need a cast.
	/// </summary>
	public int ghostcnt = -9999999;
	public int preptm = -9999999;
}
public class kumrs
{
	public uint preptm;
	public uint rndtm;
	public List<rndkpls> rndkpls;
}
public class rndkpls
{
	public uint cid;
	public uint pt;
}
public class kumre
{
	public bool ko;
	public List<rndkpls> losekpl;
	public rndkpls winkpl;
}
public class killmons
{
	public uint gid;
	public List<km> km;
}
public class pvip_data
{
	public List<uint> lmawd_ids;
	public uint dfetch;
	public uint ydfetch;
	public uint sdfetch;
	public uint newfetch;
	public uint specfetch;
	public List<uint> bluelmawd_ids;
	public uint bluedfetch;
	public uint blueydfetch;
	public uint bluesdfetch;
	public uint bluenewfetch;
	public uint bluespecfetch;
}
public class vip_data
{
	public uint trans;
	public uint ritm;
	public uint lot;
	public uint iawdcnt;
	public uint petracnt;
	public uint lmiscnt;
	public uint reset_attpt;
	public uint resetlvl;
	public uint respawn;
	public List<level_data> lvlcnt;
	public uint expire;
}
public class fbvip_awd
{
	public uint lvl;
	public uint get_state;
}
public class cross
{
	public uint cross_id;
	public to_pos to_pos;
	public uint tm;
	public uint to_x;
	public uint to_y;
}
public class msg_hpchange
{
	/// <summary>
	/// dpadd and hpadd are signed, so they can hold decreases as well as increases.
	/// </summary>
	public int dpadd;
	public int hpadd;
	public bool die;
	public uint frm_iid;
	public uint sid;
	public List<uint> criatk;
	public bool dobdmg;
	/// <summary>
	/// Starts at 2, not 0, so an unassigned instance reads as 2.
	/// </summary>
	public uint hited = 2u;
	
	/// <summary>
	/// shield_dmg uses the -9999999 marker, unlike dpadd and hpadd, which default to 0.
	/// </summary>
	public int shield_dmg = -9999999;
}
public class to_pos
{
	public uint x;
	public uint y;
}
public class msg_quickbar
{
	public uint pos;
	public uint linktp;
	public uint id;
	public uint tpid;
}
/// <summary>
/// Global-namespace copy with the same two constants. It is a distinct type from
/// NetSocket.Request.constants_define, so the two cannot be used interchangeably.
/// </summary>
public class constants_define
{
	public const uint UINT_MIN = 0u;
	public const int INT_MIN = -9999999;
}
public class pinfo
{
	public uint exp;
	public uint max_hp;
	public uint max_mp;
	public uint max_dp;
	public uint att_pt;
}
public class lotterylogsC
{
	public uint tpid;
	public uint lolvl;
	public uint cnt;
	public uint exatt;
	public uint make_att;
	public string name;
}
public class dropItem
{
	public uint dpid;
	public uint left_tm;
	public uint x;
	public uint y;
	/// <summary>
	/// eqp, itm and gold are all null on a new instance. Readers must check each one for null
	/// before using it.
	/// </summary>
	public EquipInfo eqp;
	public ItemInfo itm;
	public gld gold;
	
	public uint startTime;
	public uint lose_tm;
	public bool lose_tm_flag;
	public bool mapObj;
	public bool dropSound;
	public int pickFlag;
}
public class msg_lvlshare
{
	public uint tp;
	public uint cntleft;
	public uint buycnt;
	/// <summary>
	/// costbuycnt is the only signed field here and carries the -9999999 default.
	/// </summary>
	public int costbuycnt = -9999999;
}
public class msg_fetched_cards
{
	public uint tp;
	public uint tm;
	public string cardid;
	/// <summary>
	/// Initialized eagerly, so cards is never null on a freshly constructed msg_fetched_cards. It
	/// can still be reassigned to null.
	/// </summary>
	public msg_cards cards = new msg_cards();
}
public class cards_data
{
	public uint funcpar;
	public uint tp;
	public int btn_state;
}
public class msg_cards : cards_data
{
	public string cardid;
	public uint compare_etm;
	public uint compare_stm;
	public uint comparetp;
	public uint funcetm;
	public uint funcpar1;
	public uint funcstm;
	public uint functp;
	public uint maxcnt;
	public uint oldply;
	public uint tcyb;
	public List<msg_itm> awd;
	public List<msg_eqp> eqp;
	public uint num;
	public int st;
	/// <summary>
	/// cards and lasttm start non-null, but the awd and eqp lists start null, so code that appends
	/// to them must create them first.
	/// </summary>
	public List<string> cards = new List<string>();
	public string lasttm = string.Empty;
}
public class msg_tpawds
{
	public uint tp;
	public uint functp;
	public uint uidbind;
	public uint lvl;
	public uint acttm;
	public uint fintm;
	public string name;
	public uint gld;
	public uint yb;
	public uint bndyb;
	public List<msg_itm> itm;
	public List<msg_eqp> eqp;
	public string desc;
	public string cardid;
}
public class msg_achives
{
	public uint id;
	public uint tm;
}
