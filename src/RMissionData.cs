/*
 * Keeps one Variant record per daily mission id for the player. The records are created and
 * updated from s2c_rmis_res pushes handled by OnRmisRes. After each handled push, Mission is told,
 * using the rmis-type or the normal handler chosen by config type, and mission tracking is
 * refreshed. Queries combine a record with its config from svrMissionConfig. RefreshQualRmis sends
 * a c2s_rmis request, and any server update arrives back through OnRmisRes. ResetRmisInfo applies
 * the daily reset locally.
 */
using System.Collections.Generic;
using Cross;
using NetSocket.Request;

/// <summary>
/// 日常任务（每日令 rmis）数据：每种日常任务今天的次数、完成数、星级（品质）和当前分到的任务。
/// 服务器用 s2c_rmis_res 推送：tp=1 全量，tp=2 刷新星级/任务，tp=9 次数，tp=10 每日奖励是否已领。
/// 玩家的一种日常任务信息：{id, type, cnt, fincnt, dalyawd, misid, misids, quals:[rqual], appgoal}
/// （type 同配置：1 按剩余次数计，2 普通每日令，3 荣剑每日令；appgoal 为可刷新的星级项连同刷新花费）
/// </summary>
public class RMissionData
{
    /// <summary>
    /// Maps rmis id to a record. _getOrCreate starts each record with id, type, cnt, fincnt and
    /// misid, and the pushes add quals, appgoal, misids and dalyawd.
    /// </summary>
    protected Dictionary<int, Variant> _plyRmis = new Dictionary<int, Variant>();

    public RMissionData()
    {
        // Registering in the constructor means updates are handled from the moment an instance
        // exists.
        MessageDispatch.Dispatcher.Register<s2c_rmis_res>(OnRmisRes);
    }

    public void OnRmisRes(s2c_rmis_res data)
    {
        Variant info;
        switch (data.tp)
        {
            // A full push rebuilds quals from scratch through _setQuals, so quality entries the
            // server no longer sends are dropped.
            case 1:
                info = _getOrCreate((int)data.id);
                info["cnt"] = data.cnt;
                info["fincnt"] = data.fincnt;
                info["dalyawd"] = data.dalyawd;
                _setQuals(info, data.rqual);
                _setMisids(info, data.misids);
                break;
            case 2:
                info = _getOrCreate((int)data.id);
                // A cnt of 0 in this push keeps the previous count.
                if (data.cnt > 0)
                {
                    info["cnt"] = data.cnt;
                }
                // The single rqual is merged by id, and the other quality entries are kept.
                if (data.rqual_obj != null)
                {
                    List<rqual> one = new List<rqual>();
                    one.Add(data.rqual_obj);
                    _mergeQuals(info, one);
                }
                _setMisids(info, data.misids);
                break;
            case 9:
                info = _getOrCreate((int)data.id);
                info["cnt"] = data.cnt;
                info["fincnt"] = data.fincnt;
                break;
            case 10:
                info = _getOrCreate((int)data.id);
                info["dalyawd"] = data.dalyawd;
                break;
            // Unknown tp values return before the change notification, and each handled tp creates
            // the record if it is missing.
            default:
                return;
        }
        _onRmisChanged(data.id);
    }

    /// <summary>玩家某种日常任务的信息，没有时为null</summary>
    public Variant GetPlayerRmisInfo(int rmis)
    {
        Variant info;
        // Looking up a missing id returns null and does not create a record.
        return _plyRmis.TryGetValue(rmis, out info) ? info : null;
    }

    /// <summary>日常任务的类型（配置 type：2 普通每日令，3 荣剑每日令）</summary>
    public int GetRmisType(int rmis)
    {
        Variant conf = GetRmisDesc(rmis);
        // Unknown config gives 0, and _getOrCreate stores this value once when it creates the
        // record.
        return conf == null ? 0 : conf["type"]._int;
    }

    /// <summary>日常任务的配置</summary>
    public Variant GetRmisDesc(int rmis)
    {
        return LoadConfigManager.svrMissionConfig.get_rmis_conf(rmis);
    }

