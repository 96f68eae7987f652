/*
 * Defines the records that object caches hold: GameObjects, plain assets and audio sources, each
 * marked with whether it is spawned and whether it persists. It also defines a bounded stack-like
 * pool for dynamic reuse.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 缓存类别名（ObjectCacheManager 的字典键）
/// </summary>
public static class CacheType
{
    /// <summary>
    /// String keys for cache categories.
    /// </summary>
    public const string ResName_Model = "model";
    public const string ResName_Particle = "particle";
    public const string ResName_DropShot = "dropshot";
}

/// <summary>
/// 缓存中的一个 GameObject
/// </summary>
public class GameObjectCache
{
    public int modelId;
    public string Name;
    public GameObject obj;
    /// <summary>是否已被取出使用</summary>
    public bool isspawned;
    /// <summary>切换地图时是否保留</summary>
    public bool persist;
    /// <summary>是否是动态缓冲中的</summary>
    public bool isDynamic;
    /// <summary>是否只用来实例化（取用时复制一份）</summary>
    public bool isForIns;

    /// <summary>
    /// despawn true deactivates obj and marks it not spawned; false marks it in use and leaves its
    /// active state untouched.
    /// </summary>
    public GameObjectCache(int modelId, string name, GameObject obj, bool despawn, bool persist, bool isDynamic, bool isForIns)
    {
        this.modelId = modelId;
        this.Name = name;
        this.obj = obj;
        this.persist = persist;
        this.isDynamic = isDynamic;
        this.isForIns = isForIns;
        this.isspawned = !despawn;
        if (despawn && obj != null)
        {
            obj.SetActive(false);
        }
    }
}

/// <summary>
/// 缓存中的一个非 GameObject 资源
/// </summary>
public class ObjectCache
{
    public string Name;
    public Object obj;
    public bool isspawned;
    public bool persist;

    public override string ToString()
    {
        // Appends " persist" only for persistent entries, for example "ObjectCache hero persist".
        return "ObjectCache " + Name + (persist ? " persist" : string.Empty);
    }
}

/// <summary>
/// 缓存中的一个音源
/// </summary>
public class AudioPoolCache
{
    public string Name;
    public AudioSource audioSrc;
    public bool persist;
    public bool isspawned;

    /// <summary>
    /// isspawned starts false, so a new audio entry counts as free.
    /// </summary>
    public AudioPoolCache(string name, AudioSource audioSrc, bool persist)
    {
        this.Name = name;
        this.audioSrc = audioSrc;
        this.persist = persist;
    }
}

/// <summary>
/// 动态缓冲池：最多存放 maxCount 个空闲对象，取用时从池中移出
/// </summary>
public class DyCachePool<T> where T : class
{
    public List<T> cachelist = new List<T>();
    /// <summary>
    /// A maxCount of zero or less means nothing is ever accepted.
    /// </summary>
    private int maxCount;

    public DyCachePool(int maxCount)
    {
        this.maxCount = maxCount;
    }

    public bool CanAddToCache()
    {
        return cachelist.Count < maxCount;
    }

    /// <summary>
    /// Null items, and items offered when the pool is full, are silently ignored.
    /// </summary>
    public void AddToCach(T item)
    {
        if (item != null && CanAddToCache())
        {
            cachelist.Add(item);
        }
    }

    /// <summary>
    /// Returns the most recently added item (last in, first out), or null when the pool is empty;
    /// removing from the end avoids shifting the list.
    /// </summary>
    public T LoadObjFromCache()
    {
        if (cachelist.Count == 0)
        {
            return null;
        }
        T item = cachelist[cachelist.Count - 1];
        cachelist.RemoveAt(cachelist.Count - 1);
        return item;
    }
}
