/*
 * Reads a general server config through BaseConfig helpers. Most methods hand back the raw Variant
 * entry or null. A few reshape the data: they build an array of education entries, sort login
 * awards by day, cap nobility skill lists, find the highest shield level, and scan every nobility
 * entry for a buff id. Nothing here caches, so each call walks its section again.
 */
using System;
using System.Collections.Generic;
using Cross;

/// <summary>
/// 服务器通用配置（svr_general）：通用数值、职业转职、养成、帮派、护盾、活动、爵位、成就
/// </summary>
public class SvrGeneralConfig : BaseConfig
{
    /// <summary>
    /// 通用数值（general 表：名称 -> 值）
    /// </summary>
    public Variant get_game_general_data(string key)
    {
        return Item("general", key);
    }

    /// <summary>
    /// 职业的转职配置（carr 表：职业 -> {carrlvl:[转职等级 -> {lvl,att,...}]}）
    /// </summary>
    public Variant GetCarrlvl(long carr)
    {
        return Item("carr", carr);
    }

    /// <summary>
    /// 宝藏副本（treasure_lvl 表：副本id列表）
    /// </summary>
    public bool ltpid_is_treasure(long ltpid)
    {
        // The id is cast to int and checked against the whole treasure_lvl list on every call.
        return IntList(Section("treasure_lvl")).Contains((int)ltpid);
    }

    /// <summary>
    /// 养成（education 表：养成id -> {edu_tp,skid,...}）
    /// </summary>
    public Variant GetEducationConfById(long id)
    {
        return Item("education", id);
    }

    /// <summary>
    /// 全部养成配置（数组）
    /// </summary>
    public Variant GetAllEducationConf()
    {
        // Always returns a fresh array Variant, filled in the order Values yields the entries.
        Variant ret = new Variant();
        ret.setToArray();
        List<Variant> items = Values(Section("education"));
        for (int i = 0; i < items.Count; i++)
        {
            ret.pushBack(items[i]);
        }
        return ret;
    }

    #region 帮派

    /// <summary>
    /// 帮派等级配置（clanlvl 表：等级 -> {up_pt,maxply,...}）
    /// </summary>
    public Variant get_clanlvl_data(long lvl)
    {
        return Item("clanlvl", lvl);
    }

    /// <summary>
    /// 帮派等级配置中的一项
    /// </summary>
    public Variant get_clan_general_data(long lvl, string key)
    {
        Variant conf = get_clanlvl_data(lvl);
        // A missing level row or key gives null rather than an indexing error.
        if (conf == null || !conf.ContainsKey(key))
        {
            return null;
        }
        // Returns the raw field, leaving its type to the caller.
        return conf[key];
    }

    /// <summary>
    /// 帮派等级对应的每日俸禄（clansalary 表：等级 -> {awd:[...]}）
    /// </summary>
    public Variant GetCurClanDaySalary(long lvl)
    {
        return Item("clansalary", lvl);
    }

    #endregion

    #region 护盾

    /// <summary>
    /// 护盾线（pro_shield 表：线 -> {line_cost, lvl:{等级 -> {max,need_pt,cost,attchk...}}}）
    /// </summary>
    public Variant get_pro_shield_line(int line)
    {
        return Item("pro_shield", line);
    }

    public Variant get_pro_shield_line_lvl(int line, int lvl)
    {
        Variant l = get_pro_shield_line(line);
        // All three steps are checked: the line, its lvl map, and that level key.
        if (l == null || !l.ContainsKey("lvl") || !l["lvl"].ContainsKey(lvl))
        {
            return null;
        }
        return l["lvl"][lvl];
    }

    /// <summary>
    /// 护盾线的最高等级
    /// </summary>
    public int get_pro_shield_line_maxlvl(int line)
    {
        Variant l = get_pro_shield_line(line);
        if (l == null || !l.ContainsKey("lvl"))
        {
            return 0;
        }
        int max = 0;
        Variant lvls = l["lvl"];
        // Only a uint-keyed lvl dictionary is scanned; keys 1, 2, 5 give 5, and any other shape or
        // no levels gives 0.
        if (lvls.isuintdct)
        {
            foreach (int k in lvls._uintdct.Keys)
            {
                max = Math.Max(max, k);
            }
        }
        return max;
    }

    #endregion

    #region 商店、拍卖、改名

    /// <summary>
    /// 拍卖行摆摊配置（auction 表：[{buy_space_yb,max_space}]）
    /// </summary>
    public Variant GetAucInfo(int idx)
    {
        Variant sec = Section("auction");
        // idx indexes the section directly; a missing section gives null.
        return sec == null ? null : sec[idx];
    }

