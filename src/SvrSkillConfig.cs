/*
 * Reads skill, skill-book, state and bless rows from the svr_skill configuration and derives
 * single values from them, falling back to 0 or an empty string when a row or field is absent. The
 * mana cost comes from the skill's lowest configured level, found by LowestLevel. get_qigong_skill
 * scans the whole skill table to build unlearned entries for one transfer level and profession.
 */
using System;
using System.Collections.Generic;
using Cross;

/// <summary>
/// 服务器技能配置（svr_skill）
/// skill 表：技能id -> {id,icon,skill_type,tag_tp,carr,carr_lvl,qexp_maxlvl,lv:{等级 -> {mp_c,att,...}}}
/// book 表：技能书id -> {icon,bk_type,skill_carr_type,carr_lvl,bk_lvl:{序号 -> {lvl,bk_skill:[...]}}}
/// state 表：状态id -> {name,...}；bless 表：祝福id -> {name,...}
/// </summary>
public class SvrSkillConfig : BaseConfig
{
    public Variant get_skill_conf(int skid)
    {
        return Item("skill", skid);
    }

    public Variant get_book_conf(int bkid)
    {
        return Item("book", bkid);
    }

    public Variant get_state_desc(int id)
    {
        return Item("state", id);
    }

    public Variant get_bless_data(int id)
    {
        return Item("bless", id);
    }

    /// <summary>
    /// 技能图标名，没有配置时为空串
    /// </summary>
    public string GetSkillIconName(int skid)
    {
        Variant conf = get_skill_conf(skid);
        if (conf == null || !conf.ContainsKey("icon"))
        {
            return string.Empty;
        }
        return Field(conf, "icon")._str;
    }

    /// <summary>
    /// 技能书图标名
    /// </summary>
    public string GetbookSkillIconName(int bkid)
    {
        Variant conf = get_book_conf(bkid);
        if (conf == null || !conf.ContainsKey("icon"))
        {
            return string.Empty;
        }
        return Field(conf, "icon")._str;
    }

    /// <summary>
    /// 技能的施放目标类型：0自身 1目标 2地面
    /// </summary>
    public int get_skill_tag_tp_by_skillid(int skid)
    {
        Variant conf = get_skill_conf(skid);
        if (conf == null || !conf.ContainsKey("tag_tp"))
        {
            return 0;
        }
        return Field(conf, "tag_tp")._int;
    }

    /// <summary>
    /// 技能施放消耗的法力（技能最低一级的 mp_c）
    /// </summary>
    public int get_skill_mp_cost_by_skillid(int skid)
    {
        // LowestLevel returns null both for a missing skill and for a missing lv, so either case
        // falls through to the 0 cost below.
        Variant lv = LowestLevel(get_skill_conf(skid));
        if (lv == null || !lv.ContainsKey("mp_c"))
        {
            return 0;
        }
        return Field(lv, "mp_c")._int;
    }

    /// <summary>
    /// 用历练(qexp)能把气功技能升到的最高等级：配置 qexp_maxlvl，没有时为技能的等级数
    /// </summary>
    public int get_qexp_max_qigong_lvl(int skid)
    {
        Variant conf = get_skill_conf(skid);
        if (conf == null)
        {
            return 0;
        }
        if (conf.ContainsKey("qexp_maxlvl"))
        {
            return Field(conf, "qexp_maxlvl")._int;
        }
        // Without qexp_maxlvl the cap is the number of entries in lv, so lv holding levels 1 to 5
        // gives 5.
        return conf.ContainsKey("lv") ? conf["lv"].Count : 0;
    }

    /// <summary>
    /// 某转职等级开放的气功技能（skill 表中 carr_lvl 相同、职业相同的技能，未学时等级为0）
    /// </summary>
    public List<skillsInfo> get_qigong_skill(int carrlvl, long carr)
    {
        List<skillsInfo> ret = new List<skillsInfo>();
        List<Variant> skills = Values(Section("skill"));
        for (int i = 0; i < skills.Count; i++)
        {
            Variant conf = skills[i];
            if (!conf.ContainsKey("carr_lvl") || Field(conf, "carr_lvl")._int != carrlvl)
            {
                continue;
            }
            // A missing carr or carr 0 opens the skill to every profession; for carr 2, a skill
            // with carr 0 or 2 is kept and one with carr 3 is skipped.
            if (conf.ContainsKey("carr") && Field(conf, "carr")._int != 0 && Field(conf, "carr")._int != carr)
            {
                continue;
            }
            skillsInfo info = new skillsInfo();
            info.skid = Field(conf, "id")._uint;
            info.sklvl = 0;
            info.carr_lvl = (uint)carrlvl;
            ret.Add(info);
        }
        return ret;
    }

    private static Variant LowestLevel(Variant conf)
    {
        if (conf == null || !conf.ContainsKey("lv"))
        {
            return null;
        }
        Variant lvs = conf["lv"];
        // When lv is keyed by level number, the smallest key is used, so keys {3,1,2} give lv[1];
        // an empty dictionary leaves min at int.MaxValue and returns null. Otherwise the first
        // indexed entry is taken.
        if (lvs.isuintdct)
        {
            int min = int.MaxValue;
            foreach (int k in lvs._uintdct.Keys)
            {
                min = Math.Min(min, k);
            }
            return min == int.MaxValue ? null : lvs[min];
        }
        return lvs.Count > 0 ? lvs[0] : null;
    }
}
