/*
 * Ends an effect's life. A timer set on each enable calls Recycle after duration seconds. Recycle
 * unregisters the effect from ParticleManager and then returns it to a cache pool or destroys it.
 */
using UnityEngine;

/// <summary>
/// 特效实例上的控制：按画质显示层级，播放 duration 秒后自动回收（回缓存池或销毁），并从 ParticleManager 的记录里移除
/// </summary>
public class EffectControl : MonoBehaviour
{
    /// <summary>画质等级（ParticleManager 设置）</summary>
    public int ParticleLevel;
    /// <summary>动态缓存用的特效名</summary>
    public string Particlename;
    /// <summary>由缓存管理器预先缓存的实例</summary>
    public bool isCached;
    /// <summary>用完放回动态缓存池</summary>
    public bool isDyCached;
    /// <summary>ParticleManager 分配的编号与施放者</summary>
    public uint ParticleId;
    public uint SrcGUID;
    /// <summary>扭曲效果对象（只在高画质、自己放的技能上显示）</summary>
    public GameObject DistortingObj;
    /// <summary>播放时长（秒），小于等于0时不自动回收</summary>
    public float duration;

    private float endTime;

    void OnEnable()
    {
        // Set on enable so a pooled instance restarts its timer each time it is reused.
        endTime = duration > 0 ? Time.time + duration : -1f;
    }

    void Update()
    {
        if (endTime > 0 && Time.time >= endTime)
        {
            // Cleared first so Recycle runs once per timer.
            endTime = -1f;
            Recycle();
        }
    }

    /// <summary>回收：回缓存池或销毁</summary>
    public void Recycle()
    {
        if (GameManager.particle != null && ParticleId != 0)
        {
            GameManager.particle.DeleteParticleInDic(SrcGUID, ParticleId);
        }
        // Zeroing the id keeps a later Recycle from unregistering again.
        ParticleId = 0;
        if (GameManager.objectCacheMgr != null)
        {
            // A pre-cached instance goes back only if DeSpawnGameobject accepts it; otherwise
            // dynamic caching by name is tried, and with neither it is destroyed.
            if (isCached && GameManager.objectCacheMgr.DeSpawnGameobject(CacheType.ResName_Particle, gameObject, false))
            {
                return;
            }
            if (isDyCached && !string.IsNullOrEmpty(Particlename))
            {
                GameManager.objectCacheMgr.CacheExsistGOToCachePool(CacheType.ResName_Particle, Particlename, gameObject);
                return;
            }
        }
        Destroy(gameObject);
    }
}
