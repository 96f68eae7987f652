/*
 * Keeps the other players who are in view. Each s2c_player_enter_zone entry is stored by cid. It
 * is then spawned at once, or queued while the map is changing and spawned later by
 * OnChangeMapFin. SpawnPlayer reuses the controller already held for an iid, or creates a
 * GameObject with a RemotePlayerController and registers it by iid here and by iid and cid in
 * PlayerManager's recipient tables. OnRemotePlayerLeave removes those entries again, and Dispose
 * does so for every controller. Info queries go out as c2s_query_ply_info. Each reply is cached by
 * cid, updates the stored enter data, fires a one-shot callback for that cid and then calls
 * RunFunRefresh.
 */
using System;
using System.Collections.Generic;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 进入视野的其他玩家（s2c_player_enter_zone 里的一项）
/// </summary>
public class RemotePlayerEnter
{
    public uint iid;
    public uint cid;
    public string name;
    public uint level;
    public uint carr;
    public uint sex;
    public uint camp;
    public uint carrlvl;
    /// <summary>位置（厘米）</summary>
    public uint x;
    public uint y;
    public uint speed;
    public int hp;
    public int max_hp;
    public uint teamid;
    public uint vip;
    public uint noblv;
    public bool nobshow;
    public List<msg_state_par> states;
    /// <summary>身上装备的外观（装备模板id、外观模型、部位）</summary>
    public List<EquipIn> eqp;
}

/// <summary>
/// 其他玩家的资料（附近玩家列表、组队邀请等读取）
/// </summary>
public class RemotePlayerInfo
{
    public uint iid;
    public uint cid;
    public string name;
    public uint level;
    public uint carr;
    public uint sex;
    public uint camp;
    public uint carrlvl;
    public uint teamid;
    public uint vip;
    public uint noblv;
    public bool nobshow;
    /// <summary>进入视野时的位置（米）</summary>
    public Vector3 pos;

    /// <summary>
    /// Copies only the identity and appearance fields plus the position; speed and hp stay on the
    /// enter data and reach the attributes through FillAttr.
    /// </summary>
    public void SetFrom(RemotePlayerEnter p)
    {
        iid = p.iid;
        cid = p.cid;
        name = p.name;
        level = p.level;
        carr = p.carr;
        sex = p.sex;
        camp = p.camp;
        carrlvl = p.carrlvl;
        teamid = p.teamid;
        vip = p.vip;
        noblv = p.noblv;
        nobshow = p.nobshow;
        // Map x and y are centimetres on the ground plane, so they become metres at height 0:
        // x=1250 and y=300 give (12.5, 0, 3).
        pos = new Vector3(p.x / 100f, 0, p.y / 100f);
    }

    /// <summary>养成外观变了（s2c_ply_msg tp=83）：交给这个玩家的角色属性</summary>
    public void SetEduMod(s2c_ply_msg data)
    {
        RemotePlayerController rpc;
        // Nothing happens if the manager is gone, the iid was never spawned, or the stored
        // controller has been destroyed.
        if (RemotePlayerManager.Instance != null && RemotePlayerManager.Instance.RemotePlayerControllers.TryGetValue(iid, out rpc) && rpc != null)
        {
            rpc.components.attr.mBaseAttrib.SetEduMod(data);
        }
    }

    /// <summary>把资料和进入视野时的血量、速度填进角色属性</summary>
    public void FillAttr(BaseAttrInfo attr, RemotePlayerEnter p)
    {
        attr.iid = iid;
        attr.cid = cid;
        attr.name = name;
        attr.level = level;
        attr.carr = (int)carr;
        attr.sex = sex;
        attr.camp = camp;
        attr.carrlvl = (int)carrlvl;
        attr.teamid = teamid;
        attr.pos = pos;
        // With a null p, speed, max_hp and hp on attr keep whatever values they already had.
        if (p != null)
        {
            attr._speed = p.speed;
            attr.max_hp = p.max_hp;
            attr.hp = p.hp;
        }
    }
}

/// <summary>
/// 其他玩家的管理：进出视野时生成/销毁，按 iid、cid 查找，查询玩家信息
/// </summary>
public class RemotePlayerManager : MonoBehaviour
{
    private static RemotePlayerManager _instance;

    public GameObject remotePlayerParent;

    /// <summary>iid → 玩家</summary>
    public Dictionary<uint, RemotePlayerController> RemotePlayerControllers = new Dictionary<uint, RemotePlayerController>();
    /// <summary>iid → 玩家属性</summary>
    public Dictionary<uint, RemotePlayerInfo> RemotePlayerInfos = new Dictionary<uint, RemotePlayerInfo>();
    /// <summary>cid → 进入视野时的数据</summary>
    private readonly Dictionary<uint, RemotePlayerEnter> enterByCid = new Dictionary<uint, RemotePlayerEnter>();
    /// <summary>换地图期间先缓存要生成的玩家</summary>
    private readonly List<RemotePlayerEnter> waitingSpawn = new List<RemotePlayerEnter>();
    /// <summary>cid → 查询玩家信息的回调（回复到达时调用）</summary>
    public Dictionary<uint, Action<uint, s2c_query_ply_info_res>> backActlist = new Dictionary<uint, Action<uint, s2c_query_ply_info_res>>();
    /// <summary>查询过的玩家信息缓存</summary>
    private readonly Dictionary<uint, s2c_query_ply_info_res> queried = new Dictionary<uint, s2c_query_ply_info_res>();

