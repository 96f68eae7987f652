/*
 * Sets up the shared asset bundle manager, the object cache and the database object, all kept
 * across scene loads. StartPreloadObject runs a coroutine that adds either component if it was not
 * assigned, initialises the cache, waits one frame, and then instantiates the Resources prefab
 * named by dataBasePrefab. After one more frame it calls the callback. The properties give read
 * access to these objects once the callback has run.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 更新场景里的预加载：更新完成后准备好常驻的资源包管理、对象缓存和配置库对象（DataObj），
/// 跨场景保留，进入登录后由 GameManager / SystemManager 取用
/// </summary>
public class PreloadObjectManager : MonoBehaviour
{
    private static PreloadObjectManager _instance;
    public static PreloadObjectManager Instance
    {
        get { return _instance; }
    }

    /// <summary>配置库预制体（Resources 下的名字）</summary>
    public string dataBasePrefab = "DataBase";

    [SerializeField]
    private ObjectCacheManager _objectCacheManager;
    public ObjectCacheManager ObjectCacheManager
    {
        get { return _objectCacheManager; }
    }

    [SerializeField]
    private AssetBundles.AssetBundleManagerNew _assetbundmenew;
    public AssetBundles.AssetBundleManagerNew Assetbundmenew
    {
        get { return _assetbundmenew; }
    }

    private GameObject _dataObj;
    /// <summary>持有 DataBase 组件的对象</summary>
    public GameObject DataObj
    {
        get { return _dataObj; }
    }

    void Awake()
    {
        _instance = this;
        // Both this object and DataObj are marked to survive scene loads, so they persist until
        // destroyed explicitly.
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
        // DataObj is a separate root, so it is destroyed here together with the manager.
        if (_dataObj != null)
        {
            Destroy(_dataObj);
        }
    }

    /// <summary>
    /// 开始预加载，完成后回调
    /// </summary>
    public void StartPreloadObject(Action done)
    {
        StartCoroutine(Preload(done));
    }

    private IEnumerator Preload(Action done)
    {
        if (_assetbundmenew == null)
        {
            _assetbundmenew = gameObject.AddComponent<AssetBundles.AssetBundleManagerNew>();
        }
        if (_objectCacheManager == null)
        {
            _objectCacheManager = gameObject.AddComponent<ObjectCacheManager>();
        }
        // Init runs on every call to StartPreloadObject, including repeated calls.
        _objectCacheManager.Init();
        yield return null;

        // A DataObj that already exists is kept, so repeated calls do not create a second one.
        if (_dataObj == null && !string.IsNullOrEmpty(dataBasePrefab))
        {
            GameObject prefab = Resources.Load<GameObject>(dataBasePrefab);
            if (prefab != null)
            {
                _dataObj = Instantiate(prefab);
                _dataObj.name = dataBasePrefab;
                DontDestroyOnLoad(_dataObj);
            }
            else
            {
                // With no prefab found, DataObj stays null, but the callback below still runs.
                Debug.LogError("PreloadObjectManager: no DataBase prefab " + dataBasePrefab);
            }
        }
        yield return null;

        // The callback may be null, and then preloading just ends.
        if (done != null)
        {
            done();
        }
    }
}
