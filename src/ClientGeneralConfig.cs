/*
 * Holds four config roots set by Load: general into the inherited _conf, then activity, ai and
 * item. Section searches them in that order and returns the first root that holds the name, so a
 * section in a later root is hidden by one of the same name in an earlier root. Every accessor
 * sits on Section and the inherited helpers Item, StrList, IntList, Field and Values. Many
 * camp-keyed lookups try the given camp first and then key 0. Dispose clears the roots, so lookups
 * made after it only see whatever the base class still holds.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Cross;
using UnityEngine;

/// <summary>
/// 客户端通用配置：generalConfig（通用、界面、任务、地图）、activityConfig（活动）、
/// aiConfig（自动挂机、自动任务）、clientItemConfig（物品、技能书、掉落）四个表
/// 查一个分表时按这个顺序在四个表里找。
/// </summary>
public class ClientGeneralConfig : BaseConfig
{
    private Variant _activityConf;
    private Variant _aiConf;
    private Variant _itemConf;

    public void Load(Variant general, Variant activity, Variant ai, Variant item)
    {
        // _conf is not declared here, so it belongs to BaseConfig, and the general table is also
        // what the base class sees.
        _conf = general;
        _activityConf = activity;
        _aiConf = ai;
        _itemConf = item;
    }

    public override void Dispose()
    {
        // The base call runs first and clears its own state; the three extra roots are cleared
        // here because the base class does not know about them.
        base.Dispose();
        _activityConf = null;
        _aiConf = null;
        _itemConf = null;
    }

    protected override Variant Section(string name)
    {
        // The array fixes the search order, so general wins over activity, activity over ai, and
        // ai over item when two roots share a section name.
        Variant[] roots = new Variant[] { _conf, _activityConf, _aiConf, _itemConf };
        for (int i = 0; i < roots.Length; i++)
        {
            // A null root, such as one Load was given as null, is skipped rather than stopping the
            // search, and a name found in no root returns null.
            if (roots[i] != null && roots[i].ContainsKey(name))
            {
                return roots[i][name];
            }
        }
        return null;
    }

    /// <summary>
    /// 列表分表（按 key 分组的逗号列表）中是否有 id
    /// </summary>
    private bool InList(Variant list, long id)
    {
        // Matching is done on the decimal text of id, so entries must be written as plain
        // integers.
        string[] items = StrList(list);
        string s = id.ToString();
        for (int i = 0; i < items.Length; i++)
        {
            // Each entry is trimmed before the compare: id 1001 matches " 1001" but not "01001" or
            // "+1001".
            if (items[i].Trim() == s)
            {
                return true;
            }
        }
        return false;
    }

    #region 通用

    /// <summary>
    /// 通用配置项（commonconf 表），没有时返回null
    /// </summary>
    public Variant GetCommonConf(string key)
    {
        return Item("commonconf", key);
    }

    /// <summary>
    /// 任务追踪的颜色（taskColor: 名称 -> {val}）
    /// </summary>
    public Variant taskColor
    {
        get { return Section("taskColor"); }
    }

    /// <summary>
    /// 系统设置默认值（名称 -> {val}）
    /// </summary>
    public Variant defaultSet
    {
        get { return Section("defaultSet"); }
    }

    public Variant autoSet
    {
        get { return Section("autoSet"); }
    }

    public Variant system
    {
        get { return Section("system"); }
    }

    /// <summary>
    /// 自动购买的红药（按等级段排列的物品id）
    /// </summary>
    public string[] hpRecItms
    {
        get { return StrList(Section("hpRecItms")); }
    }

    public string[] mpRecItms
    {
        get { return StrList(Section("mpRecItms")); }
    }

    /// <summary>
    /// 文字颜色（color 表：类型 -> 颜色码）
    /// </summary>
    public string GetColorByType(string type)
    {
        Variant v = Item("color", type);
        return v == null ? string.Empty : v._str;
    }

    /// <summary>
    /// 转成超文本：换行换成{br}，html的font颜色换成 [rrggbb]..[-]
    /// </summary>
    public string TransToSuperText(string text)
    {
        // Null and empty input both give an empty string, so callers can assign the result to a
        // label without checking it.
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        // Only six-digit hex colours are converted, with or without quotes and '#': <font
        // color='#ff0000'>Hi</font> becomes [ff0000]Hi[-]; a font tag with a named colour or three
        // digits is left as it is.
        string ret = Regex.Replace(text, "<font\\s+color\\s*=\\s*['\"]?#?([0-9a-fA-F]{6})['\"]?\\s*>", "[$1]", RegexOptions.IgnoreCase);
        // Every closing tag becomes [-], even one whose opening tag was not converted by the step
        // above.
        ret = Regex.Replace(ret, "</font>", "[-]", RegexOptions.IgnoreCase);
        ret = Regex.Replace(ret, "<br\\s*/?>", "{br}", RegexOptions.IgnoreCase);
        // "\r\n" is replaced before "\n"; in the other order a CRLF would leave "\r{br}". The last
        // Replace handles the two characters backslash and n written literally in the config text.
        ret = ret.Replace("\r\n", "{br}").Replace("\n", "{br}").Replace("\\n", "{br}");
        return ret;
    }

    /// <summary>
    /// 快捷键（shortcut 表：类型 -> {id:"按键,..."}）
    /// </summary>
    public Variant GetShortcutKey(string type)
    {
        return Item("shortcut", type);
    }

    /// <summary>
    /// 功能开放等级（limitlvl 表：功能名 -> 等级）
    /// </summary>
    public int getLimitLvlByName(string name)
    {
        Variant v = Item("limitlvl", name);
        // A function missing from the table gives level 0.
        return v == null ? 0 : v._int;
    }

    /// <summary>
    /// 打开界面的链接配置
    /// </summary>
    public Variant GetOpenUiData()
    {
        return Section("openui");
    }

    /// <summary>
    /// 属性是否按千分比显示（thousandatt 表：属性名列表）
    /// </summary>
    public bool IsThousand(string att)
    {
        string[] items = StrList(Section("thousandatt"));
        return Array.IndexOf(items, att) >= 0;
    }

    /// <summary>
    /// 获得状态时是否飘字提示（stateaddtip 表：状态id列表）
    /// </summary>
    public bool IsNeedStateAddTip(int stateid)
    {
        return InList(Section("stateaddtip"), stateid);
    }

    /// <summary>
    /// 时装成就（fashionach 表：成就id列表）
    /// </summary>
    public bool IsFashionAchid(int achid)
    {
        return InList(Section("fashionach"), achid);
    }

    #endregion

    #region 职业、技能

    /// <summary>
    /// 职业转职结构（carrstruct 表：职业 -> [转职等级 -> 结构]）
    /// </summary>
    public Variant getPlayerCarrStruct(long carr, long carrlvl)
    {
        Variant c = Item("carrstruct", carr);
        if (c == null)
        {
            return null;
        }
        // carrlvl is cast to int and used as an index into that job's per-level array.
        return c[(int)carrlvl];
    }

    /// <summary>
    /// 转职任务与奖励（transfer 表：职业 -> 阵营 -> {item:[转职等级 -> {mis,bkids...}]}）
    /// </summary>
    public Variant GetTransferItem(long carr, long camp)
    {
        Variant c = Item("transfer", carr);
        if (c == null)
        {
            return null;
        }
        // The exact camp is tried first and entry 0 is the fallback for every camp; if neither
        // exists the result is null.
        if (c.ContainsKey((int)camp))
        {
            return c[(int)camp];
        }
        return c.ContainsKey(0) ? c[0] : null;
    }

    /// <summary>
    /// 到等级自动学会的技能（autolearn 表：职业 -> 技能id列表）
    /// </summary>
    public bool IsAutoLearn(long carr, long skid)
    {
        return InList(Item("autolearn", carr), skid);
    }

    /// <summary>
    /// 需要自己学的技能（selflearn 表：职业 -> 技能id列表）
    /// </summary>
    public bool IsSelfLearn(long carr, long skid)
    {
        return InList(Item("selflearn", carr), skid);
    }

    /// <summary>
    /// 职业的普通攻击技能（defaultskill 表：职业 -> 技能id）
    /// </summary>
    public int GetCurCarrDefaultNSkill(int carr)
    {
        Variant v = Item("defaultskill", carr);
        return v == null ? 0 : v._int;
    }

    /// <summary>
    /// 自动战斗使用的技能（attackskill 表：职业 -> [转职等级 -> 技能id列表]）
    /// 没有这个转职等级时用最高的一级
    /// </summary>
    public List<int> GetAttackSKill(int carr, long carrlvl)
    {
        Variant c = Item("attackskill", carr);
        if (c == null)
        {
            return new List<int>();
        }
        if (c.isArr)
        {
            // An array node is indexed by carrlvl clamped to its last entry: with 3 entries,
            // carrlvl 5 uses index 2 and carrlvl 1 uses index 1; an empty array gives -1 and an
            // empty list.
            int idx = (int)Math.Min(carrlvl, c.Count - 1);
            return idx < 0 ? new List<int>() : IntList(c[idx]);
        }
        // A non-array node is taken as one list that serves every carrlvl.
        return IntList(c);
    }

    /// <summary>
    /// 预加载特效的技能（cacheskill 表：职业 -> 技能id列表；阵营无关）
    /// </summary>
    public List<int> GetCacheSKill(long carr, long camp)
    {
        Variant c = Item("cacheskill", carr);
        // Only a node that reports isuintdct is split by camp, using the exact camp and then key
        // 0; any other node is used as the skill list directly.
        if (c != null && c.isuintdct)
        {
            c = c.ContainsKey((int)camp) ? c[(int)camp] : (c.ContainsKey(0) ? c[0] : null);
        }
        return IntList(c);
    }

    /// <summary>
    /// 只能手动施放（自动战斗不用）的技能（manualskill 表：技能id列表）
    /// </summary>
    public string[] GetManualSkill()
    {
        return StrList(Section("manualskill"));
    }

    /// <summary>
    /// 挂机时使用的增益技能（buffskill 表：技能id -> 配置）
    /// </summary>
    public Variant get_buffSkill()
    {
        return Section("buffskill");
    }

    /// <summary>
    /// 技能书列表（booklist 表：类型(1攻击 2辅助) -> 职业 -> 阵营 -> "书id,..."）
    /// </summary>
    public string[] getBookListCampId(int type, long carr, int camp)
    {
        Variant t = Item("booklist", type);
        // A missing type or a job not present under that type gives an empty array rather than
        // null.
        if (t == null || !t.ContainsKey((int)carr))
        {
            return new string[0];
        }
        Variant c = t[(int)carr];
        // As for cached skills, a camp-keyed node is narrowed to the camp or to key 0, and other
        // nodes are taken as the book list.
        if (c.isuintdct)
        {
            c = c.ContainsKey(camp) ? c[camp] : (c.ContainsKey(0) ? c[0] : null);
        }
        return StrList(c);
    }

    /// <summary>
    /// 技能书品质（bookqual 表：书id -> 品质）
    /// </summary>
    public int getBookQual(int bkid)
    {
        Variant v = Item("bookqual", bkid);
        return v == null ? 0 : v._int;
    }

    /// <summary>
    /// 技能在技能书里的位置（bookskill 表：书id -> [{skid,idx}]），没有返回-1
    /// </summary>
    public int GetBookSkillIdx(int bkid, int skid)
    {
        Variant book = Item("bookskill", bkid);
        // The loop guard also covers a missing book and a book that is not an array, and in both
        // cases the result is -1.
        for (int i = 0; book != null && book.isArr && i < book._arr.Count; i++)
        {
            // The first entry whose skid matches wins, and its idx field is returned.
            if (Field(book._arr[i], "skid")._int == skid)
            {
                return Field(book._arr[i], "idx")._int;
            }
        }
        return -1;
    }

    /// <summary>
    /// 技能书里第 idx 个技能 {skid,idx}，idx 小于0时返回整本书的技能数组
    /// </summary>
    public Variant GetBookSkillForIndex(int bkid, int idx)
    {
        Variant book = Item("bookskill", bkid);
        // A missing book returns null; a negative idx returns the book array itself.
        if (book == null || idx < 0)
        {
            return book;
        }
        // idx is an array position, not the idx field stored in the entries.
        return book[idx];
    }

    /// <summary>
    /// 升级提示的技能书（lvlupbook 表：职业 -> [ {lvl,camp,bkid,bk_lvl} ]），取等级不超过 lvl 的最后一项
    /// </summary>
    public Variant GetLvlupBookdata(long carr, long camp, long lvl)
    {
        List<Variant> items = Values(Item("lvlupbook", carr));
        Variant ret = null;
        for (int i = 0; i < items.Count; i++)
        {
            // The loop does not stop at the first match, so the last matching entry in list order
            // is kept: with entries at lvl 10, 30 and 50 and lvl 40, the 30 entry is returned.
            // This equals the highest level not above lvl only if the list is sorted by lvl.
            if (CampMatch(items[i], camp) && Field(items[i], "lvl")._int64 <= lvl)
            {
                ret = items[i];
            }
        }
        return ret;
    }

    /// <summary>
    /// 爵位(泰坦)技能（nobility 表：爵位 -> 职业 -> {skills:[技能id...], color:{阵营:颜色}}）
    /// 返回 技能位 -> 技能id
    /// </summary>
    public Dictionary<uint, uint> GetNobilitySkill(long noblv, long carr)
    {
        Dictionary<uint, uint> ret = new Dictionary<uint, uint>();
        int[] skills = GetNobilitySkillID(noblv, carr);
        for (int i = 0; i < skills.Length; i++)
        {
            // Slot keys are positions in the skills array: skills [201, 305] give {0:201, 1:305}.
            ret[(uint)i] = (uint)skills[i];
        }
        return ret;
    }

    public int[] GetNobilitySkillID(long noblv, long carr)
    {
        Variant n = Item("nobility", noblv);
        if (n == null || !n.ContainsKey((int)carr))
        {
            return new int[0];
        }
        // Only the skills field of the job's entry is read; the color field in the same entry is
        // not used here.
        return IntList(n[(int)carr]["skills"]).ToArray();
    }

    /// <summary>
    /// 爵位名字颜色（nobilitycolor 表：爵位 -> 阵营 -> 颜色码）
    /// </summary>
    public string getNobilityColor(long camp, long level)
    {
        Variant n = Item("nobilitycolor", level);
        if (n == null)
        {
            return string.Empty;
        }
        // A plain string colour applies to every camp; otherwise the camp key is needed, with no
        // fallback to 0.
        if (n.isStr)
        {
            return n._str;
        }
        return n.ContainsKey((int)camp) ? n[(int)camp]._str : string.Empty;
    }

    #endregion

    #region 物品

    /// <summary>
    /// 按功能找物品（features 表：功能名 -> 物品id），如 "live" 复活道具
    /// </summary>
    public uint get_itemId_byFeatures(string feature)
    {
        Variant v = Item("features", feature);
        return v == null ? 0 : v._uint;
    }

    /// <summary>
    /// 任务对话面板上显示的奖励物品（mispanelhide 表：不显示的物品id列表）
    /// </summary>
    public bool isShowInMisPanel(long tpid)
    {
        // The check is negated, so an item is shown unless it appears in mispanelhide, and every
        // item is shown when that section is missing.
        return !InList(Section("mispanelhide"), tpid);
    }

    /// <summary>
    /// 掉落包（dropitmpkg 表：包id -> {itm:[...]}）
    /// </summary>
    public Variant GetDropItmpkg(long dpid)
    {
        return Item("dropitmpkg", dpid);
    }

    /// <summary>
    /// 坐骑物品对应的坐骑（ride 表：物品id -> {obj}）
    /// </summary>
    public Variant GetRideObj(int tpid)
    {
        return Item("ride", tpid);
    }

    /// <summary>
    /// 自动拾取的物品（autopick 表：类型 -> 物品id列表）
    /// </summary>
    public string[] GetAutoPickItems(string type)
    {
        return StrList(Item("autopick", type));
    }

    /// <summary>
    /// 商城链中显示的物品（mdlgchain 表：类型 -> [物品id...]），取第 idx 个（从1起）
    /// </summary>
    public int getMdlg_Chainof_show_item(string type, int idx)
    {
        List<int> items = IntList(Item("mdlgchain", type));
        // idx counts from 1: with [5, 7, 9], idx 2 gives 7, and idx 0 or 4 gives 0.
        if (idx < 1 || idx > items.Count)
        {
            return 0;
        }
        return items[idx - 1];
    }

    /// <summary>
    /// VIP 卡物品（commonconf vip_need_itm）
    /// </summary>
    public uint GetVipNeedItm()
    {
        Variant v = GetCommonConf("vip_need_itm");
        return v == null ? 0 : v._uint;
    }

    /// <summary>
    /// VIP 奖励（vipawd 表：阵营 -> 性别 -> 职业 -> "物品id,..."），没有时返回null
    /// </summary>
    public string[] GetClientVipAwd(int camp, int sex, long carr)
    {
        Variant c = Item("vipawd", camp);
        // Each of camp, sex and job must be present; the first missing level returns null, not an
        // empty array.
        if (c == null || !c.ContainsKey(sex))
        {
            return null;
        }
        Variant s = c[sex];
        if (!s.ContainsKey((int)carr))
        {
            return null;
        }
        return StrList(s[(int)carr]);
    }

    /// <summary>
    /// 符石答题的额外奖励（fushiaward 表：物品id列表）
    /// </summary>
    public List<int> GetFuShiExtraAward()
    {
        Variant v = Section("fushiaward");
        // A missing section gives null rather than an empty list, so callers must check for null.
        return v == null ? null : IntList(v);
    }

    /// <summary>
    /// 养成(披风、武器外观)每条线的配置（edu 表：养成id -> 线 -> {...}）
    /// </summary>
    public Variant GetEduConfByIdAndLine(long id, long line)
    {
        Variant e = Item("edu", id);
        if (e == null || !e.ContainsKey((int)line))
        {
            return null;
        }
        return e[(int)line];
    }

    /// <summary>
    /// 养成线的外观物品id（不检查是否激活）
    /// </summary>
    public uint GetEduTpidNoChk(long id, long line)
    {
        Variant conf = GetEduConfByIdAndLine(id, line);
        // A missing line or a line without tpid gives 0.
        if (conf == null || !conf.ContainsKey("tpid"))
        {
            return 0;
        }
        return Field(conf, "tpid")._uint;
    }

    #endregion

    #region 任务、NPC

    /// <summary>
    /// 自动任务配置
    /// </summary>
    public Variant GetAutoMis()
    {
        return Section("automis");
    }

    /// <summary>
    /// 任务的快捷操作链接（misaction 表：任务id -> {act}）
    /// </summary>
    public Variant GetMisAction(int misid)
    {
        return Item("misaction", misid);
    }

    /// <summary>
    /// 主线任务的副本链接（mislinks 表：任务id -> {link:[...]}）
    /// </summary>
    public Variant GetMisLinksById(int misid)
    {
        return Item("mislinks", misid);
    }

    /// <summary>
    /// 只显示标题的任务（onlyshowmis 表：任务id -> {...}）
    /// </summary>
    public Variant GetOnlyShowMissObj(long misid)
    {
        return Item("onlyshowmis", misid);
    }

    /// <summary>
    /// 任务追踪按等级显示的配置
    /// </summary>
    public Variant GetMisTrackShowLevel()
    {
        return Section("mistrackshowlvl");
    }

    /// <summary>
    /// 帮派等级对应的日常任务（clanlvlrmis 表：类型 -> "任务id,..."）
    /// </summary>
    public string[] GetClanLvlRmis(int type)
    {
        Variant v = Item("clanlvlrmis", type);
        return v == null ? null : StrList(v);
    }

    /// <summary>
    /// NPC 功能（npcfun 表：npcid -> {fun:[...]}）
    /// </summary>
    public Variant GetNpcFunData(long npcid)
    {
        return Item("npcfun", npcid);
    }

    /// <summary>
    /// NPC 的副本入口（npclentry 表：npcid -> {entergrp:[组id]}）
    /// </summary>
    public Variant get_npcLentry(int npcid)
    {
        return Item("npclentry", npcid);
    }

    /// <summary>
    /// 副本组（lvlgrp 表：组id -> {lvls:"副本id,..."}）
    /// </summary>
    public Variant GetLvlGrp(int grp)
    {
        return Item("lvlgrp", grp);
    }

    /// <summary>
    /// 副本里的 NPC 配置（npclevel 表：副本id -> {misdesc, npc:{npcid -> {...}}}）
    /// </summary>
    public Variant GetNpcLevelConf(long ltpid)
    {
        return Item("npclevel", ltpid);
    }

    public Variant GetNpcLevelData(long ltpid, int npcid)
    {
        Variant lv = GetNpcLevelConf(ltpid);
        if (lv == null || !lv.ContainsKey("npc") || !lv["npc"].ContainsKey(npcid))
        {
            return null;
        }
        return lv["npc"][npcid];
    }

    /// <summary>
    /// 跨图移动是否飞过去（misusecross 表：跨图点id列表）
    /// </summary>
    public bool IsMisUseCross(int crossid)
    {
        return InList(Section("misusecross"), crossid);
    }

    /// <summary>
    /// 跨图点的碰撞配置（crosscollision 表：跨图点id -> {...}）
    /// </summary>
    public Variant GetCrossCollisionConf(int crossid)
    {
        return Item("crosscollision", crossid);
    }

    #endregion

    #region 地图、副本

    /// <summary>
    /// 地图的镜头设置（mapcamera 表：地图id -> [距离, 高度, 角度]）
    /// </summary>
    public List<float> GetMapCameraSetConfig(long mapid)
    {
        Variant v = Item("mapcamera", mapid);
        if (v == null)
        {
            return null;
        }
        List<float> ret = new List<float>();
        string[] items = StrList(v);
        for (int i = 0; i < items.Length; i++)
        {
            float f;
            // Parsing uses the invariant culture, so "1.5" reads the same on any device locale. A
            // failed parse leaves f at 0 and still adds it, which keeps later values at their
            // positions: "12,3.5,x" would give [12, 3.5, 0].
            float.TryParse(items[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f);
            ret.Add(f);
        }
        return ret;
    }

    /// <summary>
    /// 两张地图之间切换时是否播放扭曲效果（distortmap 表：[{from,to}]，0表示任意地图）
    /// </summary>
    public bool IsDistortingMapChange(long from, long to)
    {
        List<Variant> items = Values(Section("distortmap"));
        for (int i = 0; i < items.Count; i++)
        {
            uint f = Field(items[i], "from")._uint;
            uint t = Field(items[i], "to")._uint;
            // 0 in from or to matches any map: {from:0,to:5} fires for every move into map 5. The
            // first matching rule returns true.
            if ((f == 0 || f == from) && (t == 0 || t == to))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 世界地图列表（worldmap 表：[{mapid,...}]）
    /// </summary>
    public List<Variant> getAllWorldmap()
    {
        return Values(Section("worldmap"));
    }

    /// <summary>
    /// 世界 BOSS（worldboss 表：[{mid,mapid,ltpid,diff,camp,x,y,transpos,level,...}]）
    /// </summary>
    public Variant getWorldBossConfById(int mid, RoleInfo role)
    {
        List<Variant> items = Values(Section("worldboss"));
        Variant first = null;
        for (int i = 0; i < items.Count; i++)
        {
            // Entries for other monsters are skipped; the first entry for mid is kept as the
            // result to use when no camp matches.
            if (Field(items[i], "mid")._int != mid)
            {
                continue;
            }
            if (first == null)
            {
                first = items[i];
            }
            // An entry matching the role's camp is returned at once; with a null role the first
            // entry for mid is returned.
            if (role != null && CampMatch(items[i], role.camp))
            {
                return items[i];
            }
        }
        return first;
    }

    /// <summary>
    /// 副本 ltpid（难度 diff）里地图 mapid 上的世界 BOSS
    /// </summary>
    public List<Variant> getWorldBossConfByLtpid(long mapid, long ltpid, long diff, RoleInfo role)
    {
        List<Variant> ret = new List<Variant>();
        List<Variant> items = Values(Section("worldboss"));
        for (int i = 0; i < items.Count; i++)
        {
            Variant b = items[i];
            // Both map and level must match; the parameters are long and are compared with the
            // uint fields.
            if (Field(b, "mapid")._uint != mapid || Field(b, "ltpid")._uint != ltpid)
            {
                continue;
            }
            // diff is only checked when the entry has it, so an entry without diff matches every
            // difficulty.
            if (b.ContainsKey("diff") && Field(b, "diff")._uint != diff)
            {
                continue;
            }
            if (role != null && !CampMatch(b, role.camp))
            {
                continue;
            }
            ret.Add(b);
        }
        return ret;
    }

    /// <summary>
    /// 野外地图 mapid 上的世界 BOSS（不在副本里的）
    /// </summary>
    public List<Variant> getWorldBossConfByMapId(long mapid, RoleInfo role)
    {
        List<Variant> ret = new List<Variant>();
        List<Variant> items = Values(Section("worldboss"));
        for (int i = 0; i < items.Count; i++)
        {
            Variant b = items[i];
            // Entries with a nonzero ltpid belong to a level and are left out; a missing ltpid or
            // ltpid 0 counts as field.
            if (Field(b, "mapid")._uint != mapid || (b.ContainsKey("ltpid") && Field(b, "ltpid")._uint != 0))
            {
                continue;
            }
            if (role != null && !CampMatch(b, role.camp))
            {
                continue;
            }
            ret.Add(b);
        }
        return ret;
    }

    /// <summary>
    /// 世界掉落（worlddrop 表：[{tpid,mapid,camp}]），按阵营
    /// </summary>
    public Variant GetWorldDropConf(int camp)
    {
        // The result is always an array Variant, empty when nothing matches or the section is
        // missing.
        Variant ret = new Variant();
        ret.setToArray();
        List<Variant> items = Values(Section("worlddrop"));
        for (int i = 0; i < items.Count; i++)
        {
            if (CampMatch(items[i], camp))
            {
                ret.pushBack(items[i]);
            }
        }
        return ret;
    }

    /// <summary>
    /// 跨服击杀怪物（kfkillmon 表：怪物id -> {tar:[阵营 -> {mapid,x,y}]}）
    /// </summary>
    public Variant GetKfKillMonConf(long mid)
    {
        return Item("kfkillmon", mid);
    }

    /// <summary>
    /// 中立(多人)副本（multilvl 表：[{ltpid,mode,camp,diff:[{lvl,mapid}],...}]），按阵营
    /// </summary>
    public List<Variant> GetMultilvlInfo(int camp)
    {
        List<Variant> ret = new List<Variant>();
        List<Variant> items = Values(Section("multilvl"));
        for (int i = 0; i < items.Count; i++)
        {
            // This filter reads showcamp: 0 shows the entry to every camp, and any other value
            // shows it only to that camp.
            int showcamp = Field(items[i], "showcamp")._int;
            if (showcamp == 0 || showcamp == camp)
            {
                ret.Add(items[i]);
            }
        }
        return ret;
    }

    public Variant GetMultiLvlConf(int ltpid, int camp)
    {
        // Only entries visible to camp are searched, so a level whose showcamp is another camp
        // returns null even if its ltpid matches.
        List<Variant> items = GetMultilvlInfo(camp);
        for (int i = 0; i < items.Count; i++)
        {
            if (Field(items[i], "ltpid")._int == ltpid)
            {
                return items[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 禁地（sinisterzone 表：id -> 阵营 -> {ltpid,...}）
    /// </summary>
    public Variant GetSinisterZoneInfo(int id, int camp)
    {
        Variant z = Item("sinisterzone", id);
        if (z == null)
        {
            return null;
        }
        if (z.isuintdct)
        {
            // A camp-keyed node gives the camp's entry, else key 0, else null; any other node is
            // returned whole for all camps.
            return z.ContainsKey(camp) ? z[camp] : (z.ContainsKey(0) ? z[0] : null);
        }
        return z;
    }

    /// <summary>
    /// 单人副本分组（singlelvl 表：类型 -> [{ltpid:"副本id,..."}]）
    /// </summary>
    public Variant GetSinglelvlInfos(int type)
    {
        return Item("singlelvl", type);
    }

    /// <summary>
    /// 自动进副本（autotolevel 表：副本id -> {...}）
    /// </summary>
    public Variant GetAutoToLevel(long ltpid)
    {
        return Item("autotolevel", ltpid);
    }

    /// <summary>
    /// 进副本后自动挂机的副本（autogamelvl 表：副本id -> {...}）
    /// </summary>
    public Variant GetAutogameLvl(long ltpid)
    {
        return Item("autogamelvl", ltpid);
    }

    /// <summary>
    /// 挂机链接（autogamelinks 表：[...]）
    /// </summary>
    public Variant GetAutogameLinks()
    {
        return Section("autogamelinks");
    }

    /// <summary>
    /// 进副本需要买的增益（lvlbuybuff 表：副本id -> {...}）
    /// </summary>
    public Variant lvl_need_buy_buff(long ltpid)
    {
        return Item("lvlbuybuff", ltpid);
    }

    /// <summary>
    /// 副本开启的PK模式（lvlpkmode 表：副本id -> {...}）
    /// </summary>
    public Variant GetOpenPKModeConf(int ltpid)
    {
        return Item("lvlpkmode", ltpid);
    }

    /// <summary>
    /// 进副本时隐藏全部界面（hidallui 表：副本id列表）
    /// </summary>
    public bool GetHidAllUI(int ltpid)
    {
        return InList(Section("hidallui"), ltpid);
    }

    /// <summary>
    /// 副本指引（lvldir 表）
    /// </summary>
    public Variant GetLvlDirIds()
    {
        return Section("lvldir");
    }

    /// <summary>
    /// 特殊击杀副本（spvkmlvl 表：副本id -> {fin_check:[{km:[...]}]}）
    /// </summary>
    public Variant getSpVkmLvlObj(NetSocket.Request.s2c_enter_lvl_res data)
    {
        if (data == null)
        {
            return null;
        }
        // A null enter result returns null before the lookup; otherwise the lookup uses the ltpid
        // from the enter result.
        return Item("spvkmlvl", data.ltpid);
    }

    #endregion

    #region 活动

    /// <summary>
    /// 开服活动列表（kfact 表：[{type,id,...}]）
    /// </summary>
    public Variant GetKfActConf()
    {
        return ActList("kfact");
    }

    /// <summary>
    /// 合服活动列表（hfact 表）
    /// </summary>
    public Variant GetHfActConf()
    {
        return ActList("hfact");
    }

    /// <summary>
    /// 常规活动列表（act1 表）
    /// </summary>
    public Variant GetAct1Conf()
    {
        return ActList("act1");
    }

    /// <summary>
    /// 限购活动列表（shoppingact 表）
    /// </summary>
    public Variant GetActShopingConf()
    {
        return Section("shoppingact");
    }

    public Variant GetKfActCliConf(string type, uint id)
    {
        return FindAct(GetKfActConf(), type, id, 0);
    }

    public Variant GetHfActCliConf(string type, uint id, int camp)
    {
        return FindAct(GetHfActConf(), type, id, camp);
    }

    public Variant GetComActCliConf(string type, uint id, int camp)
    {
        return FindAct(GetAct1Conf(), type, id, camp);
    }

    /// <summary>
    /// A missing section becomes an empty array, so the Get...Conf methods never return null and
    /// FindAct simply finds nothing.
    /// </summary>
    private Variant ActList(string section)
    {
        Variant sec = Section(section);
        if (sec != null)
        {
            return sec;
        }
        Variant empty = new Variant();
        empty.setToArray();
        return empty;
    }

    /// <summary>
    /// 活动列表中类型和id都对上的项；有分阵营id(camp:[{id1,id2}])的按阵营取id
    /// </summary>
    private static Variant FindAct(Variant list, string type, uint id, int camp)
    {
        List<Variant> items = Values(list);
        for (int i = 0; i < items.Count; i++)
        {
            Variant act = items[i];
            if (Field(act, "type")._str != type)
            {
                continue;
            }
            uint actid = Field(act, "id")._uint;
            // A camp override applies only when camp is above 0 and the first camp entry holds
            // "id" plus the camp number: with camp 2 and camp:[{id2:305}], 305 is compared instead
            // of id. Opening-server activities pass camp 0 and so always use id.
            if (camp > 0 && act.ContainsKey("camp") && act["camp"].Count > 0 && act["camp"][0].ContainsKey("id" + camp))
            {
                actid = act["camp"][0]["id" + camp]._uint;
            }
            // Both type and the chosen id must match, and the first such activity in list order is
            // returned.
            if (actid == id)
            {
                return act;
            }
        }
        return null;
    }

    #endregion
}