    public static RemotePlayerManager Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
        MessageDispatch.Dispatcher.Register<s2c_player_enter_zone>(OnPlayerEnterZone);
        MessageDispatch.Dispatcher.Register<s2c_query_ply_info_res>(OnQueryPlyInfoRes);
    }

    void OnDestroy()
    {
        MessageDispatch.Dispatcher.Unregister<s2c_player_enter_zone>(OnPlayerEnterZone);
        MessageDispatch.Dispatcher.Unregister<s2c_query_ply_info_res>(OnQueryPlyInfoRes);
        // Only clear the static if it still points here, so destroying an older instance does not
        // wipe a newer one that its own Awake has already set.
        if (_instance == this)
        {
            _instance = null;
        }
    }

    #region 进出视野

    public void OnPlayerEnterZone(s2c_player_enter_zone msg)
    {
        if (msg.plys == null)
        {
            return;
        }
        for (int i = 0; i < msg.plys.Count; i++)
        {
            RemotePlayerEnter p = msg.plys[i];
            // Null entries and the local player's own cid are skipped, so only other players are
            // spawned.
            if (p == null || p.cid == PlayerManager.characterInfo.cid)
            {
                continue;
            }
            // Recorded even during a map change, so get_player_by_cid and query replies can see a
            // player before it is spawned; a later enter for the same cid replaces the stored
            // entry.
            enterByCid[p.cid] = p;
            if (SystemManager.IsChangingMap)
            {
                // If a player enters twice during a map change, the player is queued twice; the
                // second SpawnPlayer call takes the reuse branch and does not create a second
                // object.
                waitingSpawn.Add(p);
            }
            else
            {
                SpawnPlayer(p);
            }
        }
    }

    public void SpawnPlayer(RemotePlayerEnter p)
    {
        RemotePlayerController rpc;
        // A controller already exists for this iid (re-entry), so the same object is refreshed and
        // repositioned. The indexer on RemotePlayerInfos relies on an info always being added and
        // removed together with its controller, as below and in OnRemotePlayerLeave.
        if (RemotePlayerControllers.TryGetValue(p.iid, out rpc) && rpc != null)
        {
            RemotePlayerInfos[p.iid].SetFrom(p);
            RemotePlayerInfos[p.iid].FillAttr(rpc.components.attr.mBaseAttrib, p);
            rpc.ReEnter();
            rpc.SetEntityPosition(new Vector3(p.x / 100f, 0, p.y / 100f));
            return;
        }
        RemotePlayerInfo info = new RemotePlayerInfo();
        info.SetFrom(p);
        GameObject go = new GameObject("remoteplayer_" + p.iid);
        // The parent is this manager's remotePlayerParent, else PlayerManager's, else none, which
        // leaves the object at the scene root.
        GameObject parent = remotePlayerParent != null ? remotePlayerParent : (PlayerManager.Instance != null ? PlayerManager.Instance.remotePlayerParent : null);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        rpc = go.AddComponent<RemotePlayerController>();
        // The controller and info are registered in both maps, and in PlayerManager's tables by
        // iid and by cid, before rpc.Spawn is called.
        RemotePlayerControllers[p.iid] = rpc;
        RemotePlayerInfos[p.iid] = info;
        if (PlayerManager.Instance != null)
        {
            PlayerManager.Instance.Recipients[p.iid] = rpc;
            PlayerManager.Instance.Recipients_ply[p.cid] = rpc;
        }
        rpc.Spawn(info, p);
    }

    public void OnChangeMapFin()
    {
        // Queued players are spawned in the order they arrived. The queue is cleared only after
        // all of them have been spawned.
        for (int i = 0; i < waitingSpawn.Count; i++)
        {
            SpawnPlayer(waitingSpawn[i]);
        }
        waitingSpawn.Clear();
    }

    public void OnRemotePlayerLeave(uint iid)
    {
        RemotePlayerController rpc;
        // The info is needed to find the cid, so the cid-keyed entries (enterByCid,
        // Recipients_ply) are removed only when both the controller and the info are known.
        if (RemotePlayerControllers.TryGetValue(iid, out rpc))
        {
            RemotePlayerInfo info;
            if (RemotePlayerInfos.TryGetValue(iid, out info))
            {
                enterByCid.Remove(info.cid);
                if (PlayerManager.Instance != null)
                {
                    PlayerManager.Instance.Recipients_ply.Remove(info.cid);
                }
            }
            // Both maps drop the iid before rpc.OnLeave runs, so the manager no longer finds the
            // leaving player during OnLeave.
            RemotePlayerControllers.Remove(iid);
            RemotePlayerInfos.Remove(iid);
            if (rpc != null)
            {
                rpc.OnLeave();
            }
        }
        // This runs even when no controller exists, so a player who leaves while still queued
        // during a map change is never spawned.
        waitingSpawn.RemoveAll(w => w.iid == iid);
        if (PlayerManager.Instance != null)
        {
            PlayerManager.Instance.Recipients.Remove(iid);
        }
    }

    /// <summary>清掉所有其他玩家（换地图、返回登录）</summary>
    public void Dispose()
    {
        // The keys are copied first because OnRemotePlayerLeave removes entries from
        // RemotePlayerControllers; enumerating the dictionary while removing from it would throw
        // InvalidOperationException.
        List<uint> iids = new List<uint>(RemotePlayerControllers.Keys);
        for (int i = 0; i < iids.Count; i++)
        {
            OnRemotePlayerLeave(iids[i]);
        }
        waitingSpawn.Clear();
    }

    #endregion

    public RemotePlayerEnter get_player_by_cid(uint cid)
    {
        RemotePlayerEnter p;
        // Returns null for a cid that is not in view, because TryGetValue leaves the out value at
        // its default.
        enterByCid.TryGetValue(cid, out p);
        return p;
    }

    public void UpdateHpChange(uint iid, msg_hpchange msg)
    {
        RemotePlayerController rpc;
        // Ignored for an unknown iid, a destroyed controller, a null message, or a player that
        // IsValidToSee rejects.
        if (RemotePlayerControllers.TryGetValue(iid, out rpc) && rpc != null && msg != null && rpc.IsValidToSee())
        {
            rpc.components.health.OnHpChange(msg);
        }
    }

    /// <summary>队伍变化后重新判断每个玩家的敌我（刷新名字颜色）</summary>
    public void UpdateAllPlayerAllianceType()
    {
        // Enumerates the dictionary directly, so UpdateAllianceType must not add or remove remote
        // players, or the loop throws.
        foreach (KeyValuePair<uint, RemotePlayerController> kv in RemotePlayerControllers)
        {
            if (kv.Value != null)
            {
                kv.Value.UpdateAllianceType();
            }
        }
    }

    #region 查询玩家信息

    /// <summary>
    /// 查询玩家信息，回复到达时回调 callBack(cid, 信息)。tp 查询用途；isCross 跨服查询；useCache 有缓存时直接回调
    /// </summary>
    public void GetPlayerInfoByCid(uint cid, Action<uint, s2c_query_ply_info_res> callBack, long tp, bool isCross = false, bool useCache = false)
    {
        s2c_query_ply_info_res cache;
        // With useCache and a cached reply, the callback runs at once and no request is sent.
        // Without a cached reply, a request is always sent.
        if (useCache && queried.TryGetValue(cid, out cache))
        {
            if (callBack != null)
            {
                callBack(cid, cache);
            }
            return;
        }
        if (callBack != null)
        {
            // There is one callback slot per cid: a second call for the same cid before the reply
            // arrives replaces the first callback, and only the latest one is called.
            backActlist[cid] = callBack;
        }
        SendQuery(cid, (int)tp, isCross);
    }

    public void query_ply_info(uint cid, int tp)
    {
        // Sends with no callback. The reply still refreshes the cache and the stored enter data
        // and triggers RunFunRefresh.
        SendQuery(cid, tp, false);
    }

    /// <summary>批量查询附近玩家的信息</summary>
    public void AskRemotePlayer(List<uint> cids)
    {
        if (cids == null)
        {
            return;
        }
        for (int i = 0; i < cids.Count; i++)
        {
            // One request per cid, each with tp 0 and no callback.
            SendQuery(cids[i], 0, false);
        }
    }

    private void SendQuery(uint cid, int tp, bool isCross)
    {
        c2s_query_ply_info msg = new c2s_query_ply_info();
        msg.cid = cid;
        msg.tp = tp;
        msg.cross = isCross;
        NetworkManager.ClientHandle.Send(msg);
    }

    public void OnQueryPlyInfoRes(s2c_query_ply_info_res msg)
    {
        // Every reply overwrites the cache, including replies to requests that did not ask for the
        // cache, so later useCache calls get the newest data.
        queried[msg.cid] = msg;
        RemotePlayerEnter p;
        if (enterByCid.TryGetValue(msg.cid, out p))
        {
            p.level = msg.level;
            p.camp = msg.camp;
            p.carr = msg.carr;
            p.carrlvl = msg.carrlvl;
            p.sex = msg.sex;
            // An empty name in a reply keeps the stored name; level, camp, carr, carrlvl and sex
            // are always overwritten.
            if (!string.IsNullOrEmpty(msg.name))
            {
                p.name = msg.name;
            }
        }
        Action<uint, s2c_query_ply_info_res> act;
        if (backActlist.TryGetValue(msg.cid, out act))
        {
            // The callback is removed before it is invoked. It is therefore one-shot, and a
            // callback that queries the same cid again can register a new callback without it
            // being erased here.
            backActlist.Remove(msg.cid);
            if (act != null)
            {
                act(msg.cid, msg);
            }
        }
        // Called for every reply, whether or not a callback was waiting for it.
        MsgManager.instance.RunFunRefresh();
    }

    #endregion
}
