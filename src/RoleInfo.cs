/*
 * Holds the main character's own data on top of BaseAttrInfo. The three currency setters ask the
 * title bar to refresh, but only when this instance is PlayerManager.characterInfo.
 * SetFromCharInfo fills the basic fields from a character-select entry. The sub_, mod and on_
 * helpers adjust counters, keeping them at 0 or above, and keeping mp within max_mp.
 */
using System;
using System.Collections.Generic;
using NetSocket.Request;

/// <summary>
/// 主角的角色数据（PlayerManager.characterInfo）：在基础属性之上加上货币、经验、社交等只有自己才有的数据
/// </summary>
public class RoleInfo : BaseAttrInfo
{
    /// <summary>熊猫经验状态</summary>
    public const uint STATE_PANDA = 202;

    public uint uid;
    public uint line;
    public uint vip;

    /// <summary>
    /// The backing fields are changed only through the setters, and every set calls _moneyChanged,
    /// even when the value is the same.
    /// </summary>
    private uint _gold;
    private uint _yb;
    private uint _bndyb;
    /// <summary>铜钱、元宝、绑定元宝：主角的变了，上方的货币栏跟着刷新</summary>
    public uint gold { get { return _gold; } set { _gold = value; _moneyChanged(); } }
    public uint yb { get { return _yb; } set { _yb = value; _moneyChanged(); } }
    public uint bndyb { get { return _bndyb; } set { _bndyb = value; _moneyChanged(); } }
    public int hexp;
    public int lotexpt;
    public int shoppt;
    public int skexp;
    public int qexp;
    public uint clang;
    public uint clanid;
    public uint combpt;
    public uint crttm;
    public uint noblv;
    public uint nobpt;
    public bool nobshow;
    public uint pk_state;
    public uint pet_breeder_lvl;
    public uint marryid;
    public uint mate_cid;
    public int cur_mission_id;
    /// <summary>战场积分</summary>
    public uint batpt;
    /// <summary>职业等级</summary>
    public int joblvl;

    public uint shield;
    public uint max_shield;
    public int shield_subdmg;
    public int shield_recovery_add;
    public msg_pro_shield pro_shield;

    /// <summary>累计在线时长（秒），serverTime 是取得它时的服务器时间（毫秒）</summary>
    public uint cdol_tm_old;
    public long serverTime;

    public bool isUsingAngrySkill;

    public List<uint> achs;
    public List<misacept> misacept;
    public List<msg_data_lst> undo_data_;
    /// <summary>攻略任务目标的完成情况</summary>
    public List<msg_rmis_tar> rmistar;
    /// <summary>祝福类状态（与 _selfStates 分开存放）</summary>
    public List<msg_state_par> _blessStates = new List<msg_state_par>();

    public bool isVip
    {
        get { return vip > 0; }
    }

    public uint level_
    {
        get { return level; }
    }

    public int atk
    {
        get { return attack; }
    }

    public int def
    {
        get { return defence; }
    }

    /// <summary>
    /// 选中角色进游戏时，用选角列表里的数据填好自己（装备外观先空着；养成外观取角色数据里的，坐骑、宠物未激活）
    /// </summary>
    public void SetFromCharInfo(CharInfo ch)
    {
        // Equipment starts as an empty list and the monster, pet and baobao data start empty; edue
        // and eduw are copied only when the entry has them.
        eqp = new List<EquipInfo>();
        edu_monster = new msg_edu_monster();
        edu_pet = new msg_edu_pet();
        edu_baobao = new msg_edu_baobao();
        edu_equip = ch.edue == null ? new msg_edu_equip() : new msg_edu_equip { id = ch.edue.tpid, line = ch.edue.line, is_active = ch.edue.act };
        edu_weapon = ch.eduw == null ? new msg_edu_weapon() : new msg_edu_weapon { id = ch.eduw.tpid, line = ch.eduw.line, is_active = ch.eduw.act };
        cid = (uint)ch.cid;
        name = ch.name;
        carr = ch.carr;
        sex = (uint)ch.sex;
        camp = ch.camp;
        level = (uint)ch.lvl;
        carrlvl = (int)ch.clvl;
        crttm = ch.crtm;
    }

    public bool BuffHasPanda()
    {
        // Linear scan of _selfStates for the STATE_PANDA id.
        for (int i = 0; i < _selfStates.Count; i++)
        {
            if (_selfStates[i].id == STATE_PANDA)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 装备（外观）变了：主角的模型按新装备换装
    /// </summary>
    public void UpdateEqp()
    {
        // Skipped while the player controller is missing or not yet initialised.
        if (PlayController.Instance != null && PlayController.Instance.IsCompInitialed_get)
        {
            PlayController.Instance.UpdateEduShow();
        }
    }

    private void _moneyChanged()
    {
        // Only the main character's instance refreshes the title bar; other RoleInfo objects never
        // do.
        if (this == PlayerManager.characterInfo && GUIManager.Instance != null && GUIManager.Instance.titleShow != null)
        {
            GUIManager.Instance.titleShow.UpdateMoney();
        }
    }

    public void sub_gold(uint cnt)
    {
        // Stops at 0; for example, gold 50 minus 80 gives 0.
        gold = gold > cnt ? gold - cnt : 0;
    }

    /// <summary>扣元宝（confirmed 为 true：服务器已确认扣除，客户端同步；否则只在余额足够时扣）</summary>
    public void sub_yb(uint cnt, bool confirmed)
    {
        // An unconfirmed deduction larger than the balance does nothing; a confirmed one, such as
        // 50 from 30, leaves 0.
        if (!confirmed && yb < cnt)
        {
            return;
        }
        yb = yb > cnt ? yb - cnt : 0;
    }

    public void add_bndyb(uint cnt)
    {
        bndyb += cnt;
    }

    public void modMp(int add)
    {
        // Keeps mp between 0 and max_mp; for example, mp 90 with max 100 plus 20 gives 100.
        mp = Math.Max(0, Math.Min(max_mp, mp + add));
    }

    public void on_angery_v_change(int add)
    {
        // Adding in long keeps a negative result from wrapping as a uint; for example, 10 plus -30
        // gives -20, which is stored as 0.
        long v = (long)angry_v + add;
        angry_v = v < 0 ? 0u : (uint)v;
    }

    public void on_skexp_change(int add)
    {
        // skexp and qexp stop at 0 when lowered.
        skexp = Math.Max(0, skexp + add);
    }

    public void on_qexp_change(int add)
    {
        qexp = Math.Max(0, qexp + add);
    }
}
