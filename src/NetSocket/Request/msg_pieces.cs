/*
 * Declares plain data holders that protocol messages and codecs fill in or read from. None has
 * methods, so each is just a set of public fields. Reference fields such as lists, strings, nested
 * objects and Variant stay null until assigned, and numeric fields default to zero. misline is a
 * struct and is copied on assignment; all the other types are classes.
 */
using System;
using System.Collections.Generic;
using Cross;

/// <summary>排行查询条件</summary>
public class msg_condition
{
    public int carr;
}

/// <summary>等级投资未返还的绑定元宝</summary>
public class msg_noretbndyb
{
    public uint level;
    public uint bndyb;
}

/// <summary>可找回的经验</summary>
public class msg_data_lst
{
    /// <summary>
    /// This list is null until something assigns it, so code that loops over it needs a null check
    /// first.
    /// </summary>
    public List<msg_can_get_lst> can_get_lst;
}

/// <summary>可找回的一项</summary>
public class msg_can_get_lst
{
    public uint tp;
}

/// <summary>答题记录</summary>
public class msg_answer_list
{
    public uint id;
    public uint flag;
    public int exp;
}

/// <summary>运营活动</summary>
public class msg_app_act
{
}

/// <summary>问卷题目</summary>
public class msg_ques
{
}

/// <summary>大富翁记录</summary>
public class msg_richmanlog
{
}

/// <summary>投资记录</summary>
public class msg_invest_logs
{
}

/// <summary>打包购买的物品</summary>
public class PackUpItemInfo
{
    public uint cnt;
    /// <summary>
    /// Holds the Pkgs entries. cnt is a separate field, and nothing here ties it to pkgs.Count.
    /// </summary>
    public List<Pkgs> pkgs;
}

/// <summary>打包价格</summary>
public class Pkgs
{
    public string name;
    public uint val;
}

/// <summary>跨服荣誉排行的一项</summary>
public class msg_w_hexp_rnk
{
    public uint cid;
    public string nm;
    public uint hexpt;
    public uint carr;
    public uint camp;
}

/// <summary>排行的一项</summary>
public class msg_rank_info
{
    /// <summary>
    /// cid is an int here but a uint in msg_w_hexp_rnk, so moving a value between the two needs a
    /// cast.
    /// </summary>
    public int cid;
    public string name;
    public uint rnkv;
    public int carr;
    public int camp;
    public int carrlvl;
    public bool isMon;
}

/// <summary>物品排序位置</summary>
public class itmidx
{
    public uint itemid;
    public uint itemidx;
}

/// <summary>VIP 信息</summary>
public class vip_info
{
    public uint vip;
    public uint respawn;
    public List<fbvip_awd> fbvip_awd;
    /// <summary>到期时间（服务器时间，秒）</summary>
    public uint expire;
    /// <summary>VIP 可进副本的次数（ltpid、cnt）</summary>
    public List<level_data> lvlcnt;
}

/// <summary>排行榜前列玩家</summary>
public class rnkary
{
    public uint cid;
    public string name;
}

/// <summary>参与玩家</summary>
public class pls
{
    public uint cid;
    public string name;
}

/// <summary>杀怪计数</summary>
public class km
{
    public uint monid;
    public uint cnt;
}

/// <summary>采集计数</summary>
public class colm
{
    public uint monid;
    public uint cnt;
}

/// <summary>任务线</summary>
public struct misline
{
    /// <summary>
    /// Because misline is a struct, reading one out of a List gives a copy. Changing lineid on that
    /// copy does not change the element stored in the list.
    /// </summary>
    public uint lineid;
    public uint curmis;
}

/// <summary>野外 BOSS 复活信息</summary>
public class boss_spawn
{
    public uint mid;
    public uint respawntm;
    public uint idx;
}

/// <summary>节日活动</summary>
public class festact
{
    /// <summary>
    /// Keyed by uint and named after its value type tar. It is null until assigned.
    /// </summary>
    public Dictionary<uint, tar> tar;
}

/// <summary>仓库信息</summary>
public class Wh
{
}

/// <summary>附加属性</summary>
public class AdditionAttInfo
{
    public uint att_id;
    public uint att_lvl;
}

/// <summary>镶嵌的宝石</summary>
public class StoneInfo
{
    public uint id;
    public uint tpid;
    public bool bnd;
    public uint idx;
    /// <summary>
    /// Unlike the bool bnd, is_active is a Variant reference, so it can also be null when it was
    /// never set.
    /// </summary>
    public Variant is_active;
}

/// <summary>物品（基本）</summary>
public class BaseItemInfo
{
    public uint id;
    public uint tpid;
    public uint cnt;
    public bool bnd;
    public uint expire;
}

/// <summary>物品</summary>
public class ItemInfo
{
    public uint id;
    public uint tpid;
    public bool bnd;
    public uint cnt;
    public uint flvl;
    public uint fpt;
    public uint fp;
    public int exatt;
    public uint flag;
    /// <summary>
    /// stn, addition_att and wh are references that stay null when absent, so callers must check
    /// them before use.
    /// </summary>
    public List<StoneInfo> stn;
    public uint veriex_cnt;
    public AdditionAttInfo addition_att;
    public uint fh;
    public uint dura;
    public uint expire;
    public Wh wh;
    public uint bcnt;
    public uint kcnt;
    public bool brk;
    public uint t_lvl;
    public uint index;
}

