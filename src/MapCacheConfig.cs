/*
 * One scene cache row naming a map, cache type, resource id and count, and whether the resource is
 * instantiated.
 */
using System;
using LitJson;

/// <summary>
/// 场景缓存表
/// </summary>
[System.Serializable]
public class MapCacheConfig
{
    [ColumnMapping("MapID")]
    public int mapid;
    [ColumnMapping("缓存类型")]
    public int cacheType;
    [ColumnMapping("资源id")]
    public int resId;
    [ColumnMapping("资源数量")]
    public int cacheNum;
    [ColumnMapping("是否实例化")]
    public int _isForIns;
    [ColumnMapping("LevelId")]
    public int LvlID;

    public bool IsForIns
    {
        // Only the value 1 counts as true; 0, 2 or -1 all give false.
        get { return (_isForIns == 1); }
    }
}