    /// <summary>今天还能不能接：等级等条件满足且次数未用完</summary>
    public bool IsRmisCanAccept(int rmis)
    {
        Variant conf = GetRmisDesc(rmis);
        Variant info = GetPlayerRmisInfo(rmis);
        if (conf == null || info == null)
        {
            return false;
        }
        // The attchk conditions are tested against the main character's data.
        if (conf.ContainsKey("attchk") && !checks.is_attchk(conf["attchk"], PlayerManager.characterInfo))
        {
            return false;
        }
        // Records stored with type 1 count remaining uses in cnt; the others compare fincnt with
        // the config's dalycnt, so dalycnt 5 with fincnt 4 can accept, and fincnt 5 cannot.
        if (info["type"]._int == 1)
        {
            return info["cnt"]._int > 0;
        }
        return info["fincnt"]._int < conf["dalycnt"]._int;
    }

    /// <summary>按玩家当前星级分到的任务</summary>
    public uint GetPlayerRmisCurrQualMis(uint rmis)
    {
        Variant info = GetPlayerRmisInfo((int)rmis);
        // misid is the first id of the latest misids list, or 0 when there is no record.
        return info == null ? 0u : info["misid"]._uint;
    }

    /// <summary>
    /// 任务 misid 是已分到（已申领）的日常任务时，返回那种日常任务的信息
    /// </summary>
    public Variant GetAppawdRmis(int misid)
    {
        foreach (Variant info in _plyRmis.Values)
        {
            // Records without appgoal are skipped, and a misid of 0 or below never matches.
            if (info.ContainsKey("appgoal") && info["misid"]._int == misid && misid > 0)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>已接了任务的日常任务（rmis id 数组）</summary>
    public List<Variant> GetPlayerAcceptedRmis()
    {
        List<Variant> ret = new List<Variant>();
        // Walks the accepted missions and collects each rmis id from their configdata once, as
        // Variants holding ints.
        foreach (Variant mis in GameDataManager.missionData.misacept._uintdct.Values)
        {
            Variant conf = mis["configdata"];
            if (conf != null && conf.ContainsKey("rmis") && !IsArrayHasValue(ret, conf["rmis"]._int))
            {
                ret.Add((Variant)conf["rmis"]._int);
            }
        }
        return ret;
    }

    public static bool IsArrayHasValue(List<Variant> arr, int val)
    {
        if (arr == null)
        {
            return false;
        }
        for (int i = 0; i < arr.Count; i++)
        {
            if (arr[i] != null && arr[i]._int == val)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 刷新星级：qid 为要刷新的星级项，星级已到 maxqual 时不刷新；useYb 为免费次数用完后花元宝/金币刷新
    /// </summary>
    public void RefreshQualRmis(uint rmis, uint qid, uint maxqual, bool useYb)
    {
        Variant info = GetPlayerRmisInfo((int)rmis);
        // No request is sent once the current appgoal quality has reached maxqual, but one is
        // still sent when there is no record.
        if (info != null && info.ContainsKey("appgoal") && info["appgoal"]["qual"]._uint >= maxqual)
        {
            return;
        }
        c2s_rmis msg = new c2s_rmis();
        msg.tp = 2;
        msg.id = rmis;
        msg.qid = qid;
        msg.useyb = useYb;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>按当前星级，完成这个日常任务的经验加成（百分比）</summary>
    public int GetRmisAppwdExp(int rmis, uint misid)
    {
        Variant conf = GetRmisDesc(rmis);
        Variant info = GetPlayerRmisInfo(rmis);
        if (conf == null || info == null || !info.ContainsKey("appgoal") || !conf.ContainsKey("qual"))
        {
            return 0;
        }
        // Finds the config qual entry whose qual equals the appgoal quality; for example, appgoal
        // qual 3 returns exp_per from the entry with qual 3, and no match gives 0.
        uint qual = info["appgoal"]["qual"]._uint;
        foreach (Variant q in conf["qual"]._arr)
        {
            if (q["qual"]._uint == qual)
            {
                return q["exp_per"]._int;
            }
        }
        return 0;
    }

    /// <summary>每日重置：次数恢复，完成数清零，每日奖励可再领</summary>
    public void ResetRmisInfo()
    {
        foreach (KeyValuePair<int, Variant> kv in _plyRmis)
        {
            Variant conf = GetRmisDesc(kv.Key);
            // cnt goes back to the config's dalycnt, or 0 without config, and Mission is refreshed
            // once after the loop, not once per record.
            kv.Value["cnt"] = conf == null ? 0 : conf["dalycnt"]._int;
            kv.Value["fincnt"] = 0;
            kv.Value["dalyawd"] = false;
        }
        PlayerManager.Instance.mission.RefreshMisTrack();
    }

    protected Variant _getOrCreate(int rmis)
    {
        Variant info;
        if (!_plyRmis.TryGetValue(rmis, out info))
        {
            info = new Variant();
            info["id"] = rmis;
            // The type is read from config only here, when the record is created.
            info["type"] = GetRmisType(rmis);
            info["cnt"] = 0;
            info["fincnt"] = 0;
            info["misid"] = 0;
            _plyRmis[rmis] = info;
        }
        return info;
    }

    protected void _setQuals(Variant info, List<rqual> quals)
    {
        // Resetting quals to an empty array before merging turns the merge into a full
        // replacement.
        Variant arr = new Variant();
        arr.setToArray();
        info["quals"] = arr;
        _mergeQuals(info, quals);
    }

    /// <summary>星级项按 id 合并进来，appgoal 取第一项并带上配置里的刷新花费</summary>
    protected void _mergeQuals(Variant info, List<rqual> quals)
    {
        if (quals == null)
        {
            return;
        }
        if (!info.ContainsKey("quals"))
        {
            Variant arr = new Variant();
            arr.setToArray();
            info["quals"] = arr;
        }
        Variant conf = GetRmisDesc(info["id"]._int);
        foreach (rqual q in quals)
        {
            Variant item = null;
            // Entries are matched by id with a linear search; a match is updated in place, and
            // otherwise a new entry is appended.
            foreach (Variant old in info["quals"]._arr)
            {
                if (old["id"]._uint == q.id)
                {
                    item = old;
                    break;
                }
            }
            if (item == null)
            {
                item = new Variant();
                info["quals"].pushBack(item);
            }
            item["id"] = q.id;
            item["qual"] = q.qual;
            item["failcnt"] = q.failcnt;
            item["freecnt"] = q.freecnt;
            // Refresh costs from config are copied onto each merged entry.
            if (conf != null)
            {
                item["rgld"] = conf["rgld"]._int;
                item["ryb"] = conf["ryb"]._int;
                item["rbndyb"] = conf["rbndyb"]._int;
            }
        }
        // After every merge, appgoal refers to entry 0 of quals.
        if (info["quals"].Count > 0)
        {
            info["appgoal"] = info["quals"][0];
        }
    }

    protected void _setMisids(Variant info, List<uint> misids)
    {
        // A null list leaves misids and misid as they were.
        if (misids == null)
        {
            return;
        }
        Variant arr = new Variant();
        arr.setToArray();
        foreach (uint id in misids)
        {
            arr.pushBack(id);
        }
        info["misids"] = arr;
        // misid takes the first id, or 0 when the list is empty.
        info["misid"] = misids.Count > 0 ? misids[0] : 0u;
    }

    protected void _onRmisChanged(uint rmis)
    {
        // Without a Mission object the notification is skipped, including the tracking refresh.
        Mission mission = PlayerManager.Instance != null ? PlayerManager.Instance.mission : null;
        if (mission == null)
        {
            return;
        }
        int type = GetRmisType((int)rmis);
        // The type check against Mission.RJ_RMISSION decides which Mission handler is called.
        if (type == Mission.RJ_RMISSION)
        {
            mission.PlayerRjRmisChanged(rmis);
        }
        else
        {
            mission.PlayerRmisChanged(rmis);
        }
        mission.RefreshMisTrack();
    }
}