/// <summary>装备</summary>
public class EquipInfo : ItemInfo
{
    /// <summary>
    /// EquipInfo inherits every ItemInfo field. An entry in itemInfo.eqp therefore carries id,
    /// tpid, stn and the other item fields as well as these three.
    /// </summary>
    public bool exatt_show;
    public uint avatar_id;
    public uint avatar_expire;
}

/// <summary>他人的物品</summary>
public class OtherItemInfo
{
    public uint id;
    public uint tpid;
    public uint flvl;
    public uint fpt;
    public uint fp;
    public uint flag;
    public uint cnt;
    public int exatt;
    public uint make_att;
    public uint exatt_ex;
    public bool exatt_show;
    public AdditionAttInfo addition_att;
    public uint fh;
}

/// <summary>进入视野的怪物</summary>
public class MonsterInfo
{
    public uint mid;
    public uint level;
    public uint iid;
    public uint x;
    public uint y;
    public uint _speed;
    public uint face;
    public uint invisible;
    public uint lvlsideid;
    public bool isdie;
    public int hp;
    public int max_hp;
    public uint owner_cid;
    public msg_moving moving;
    public msg_atking atking;
    public msg_states states;
    public msg_showinfo showinfo;
    /// <summary>
    /// pos is a Vector3 kept alongside the uint x and y. Nothing here keeps the two in step, so
    /// code that moves a monster must update whichever one it reads.
    /// </summary>
    public UnityEngine.Vector3 pos;
}

/// <summary>背包/仓库物品</summary>
public class itemInfo
{
    public uint maxi;
    /// <summary>
    /// ci and nci hold BaseItemInfo, eqp holds EquipInfo and itm holds ItemInfo. total_cnt and
    /// begin_idx are plain numbers, not worked out from the list sizes.
    /// </summary>
    public List<BaseItemInfo> ci;
    public List<BaseItemInfo> nci;
    public List<EquipInfo> eqp;
    public uint total_cnt;
    public uint begin_idx;
    public List<ItemInfo> itm;
}

/// <summary>竞技场展示的玩家</summary>
public class msg_arena_showinfos
{
    public uint cid;
    public uint level;
    public uint carr;
    public uint sex;
    public uint wpnflvl;
    public uint eqpflvl;
    public uint stnlvl;
    public List<msg_eqp> eqp;
    public string name;
}

/// <summary>竞技场轮次</summary>
public class msg_arena_chrnd
{
    public uint cid;
    public uint rnd;
    public uint sex;
    public uint carr;
    public string name;
}

/// <summary>天梯榜的一项</summary>
public class msg_olarena_ldr
{
    public uint rank;
    public uint id;
    public uint pt;
    /// <summary>
    /// bool? lets ismon be null, meaning no value was set. msg_olarena_challenge.ismon is a plain
    /// bool and has no such state.
    /// </summary>
    public bool? ismon;
    public int combpt;
    public string name;
    public int carr;
    public int camp;
    public int carrlv;
}

/// <summary>天梯战报</summary>
public class msg_olarena_logs
{
    public bool is_win;
    public uint enemy;
    public uint tm;
    public bool is_attack;
    public string enemy_name;
    public int level;
    public bool enemy_ismon;
    public int rank_old;
    public int rank_new;
}

/// <summary>天梯名次</summary>
public class msg_olarena_rank
{
    public uint rank;
}

/// <summary>天梯可挑战的对手</summary>
public class msg_olarena_challenge
{
    public uint id;
    public uint rank;
    public bool ismon;
    public int combpt;
}

/// <summary>成就</summary>
public class msg_ach
{
    public uint id;
    public uint tm;
    public bool awd;
}

/// <summary>当前成就进度</summary>
public class msg_curr
{
    public uint id;
    public List<msg_tar> tar;
}

/// <summary>成就目标进度</summary>
public class msg_tar
{
    public uint tid;
    public uint fin;
    public uint cnt;
}

/// <summary>悬赏任务</summary>
public class msg_rmisarry
{
    public uint rmis_id;
    public uint acpmis;
    public uint finmis;
}

/// <summary>购买状态</summary>
public class msg_buy_state
{
    public uint id;
    public List<msg_buy_state_arr> state;
}

/// <summary>购买状态的一项</summary>
public class msg_buy_state_arr
{
    public uint id;
    public uint cnt;
}

/// <summary>攻略任务目标的完成情况：接了 acpmis 这个任务后，目标 mistarid 已做 cnt 次，共要 cnt_tar 次</summary>
public class msg_rmis_tar
{
    public uint acpmis;
    public uint mistarid;
    public uint cnt;
    public uint cnt_tar;
}

/// <summary>元宝消耗排行积分（PlayerManager.yb_cost_rnk_pt_arr 的一项）</summary>
public class msg_yb_cost_rnk_pt_arr
{
}

/// <summary>离线挂机开始的信息：time 为挂机开始的服务器时间（秒），0 为没有挂机</summary>
public class offline_robot_start_data
{
    public uint time;
}
