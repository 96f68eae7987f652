/*
 * Data holders passed between the scene managers, plus two stack-backed object pools for delayed
 * hit effects. Allocate pops an object from the stack or makes a new one, then fills the fields it
 * sets. Release clears references and pushes the object back for reuse. The damage pool also
 * tracks which hp-change messages it handed out, and only those can return to its stack.
 */
using System;
using System.Collections.Generic;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 要生成的NPC（NpcManager.Spawn 的参数）
/// </summary>
public class NPCInfo
{
    public uint nid;
    /// <summary>朝向，以45度为单位</summary>
    public uint nr;
    public Vector3 pos;
    /// <summary>创建时间与存在时长（APP 计时器的毫秒），都大于0时到时自动移除</summary>
    public double ctm;
    public double dis_tm;
    /// <summary>生成完成后要执行的动作</summary>
    public Action doAction;
}

/// <summary>
/// 地图配置里的一个NPC
/// </summary>
public class Map_npcInfo
{
    public uint nid;
    public uint x;
    public uint y;
    public uint nr;
    public double ctm;
    public double dis_tm;
    public Action doAction;
    /// <summary>假的（只用于表现的）NPC</summary>
    public bool isVir;
}

/// <summary>
/// 怪物复活（s2c_monster_spawn）的数据，换地图期间先缓存
/// </summary>
public class MonsterRespawnInfo
{
    public uint mid;
    public uint iid;
    public uint respawntm;
    public int hp;
    public int max_hp;
    public uint ltpid;
    public uint speed;
    public uint x;
    public uint y;
}

/// <summary>
/// 升级前的属性（升级界面对比显示用）
/// </summary>
public class Temp_info
{
    public int hp;
    public int attack;
    public int def;
    public int skill_point;

    /// <summary>记下角色当前的属性</summary>
    public void Save(RoleInfo info)
    {
        // The level-up handler calls this before it overwrites the maxima, so these fields keep
        // the values from before the level change.
        hp = info.max_hp;
        attack = info.attack;
        def = info.defence;
        skill_point = info.qexp;
    }
}

/// <summary>
/// 延迟执行的一次表现（如分段伤害飘字），对象池复用
/// </summary>
public class DelayActPerformInfo
{
    private static readonly Stack<DelayActPerformInfo> _pool = new Stack<DelayActPerformInfo>();

    public uint iid;
    public float ActTime;
    public DelayActionType type;
    public object Data;
    /// <summary>已经执行过（不再执行，只等回收）</summary>
    public bool IsSent;

    public static DelayActPerformInfo Allocate(uint iid, float actTime, DelayActionType type, object data)
    {
        // Every field is set here, so a reused object carries nothing over from its previous use.
        DelayActPerformInfo info = _pool.Count > 0 ? _pool.Pop() : new DelayActPerformInfo();
        info.iid = iid;
        info.ActTime = actTime;
        info.type = type;
        info.Data = data;
        info.IsSent = false;
        return info;
    }

    public static void Release(DelayActPerformInfo info)
    {
        if (info == null)
        {
            return;
        }
        // Data is dropped so a pooled object does not keep its payload referenced.
        info.Data = null;
        info.IsSent = false;
        _pool.Push(info);
    }
}

/// <summary>
/// 分段伤害：把一次伤害拆成的各段（msg_hpchange），对象池复用
/// </summary>
public static class DelayDamageInfo
{
    private static readonly Stack<msg_hpchange> _pool = new Stack<msg_hpchange>();
    /// <summary>由本池分配、尚未回收的对象（服务器原样消息不回收）</summary>
    private static readonly HashSet<msg_hpchange> _allocated = new HashSet<msg_hpchange>();

    public static msg_hpchange Allocate(int dpadd, int hpadd, bool die, uint frm_iid, uint sid, uint hited, List<uint> criatk, bool dobdmg)
    {
        msg_hpchange hp = _pool.Count > 0 ? _pool.Pop() : new msg_hpchange();
        hp.dpadd = dpadd;
        hp.hpadd = hpadd;
        hp.die = die;
        hp.frm_iid = frm_iid;
        hp.sid = sid;
        hp.hited = hited;
        hp.criatk = criatk;
        hp.dobdmg = dobdmg;
        _allocated.Add(hp);
        return hp;
    }

    public static void Release(msg_hpchange hp)
    {
        // Remove fails for a message this pool did not allocate, such as one taken straight from
        // the server, and for one already released. Neither case reaches the stack.
        if (hp == null || !_allocated.Remove(hp))
        {
            return;
        }
        // Only criatk is cleared here; the next Allocate overwrites the other fields.
        hp.criatk = null;
        _pool.Push(hp);
    }
}
