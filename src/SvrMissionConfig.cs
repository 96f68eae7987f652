/*
 * Reads mission entries, filtering by camp with CampMatch for single and bulk lookups, plus
 * daily-order entries and mission names.
 */
using System;
using System.Collections.Generic;
using Cross;

/// <summary>
/// 服务器任务配置（svr_mission）
/// mission 表：任务id -> {id,name,camp,misline,rmis,accept,goal,awards,...}，camp 为0或没有时两个阵营都有
/// </summary>
public class SvrMissionConfig : BaseConfig
{
    /// <summary>
    /// 阵营 camp 的任务配置，不是这个阵营的任务时为null
    /// </summary>
    public Variant get_mission_conf(long misid, long camp)
    {
        Variant mis = Item("mission", misid);
        // Gives null both for a missing mission and for one CampMatch rejects.
        if (mis == null || !CampMatch(mis, camp))
        {
            return null;
        }
        return mis;
    }

    /// <summary>
    /// 阵营 camp 的全部任务配置
    /// </summary>
    public List<Variant> GetAllMissions(long camp)
    {
        // A new list is built on each call, so callers may change it freely.
        List<Variant> all = Values(Section("mission"));
        List<Variant> ret = new List<Variant>();
        for (int i = 0; i < all.Count; i++)
        {
            // Null entries are skipped, and order follows Values.
            if (all[i] != null && CampMatch(all[i], camp))
            {
                ret.Add(all[i]);
            }
        }
        return ret;
    }

    /// <summary>
    /// 日常（每日令）任务配置（rmis 表：id -> {id,type,dalycnt,attchk,rgld,ryb,rbndyb,qual:[{qual,exp_per}]}）
    /// </summary>
    public Variant get_rmis_conf(long rmis)
    {
        return Item("rmis", rmis);
    }

    /// <summary>
    /// 任务名
    /// </summary>
    public string getMisName(long misid)
    {
        Variant mis = Item("mission", misid);
        // There is no camp check here, and a missing mission or name gives an empty string rather
        // than null.
        if (mis == null || !mis.ContainsKey("name"))
        {
            return string.Empty;
        }
        return Field(mis, "name")._str;
    }
}
