/*
 * Holds the current map's state on the client and runs map changes. MapData.FromConf turns a
 * server map config Variant into lists of NPCs, teleport links, jump points and camp facing
 * directions. MapManager is a MonoBehaviour singleton set in Awake. It sends the change request,
 * reacts to the server's begin and result messages, and clears per-map objects. It also answers
 * map-type questions by searching comma-separated map id lists in the client general config.
 * _change_map_id holds the pending target map and returns to 0 once OnChangeMap applies the new
 * map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cross;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 当前地图的配置：地图id、NPC、传送点、跳跃点
/// </summary>
public class MapData
{
    public class Param
    {
        public uint id;
        public string name;
    }

    /// <summary>传送点（x、y 为厘米，goto_pos 为通往的地图）</summary>
    public class MapLink
    {
        public float x;
        public float y;
        public uint goto_pos;
    }

    public Param param = new Param();
    public List<Map_npcInfo> Npc = new List<Map_npcInfo>();
    public List<MapLink> Link = new List<MapLink>();
    /// <summary>跳跃点（厘米）</summary>
    public List<Vector2> Cross = new List<Vector2>();
    /// <summary>各阵营进图时的朝向（阵营 → 以45度为单位）</summary>
    public Dictionary<int, int> CampDir = new Dictionary<int, int>();

    /// <summary>
    /// 从服务器地图配置读出：{id,name,npcs:[{nid,npc_x,npc_y,nr}],links:[{x,y,goto}],crosses:[{x,y}],dirs:[{camp,dir}]}
    /// </summary>
    public static MapData FromConf(uint mapid, Variant conf)
    {
        MapData data = new MapData();
        data.param.id = mapid;
        // A null config gives a MapData with only the id set and empty lists, so callers never see
        // null collections.
        if (conf == null)
        {
            return data;
        }
        data.param.name = conf.ContainsKey("name") ? conf["name"]._str : string.Empty;
        foreach (Variant n in Items(conf, "npcs"))
        {
            Map_npcInfo npc = new Map_npcInfo();
            npc.nid = n["nid"]._uint;
            npc.x = n["npc_x"]._uint;
            npc.y = n["npc_y"]._uint;
            // nr is optional and defaults to 0. The other NPC fields are read without a presence
            // check.
            npc.nr = n.ContainsKey("nr") ? n["nr"]._uint : 0;
            data.Npc.Add(npc);
        }
        foreach (Variant l in Items(conf, "links"))
        {
            MapLink link = new MapLink();
            link.x = l["x"]._float;
            link.y = l["y"]._float;
            link.goto_pos = l["goto"]._uint;
            data.Link.Add(link);
        }
        foreach (Variant c in Items(conf, "crosses"))
        {
            data.Cross.Add(new Vector2(c["x"]._float, c["y"]._float));
        }
        foreach (Variant d in Items(conf, "dirs"))
        {
            // Later entries for the same camp overwrite earlier ones.
            data.CampDir[d["camp"]._int] = d["dir"]._int;
        }
        return data;
    }

    private static List<Variant> Items(Variant conf, string key)
    {
        // A missing key gives an empty list. An array is used as it is, and for an object its
        // values are taken in the key order from checks.KeysOf.
        if (!conf.ContainsKey(key))
        {
            return new List<Variant>();
        }
        Variant v = conf[key];
        if (v.isArr)
        {
            return v._arr;
        }
        List<Variant> list = new List<Variant>();
        foreach (string k in checks.KeysOf(v))
        {
            list.Add(v[k]);
        }
        return list;
    }
}

/// <summary>
/// 地图管理：当前地图、换地图的流程（请求传送、加载、通知服务器换图完成）、清理地图上的对象
/// </summary>
public class MapManager : MonoBehaviour
{
    private static MapManager _instance;

    /// <summary>当前地图</summary>
    public uint currentId;
    /// <summary>正在换往的地图</summary>
    public uint _change_map_id;
    /// <summary>当前地图的配置</summary>
    public MapData _mapInfo;
    /// <summary>技能体验地图的刷怪触发是否已开（进剧情地图时 CutSceneManager 把它关掉，等剧情放完）</summary>
    public bool SkillMonsterTrigger;

    public static MapManager Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
    }

    void OnDestroy()
    {
        // The static is cleared only if it still points at this instance, so destroying an older
        // instance does not wipe a newer one.
        if (_instance == this)
        {
            _instance = null;
        }
    }

    #region 地图配置判断

    /// <summary>通用配置 key 里逗号分隔的地图id表是否含 mapid</summary>
    private static bool InMapList(string key, uint mapid)
    {
        Variant conf = LoadConfigManager.clientGeneralConfig.GetCommonConf(key);
        // A missing or empty setting means no map is in the list.
        if (conf == null || string.IsNullOrEmpty(conf._str))
        {
            return false;
        }
        // Each piece is trimmed and parsed, and non-numeric pieces are skipped. For example,
        // "1001, 1002" contains 1002.
        string[] ids = conf._str.Split(',');
        for (int i = 0; i < ids.Length; i++)
        {
            uint id;
            if (uint.TryParse(ids[i].Trim(), out id) && id == mapid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>播剧情（CG）的地图（通用配置 cutscene_map）</summary>
    public bool isCurmapIDCutSceneMap(uint mapid)
    {
        return InMapList("cutscene_map", mapid);
    }

    /// <summary>当前是不是剧情地图；checkCutscene 为 true 时还要求剧情正在播放</summary>
    public bool IsCurmapCutSceneMap(bool checkCutscene = true)
    {
        if (!isCurmapIDCutSceneMap(currentId))
        {
            return false;
        }
        if (!checkCutscene)
        {
            return true;
        }
        // True only when the map is listed and a cutscene manager exists and reports playback in
        // progress.
        return GameManager.Cutscenemgr != null && GameManager.Cutscenemgr.CutscenePlaying();
    }

    /// <summary>军团战地图（通用配置 clanwar_map）</summary>
    public bool isClanWarid(uint mapid)
    {
        return InMapList("clanwar_map", mapid);
    }

    /// <summary>需要自动检测帧率、降低画质的地图（通用配置 autocheckfps_map）</summary>
    public bool AutoCheckFps(uint mapid)
    {
        return InMapList("autocheckfps_map", mapid);
    }

    /// <summary>当前地图不显示别人的武勋特效（通用配置 close_wuxun_map）</summary>
    public bool CloseWuxunMap()
    {
        return InMapList("close_wuxun_map", currentId);
    }

    /// <summary>当前地图隐藏宠物、坐骑（通用配置 hide_pet_map）</summary>
    public bool IsCurMapHidePets()
    {
        return InMapList("hide_pet_map", currentId);
    }

    /// <summary>阵营进图的朝向（以45度为单位），没有配置时为 -1</summary>
    public int GetCurMapDir(int camp)
    {
        // -1 marks "no configured direction" for this camp.
        int dir;
        if (_mapInfo != null && _mapInfo.CampDir.TryGetValue(camp, out dir))
        {
            return dir;
        }
        return -1;
    }

    public List<Vector2> GetJumpCrossPointsPos()
    {
        // Returns null rather than an empty list when there are no jump points, so callers must
        // check for null.
        if (_mapInfo == null || _mapInfo.Cross.Count == 0)
        {
            return null;
        }
        return _mapInfo.Cross;
    }

    public List<Map_npcInfo> getNpcs()
    {
        // Without map info, a new empty list is returned.
        return _mapInfo != null ? _mapInfo.Npc : new List<Map_npcInfo>();
    }

    public Map_npcInfo get_NPC(int npcid)
    {
        if (_mapInfo == null)
        {
            return null;
        }
        // Linear search, where the first NPC whose nid matches wins.
        for (int i = 0; i < _mapInfo.Npc.Count; i++)
        {
            if (_mapInfo.Npc[i].nid == npcid)
            {
                return _mapInfo.Npc[i];
            }
        }
        return null;
    }

    #endregion

    #region 寻路

    /// <summary>
    /// 两点间的路径（米）。地图没有可走区域数据，路径就是直达终点
    /// </summary>
    public List<MapNode> findPath(Point start, Point end)
    {
        List<MapNode> path = new List<MapNode>();
        // Points within 0.001 on both axes give an empty path. Any other pair gives one node at
        // the end point, e.g. (1,1) to (4,2) yields [(4,2)].
        if (Mathf.Abs(start.x - end.x) > 0.001f || Mathf.Abs(start.y - end.y) > 0.001f)
        {
            path.Add(new MapNode(end.x, end.y));
        }
        return path;
    }

    #endregion

    #region 换地图

    /// <summary>请求传送到地图 mapid 的 (x, y)（米）</summary>
    public void ReqTransMap(uint mapid, uint x, uint y)
    {
        // The target is recorded before sending, so it is known while the server reply is pending.
        _change_map_id = mapid;
        c2s_begin_change_map msg = new c2s_begin_change_map();
        msg.mapid = mapid;
        // Metres are converted to centimetres, so x = 12 is sent as 1200.
        msg.x = x * 100;
        msg.y = y * 100;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>
    /// 服务器同意换图：显示加载，清掉当前地图，完成后回调（通知服务器换图完成）
    /// </summary>
    public IEnumerator onMapChangeBegin(uint mpid, uint iid, Action onFin)
    {
        // An mpid of 0 keeps the id recorded by ReqTransMap.
        if (mpid != 0)
        {
            _change_map_id = mpid;
        }
        if (SystemManager.Loading != null)
        {
            SystemManager.Loading.gameObject.SetActive(true);
            // The last argument is true when the map being loaded is the current one.
            SystemManager.Loading.UpadteStep(1, 30, mpid == currentId);
        }
        // Waits one frame, so onFin runs only after the loading view has been activated.
        yield return null;
        if (onFin != null)
        {
            onFin();
        }
    }

    /// <summary>开始换图前：停掉寻路、清掉选中</summary>
    public void _clearCurMap()
    {
        // Each manager is checked for null, because this can run when the player or controller is
        // not set up.
        if (PlayerManager.Instance != null)
        {
            PlayerManager.Instance.RemoveSelectRoot(0);
            PlayerManager.Instance.RemoveSelectRoot(1);
            PlayerManager.Instance.HideClickSign();
            PlayerManager.Instance.ClearAllDelayAction();
        }
        if (PlayController.Instance != null && PlayController.Instance.components != null)
        {
            PlayController.Instance.components.locomotor.StopWithoutDone();
        }
    }

    /// <summary>
    /// 移除地图上的对象（怪物、NPC、其他玩家、掉落、墓碑）。changeMap 为 false 时是同图重进，只清动态对象
    /// </summary>
    public void RemoveMapObject(uint mapid, bool changeMap, uint nextmapid = 0)
    {
        // The same managers are cleared whatever changeMap is. changeMap only decides whether
        // nextmapid is recorded.
        if (MonsterManager.Instance != null)
        {
            MonsterManager.Instance.Dispose();
        }
        if (RemotePlayerManager.Instance != null)
        {
            RemotePlayerManager.Instance.Dispose();
        }
        if (DropItemManager.Instance != null)
        {
            DropItemManager.Instance.Dispos();
        }
        if (NpcManager.Instance != null)
        {
            NpcManager.Instance.Dispose();
        }
        if (BossGraveManager.Instance != null)
        {
            BossGraveManager.Instance.RemoveAllBossGraves();
        }
        if (PlayerManager.Instance != null)
        {
            PlayerManager.Instance.WaitingStates.Clear();
            PlayerManager.Instance.WaitingRemoveStates.Clear();
            PlayerManager.Instance.waitingAddEquip.Clear();
        }
        // A nextmapid of 0 leaves the pending id unchanged.
        if (changeMap && nextmapid != 0)
        {
            _change_map_id = nextmapid;
        }
    }

    /// <summary>清掉与当前地图相关的资源（缓存、场景特效）；landChange 为 true 时地形也要换</summary>
    public void CleanMapRelRes(bool landChange)
    {
        GameManager.Instance.ClearMapReliedCaches();
        // Terrain objects are cleared only when the land changes. Caches are always cleared.
        if (landChange && GameManager.terrainWorldManager != null)
        {
            GameManager.terrainWorldManager.ClearObjects();
        }
    }

    /// <summary>进入新地图：当前地图、地图配置，主角的血量/法力上限（血量、法力不超过上限，未知时为满）</summary>
    public void OnChangeMap(s2c_ret_map_change msg)
    {
        RoleInfo info = PlayerManager.characterInfo;
        info.max_hp = (int)msg.maxHp;
        info.max_mp = (int)msg.maxMp;
        // Hp is refilled when it is 0 or less or above the new maximum. With max 400, hp 0 or 500
        // becomes 400 and hp 300 stays.
        info.hp = info.hp <= 0 || info.hp > info.max_hp ? info.max_hp : info.hp;
        info.mp = info.mp <= 0 || info.mp > info.max_mp ? info.max_mp : info.mp;
        currentId = msg.mapid;
        // 0 means no map change is pending.
        _change_map_id = 0;
        // get_map_conf may give null, and FromConf then returns an empty MapData for this id.
        _mapInfo = MapData.FromConf(msg.mapid, LoadConfigManager.svrMapConfig.get_map_conf(msg.mapid));
    }

    /// <summary>换图全部完成：同图重进时也要有配置；告诉怪物、其他玩家可以生成了</summary>
    public void _onPrepareMapConfFin(s2c_ret_map_change msg)
    {
        // The config is rebuilt only when it is missing or belongs to another map, so re-entering
        // the same map keeps the one from OnChangeMap.
        if (_mapInfo == null || _mapInfo.param.id != msg.mapid)
        {
            currentId = msg.mapid;
            _mapInfo = MapData.FromConf(msg.mapid, LoadConfigManager.svrMapConfig.get_map_conf(msg.mapid));
        }
    }

    /// <summary>传送点的临时特效（刚进图时在传送点上显示）</summary>
    public IEnumerator AddTempLinkEffect()
    {
        // Waits one frame before reading links or looking for scene objects.
        yield return null;
        if (_mapInfo == null || _mapInfo.Link.Count == 0 || GameManager.terrainWorldManager == null)
        {
            yield break;
        }
        // The "delivery" string is used both as the particle name and as the prefix of the scene
        // object names checked below.
        Variant conf = LoadConfigManager.clientGeneralConfig.GetCommonConf("delivery");
        if (conf == null || string.IsNullOrEmpty(conf._str))
        {
            yield break;
        }
        List<Vector2> poss = new List<Vector2>();
        List<int> gotoMaps = new List<int>();
        for (int i = 0; i < _mapInfo.Link.Count; i++)
        {
            // Links whose "<name>_<goto_pos>" object already exists are skipped, so calling this
            // again does not add duplicates.
            if (GameObject.Find(conf._str + "_" + _mapInfo.Link[i].goto_pos) != null)
            {
                continue;
            }
            poss.Add(new Vector2(_mapInfo.Link[i].x, _mapInfo.Link[i].y));
            gotoMaps.Add((int)_mapInfo.Link[i].goto_pos);
        }
        if (poss.Count > 0)
        {
            // Positions and destination ids are passed as parallel lists, with entry i of each
            // belonging to the same link.
            yield return StartCoroutine(GameManager.terrainWorldManager.AddSceneParticle(conf._str, poss, gotoMaps));
        }
    }

    #endregion
}
