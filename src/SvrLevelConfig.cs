/*
 * Answers dungeon and tower queries over the level, lvlmis, multilevel and clanter sections.
 * Per-difficulty lookups go through LevelMaps, which picks one difficulty's map list. FindLevelMap
 * searches every map of every difficulty of every level and returns the first id match. Tower
 * lookups scan lvlmis linearly or follow prelvlmis chains. Nothing is cached, so each call
 * rescans.
 */
using System;
using System.Collections.Generic;
using Cross;

/// <summary>
/// 服务器副本配置（svr_level）
/// level 表：副本id -> {tpid,tm,tm_out,diff_lvl:[难度 -> {lv,attchk,cost_ch,map:[{id,km_cnt,tm_out,awdfin}]}]}
/// lvlmis 表：爬塔关id -> {id,ltpid,prelvlmis,chapter,line}
/// multilevel 表：[{room,tpid}]；clanter 表：领地id -> {id,...}
/// </summary>
public class SvrLevelConfig : BaseConfig
{
    public Variant get_level_data(long ltpid)
    {
        return Item("level", ltpid);
    }

    /// <summary>
    /// 地图是否是副本里的地图
    /// </summary>
    public bool is_level_map(long mapid)
    {
        return FindLevelMap(mapid) != null;
    }

    /// <summary>
    /// 副本地图需要击杀的怪物数
    /// </summary>
    public int GetMonCntLeft(int mapid)
    {
        Variant map = FindLevelMap((uint)mapid);
        // 0 when no level holds the map or it lacks km_cnt.
        if (map == null || !map.ContainsKey("km_cnt"))
        {
            return 0;
        }
        return Field(map, "km_cnt")._int;
    }

    /// <summary>
    /// 副本某难度下的地图
    /// </summary>
    public Variant GetLevelMapById(long ltpid, int diff, long mapid)
    {
        List<Variant> maps = LevelMaps(ltpid, diff);
        for (int i = 0; i < maps.Count; i++)
        {
            if (Field(maps[i], "id")._uint == mapid)
            {
                return maps[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 副本某难度下地图 mapid 的下一张地图，最后一张时为null
    /// </summary>
    public Variant GetLevelNextMapById(long ltpid, int diff, long mapid)
    {
        List<Variant> maps = LevelMaps(ltpid, diff);
        // Stops one short of the end so the last map has no successor: with maps A, B, C, B gives
        // C and C gives null.
        for (int i = 0; i < maps.Count - 1; i++)
        {
            if (Field(maps[i], "id")._uint == mapid)
            {
                return maps[i + 1];
            }
        }
        return null;
    }

    /// <summary>
    /// 多人副本的房间
    /// </summary>
    public List<Variant> GetMultiLevel()
    {
        return Values(Section("multilevel"));
    }

    /// <summary>
    /// 帮派领地
    /// </summary>
    public Variant get_clan_territory(int id)
    {
        return Item("clanter", id);
    }

    #region 爬塔

    /// <summary>
    /// 副本对应的爬塔关，不是爬塔副本时为null
    /// </summary>
    public Variant get_levelmis_data(long ltpid)
    {
        List<Variant> items = Values(Section("lvlmis"));
        for (int i = 0; i < items.Count; i++)
        {
            // The first tower stage whose ltpid matches wins.
            if (Field(items[i], "ltpid")._uint == ltpid)
            {
                return items[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 爬塔关的总数
    /// </summary>
    public int get_levelmis_datalen()
    {
        return Values(Section("lvlmis")).Count;
    }

    public Variant get_levelmis_info(int id)
    {
        return Item("lvlmis", id);
    }

    /// <summary>
    /// 爬塔关所在的线
    /// </summary>
    public int GetlvlmisLine(long id)
    {
        Variant mis = get_levelmis_info((int)id);
        return mis == null ? 0 : Field(mis, "line")._int;
    }

    /// <summary>
    /// 爬塔关是本章的第几层：沿前置关(prelvlmis)往前数同一章的关
    /// </summary>
    public uint GetLevelMisFloor(Variant lvlmis)
    {
        if (lvlmis == null)
        {
            return 0;
        }
        // Counting starts at 1 for the stage itself, and each predecessor in the same chapter adds
        // one, so 103 → 102 → 101 → 0 in one chapter gives 3.
        uint floor = 1;
        string chapter = Field(lvlmis, "chapter")._str;
        Variant cur = lvlmis;
        HashSet<int> seen = new HashSet<int>();
        // A prelvlmis of 0 or less ends the chain, and seen stops the walk once a predecessor id
        // repeats, so a cyclic chain terminates.
        while (cur.ContainsKey("prelvlmis") && Field(cur, "prelvlmis")._int > 0 && seen.Add(Field(cur, "prelvlmis")._int))
        {
            Variant pre = get_levelmis_info(Field(cur, "prelvlmis")._int);
            // A missing predecessor or a chapter change ends the count.
            if (pre == null || Field(pre, "chapter")._str != chapter)
            {
                break;
            }
            floor++;
            cur = pre;
        }
        return floor;
    }

    #endregion

    private List<Variant> LevelMaps(long ltpid, int diff)
    {
        Variant lvl = get_level_data(ltpid);
        if (lvl == null || !lvl.ContainsKey("diff_lvl"))
        {
            // Empty list rather than null, so callers loop without a check.
            return new List<Variant>();
        }
        List<Variant> diffs = Values(lvl["diff_lvl"]);
        for (int i = 0; i < diffs.Count; i++)
        {
            // A difficulty with an lv field matches by lv, and one without matches by position, so
            // diff 2 matches lv 2, or the third entry when it has no lv. The first match that has
            // maps wins.
            if (diffs[i] != null && (diffs[i].ContainsKey("lv") ? Field(diffs[i], "lv")._int == diff : i == diff) && diffs[i].ContainsKey("map"))
            {
                return Values(diffs[i]["map"]);
            }
        }
        return new List<Variant>();
    }

    private Variant FindLevelMap(long mapid)
    {
        List<Variant> levels = Values(Section("level"));
        for (int l = 0; l < levels.Count; l++)
        {
            // Levels without difficulties are skipped.
            if (!levels[l].ContainsKey("diff_lvl"))
            {
                continue;
            }
            List<Variant> diffs = Values(levels[l]["diff_lvl"]);
            for (int d = 0; d < diffs.Count; d++)
            {
                if (diffs[d] == null || !diffs[d].ContainsKey("map"))
                {
                    continue;
                }
                List<Variant> maps = Values(diffs[d]["map"]);
                for (int m = 0; m < maps.Count; m++)
                {
                    // The first matching map across all levels is returned, so a map id shared by
                    // two levels resolves to the earlier one in Values order.
                    if (Field(maps[m], "id")._uint == mapid)
                    {
                        return maps[m];
                    }
                }
            }
        }
        return null;
    }
}