    /// <summary>
    /// 改名花费（rename_cost：{itm:[...],yb}）
    /// </summary>
    public Variant Get_rename_cost()
    {
        return Section("rename_cost");
    }

    /// <summary>
    /// 副本次数分享（lvlshare 表：类型 -> {...}）
    /// </summary>
    public Variant GetLevelShare(long tp)
    {
        return Item("lvlshare", tp);
    }

    #endregion

    #region 活动、成就、任务

    /// <summary>
    /// 活动（act 表：类型 -> 活动id -> {id,target,...}）
    /// </summary>
    public Variant GetActConfByTypeId(string type, int id)
    {
        Variant t = Item("act", type);
        if (t == null || !t.ContainsKey(id))
        {
            return null;
        }
        return t[id];
    }

    /// <summary>
    /// 限购活动（act 表的 shoppingact 类）
    /// </summary>
    public Variant GetShoppingActConf(long id)
    {
        // Maps onto the generic act lookup with the type fixed and the id cast to int.
        return GetActConfByTypeId("shoppingact", (int)id);
    }

    /// <summary>
    /// 成就（achive 表：[{id,...}]）
    /// </summary>
    public Variant GetAchiveData()
    {
        Variant sec = Section("achive");
        // A missing section becomes an empty array so callers can iterate without a null check.
        if (sec == null)
        {
            sec = new Variant();
            sec.setToArray();
        }
        return sec;
    }

    /// <summary>
    /// 七天登录奖励（login_awd 表：[{day,awd:[{itm:[{id,cnt}],eqp:[...]}]}]），按天排序
    /// </summary>
    public List<Variant> GetLoginAwards()
    {
        List<Variant> ret = Values(Section("login_awd"));
        // Sorts ascending by day; List.Sort is unstable, so entries sharing a day have no set
        // order.
        ret.Sort((a, b) => a["day"]._int.CompareTo(b["day"]._int));
        return ret;
    }

    /// <summary>
    /// 攻略任务的目标（mistar 表：任务id -> {miscnt:[...]}）
    /// </summary>
    public Variant GetMissTarInfoByMissid(int misid)
    {
        return Item("mistar", misid);
    }

    #endregion

    #region 爵位

    /// <summary>
    /// 爵位配置（nobility 表：爵位 -> 职业 -> {skills:[...],rage,buffid,avatar}）
    /// </summary>
    private Variant Nobility(long noblv, long carr)
    {
        Variant n = Item("nobility", noblv);
        // The class key is looked up as int.
        if (n == null || !n.ContainsKey((int)carr))
        {
            return null;
        }
        return n[(int)carr];
    }

    /// <summary>
    /// 爵位技能：技能位 -> 技能id，最多 count 个
    /// </summary>
    public Dictionary<uint, uint> GetNobilitySkillList(long noblv, long carr, int count)
    {
        Dictionary<uint, uint> ret = new Dictionary<uint, uint>();
        Variant n = Nobility(noblv, carr);
        if (n == null)
        {
            return ret;
        }
        List<int> skills = IntList(n["skills"]);
        // Keys are positions 0, 1, ... in list order, capped by count: skills [11, 12, 13] with
        // count 2 give {0:11, 1:12}; a count of 0 or below gives an empty map.
        for (int i = 0; i < skills.Count && i < count; i++)
        {
            ret[(uint)i] = (uint)skills[i];
        }
        return ret;
    }

    /// <summary>
    /// 爵位的怒气技能
    /// </summary>
    public uint GetNobilityRageByPinfo(long noblv, long carr)
    {
        Variant n = Nobility(noblv, carr);
        // 0 when the rank, class or rage field is missing.
        if (n == null || !n.ContainsKey("rage"))
        {
            return 0;
        }
        return Field(n, "rage")._uint;
    }

    /// <summary>
    /// 变身状态对应的泰坦模型
    /// </summary>
    public uint GetNobilitySkillAvatarByBuffid(uint buffid)
    {
        // Walks every rank and class and returns the avatar of the first entry whose buffid
        // matches, or 0 when none does.
        List<Variant> lvls = Values(Section("nobility"));
        for (int i = 0; i < lvls.Count; i++)
        {
            List<Variant> carrs = Values(lvls[i]);
            for (int j = 0; j < carrs.Count; j++)
            {
                if (carrs[j].ContainsKey("buffid") && Field(carrs[j], "buffid")._uint == buffid)
                {
                    return Field(carrs[j], "avatar")._uint;
                }
            }
        }
        return 0;
    }

    #endregion
}
