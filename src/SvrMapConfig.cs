/*
 * Serves map and NPC config with three caches: an NPC-to-map index built eagerly in Load, plus map
 * info and NPC positions filled lazily by BuildMap. Load and Dispose clear all three. get_npc_info
 * finds an NPC's map in the index and builds that map, so positions are available before the map
 * is entered. LoadMapConfig builds a map and then yields one frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cross;

/// <summary>
/// 地图信息（服务器地图配置中的一张图）
/// </summary>
public class mapsInfo
{
    public string name;
}

/// <summary>
/// 地图上NPC的位置
/// </summary>
public class NpcsInfo
{
    public int npc_x;
    public int npc_y;
}

/// <summary>
/// 服务器地图配置（svr_map）
/// map 表：地图id -> {id,name,npcs:[{nid,npc_x,npc_y}]}
/// </summary>
public class SvrMapConfig : BaseConfig
{
    private readonly Dictionary<uint, mapsInfo> _maps = new Dictionary<uint, mapsInfo>();
    private readonly Dictionary<uint, NpcsInfo> _npcs = new Dictionary<uint, NpcsInfo>();
    private readonly Dictionary<uint, uint> _npcMaps = new Dictionary<uint, uint>();

    public override void Load(Variant conf)
    {
        base.Load(conf);
        // Cleared after base.Load so a reload drops entries from the previous config before the
        // index is rebuilt.
        ClearCache();
        // NPC所在地图的索引
        List<Variant> maps = Values(Section("map"));
        for (int i = 0; i < maps.Count; i++)
        {
            uint mapid = Field(maps[i], "id")._uint;
            List<Variant> npcs = Values(maps[i]["npcs"]);
            for (int j = 0; j < npcs.Count; j++)
            {
                uint nid = Field(npcs[j], "nid")._uint;
                // The first map listing an NPC keeps it in the index; later listings are ignored.
                if (!_npcMaps.ContainsKey(nid))
                {
                    _npcMaps.Add(nid, mapid);
                }
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
        ClearCache();
    }

    private void ClearCache()
    {
        _maps.Clear();
        _npcs.Clear();
        _npcMaps.Clear();
    }

    /// <summary>
    /// 进入地图时读出这张地图的配置（地图信息和NPC位置）
    /// </summary>
    public IEnumerator LoadMapConfig(long mapid)
    {
        BuildMap(mapid);
        yield return null;
    }

    /// <summary>
    /// 一张地图的整条配置（MapManager 读 npcs、links、crosses、dirs），没有时为null
    /// </summary>
    public Variant get_map_conf(long mapid)
    {
        return Item("map", mapid);
    }

    public mapsInfo getMapConfigByMapid(long mapid)
    {
        mapsInfo info;
        // Unknown map ids are never stored, so each call for one retries the lookup and returns
        // null.
        if (!_maps.TryGetValue((uint)mapid, out info))
        {
            info = BuildMap(mapid);
        }
        return info;
    }

    /// <summary>
    /// NPC所在的地图，没有时为0
    /// </summary>
    public uint get_npc_map_id(long npcid)
    {
        uint mapid;
        return _npcMaps.TryGetValue((uint)npcid, out mapid) ? mapid : 0;
    }

    /// <summary>
    /// NPC在地图上的位置，不在任何地图配置里时为null
    /// </summary>
    public NpcsInfo get_npc_info(long npcid)
    {
        NpcsInfo info;
        if (_npcs.TryGetValue((uint)npcid, out info))
        {
            return info;
        }
        uint mapid;
        if (!_npcMaps.TryGetValue((uint)npcid, out mapid))
        {
            return null;
        }
        // Building the NPC's indexed map fills its position, which is then read back from the
        // cache.
        BuildMap(mapid);
        _npcs.TryGetValue((uint)npcid, out info);
        return info;
    }

    private mapsInfo BuildMap(long mapid)
    {
        Variant conf = Item("map", mapid);
        if (conf == null)
        {
            return null;
        }
        mapsInfo info = new mapsInfo();
        info.name = Field(conf, "name")._str;
        // Writes overwrite earlier entries, so rebuilding a map replaces its info rather than
        // duplicating it.
        _maps[(uint)mapid] = info;

        List<Variant> npcs = Values(conf["npcs"]);
        for (int i = 0; i < npcs.Count; i++)
        {
            NpcsInfo npc = new NpcsInfo();
            npc.npc_x = Field(npcs[i], "npc_x")._int;
            npc.npc_y = Field(npcs[i], "npc_y")._int;
            // Positions are keyed only by nid, so an NPC listed in two maps keeps the position
            // from whichever map was built last.
            _npcs[Field(npcs[i], "nid")._uint] = npc;
        }
        return info;
    }
}
