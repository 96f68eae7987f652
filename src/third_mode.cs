using System.Collections.Generic;
using UnityEngine;

public class kf_info
{
    public int    id;
    /// <summary>
    /// Starts empty rather than null, so comparing or measuring it needs no null check unless null
    /// is assigned later.
    /// </summary>
    public string type = string.Empty;
    public long   act_over;
    public long   act_start;
    public int     cltm;
    public int     optm;
    /// <summary>
    /// A new entry counts as open until something sets this to false.
    /// </summary>
    public bool   isOpen = true;
    public int sort;
}

/// <summary>
/// 第一种数据结构，索引单个奖励条目，例如回忆 1
/// </summary>
public class first_mode
{
    public uint tid;
    public bool selfgot; // false 未领取 true 已领取
    public uint left_cnt;
    /// <summary>
    /// Both count strings start empty rather than null until they are assigned, so they can be
    /// displayed directly.
    /// </summary>
    public string left_cnt_str = string.Empty;
    public uint mon_cnt;
    public string mon_cnt_str = string.Empty;
    /// <summary>
    /// Starts empty rather than null, like the count strings.
    /// </summary>
    public string type = string.Empty;
    public bool canGet;
    public uint actid;
    public uint awdid;
    public uint rnk;
    public bool isCanGet;
    public bool isFin;
}

/// <summary>
///  第3种数据结构 字段索引的方法
/// </summary>
public class third_mode
{
    /// <summary>
    /// 活动是否结束
    /// </summary>
    public bool act_over;
    /// <summary>
    /// 已经找到奖励的条目信息
    /// </summary>
    public List<first_mode> encAwdState;
    /// <summary>
    /// 活动结束时间戳
    /// </summary>
    public uint expire_tm;
    /// <summary>
    /// 已领取的
    /// </summary>
    public List<first_mode> finAwdState;
    /// <summary>
    /// 活动类型
    /// </summary>
    public uint ractid;
    /// <summary>
    /// 上期的剩余充值
    /// </summary>
    public uint recrnkv;
    /// <summary>
    /// 排名起始值
    /// </summary>
    public uint rnkv;
    /// <summary>
    /// 排行榜总数
    /// </summary>
    public uint rnkvdist;
    /// <summary>
    /// 自己的排名
    /// </summary>
    public uint self_idx;
    /// <summary>
    /// 剩余充值
    /// </summary>
    public int fget = -9999999;
    /// <summary>
    /// 最大名次连接
    /// </summary>
    public List<top> top;
    /// <summary>
    /// 奖励总数
    /// </summary>
    public uint total_cnt;
    /// <summary>
    /// 是否领取
    /// </summary>
    public uint tp;
    /// <summary>
    /// 排名达成状态
    /// </summary>
    public List<pls> rnk_pls;
    /// <summary>
    /// 条目线
    /// </summary>
    public List<pls> pls;
}
