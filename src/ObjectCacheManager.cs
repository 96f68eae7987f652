/*
 * Keeps pooled Unity objects (particle effects, models and audio sources) loaded from asset
 * bundles, so gameplay can take them without loading or instantiating on demand. The Cache methods
 * start coroutines that wait for an asset-bundle load, make the requested number of copies, park
 * them under one persistent root and record them in per-type lists, while cachingObjNum counts
 * copies still pending. The Spawn methods hand out a free entry and mark it taken, and the Despawn
 * methods give it back. Two further tiers hold objects handed back after use: capped per-type
 * lists, and capacity-limited pools keyed by name or model id. Init must run first so the root
 * exists; the Clear methods tear the caches down, one of them keeping persistent entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssetBundles;
/// <summary>
/// 用于缓存物体对象
/// </summary>
public class ObjectCacheManager : MonoBehaviour {

	/// <summary>
	/// Copy counts used by CachePesistPrefabs: 50 shadow effects, 5 delivery effects, 10 of each
	/// configured drop item model and 3 boss grave models.
	/// </summary>
	private const int ShadowMaxNum = 50;
	private const int DeliveryMaxNum = 5;
	private const int DropItemMaxNum = 10;
    private const int maxBossGraveNum = 3;

    /// <summary>
    /// Running counts of cached particle, model, drop-shot and audio entries, serialized so they
    /// show in the inspector; the load coroutines raise them and the Clear methods lower or reset
    /// them.
    /// </summary>
    [SerializeField]
	private int particle_num;
	[SerializeField]
	private int model_num;
	[SerializeField]
    private int dropshot_num;
    [SerializeField]
    private int audio_num;
 
    /// <summary>
    /// Copies requested but not yet cached. Particle requests add num before their coroutine
    /// starts, while the model and audio coroutines add their own. Each finished copy or failed
    /// load subtracts its share, so zero means every pending load has settled.
    /// </summary>
    public int cachingObjNum = 0;
   
	/// <summary>
	/// Parent of every cached object, set by Init. Init has to run before any load finishes,
	/// because several lines assign this as parent without a null check.
	/// </summary>
	private Transform cacheMgrTrans;

	//非动态
	private Dictionary<string, List<GameObjectCache>> gameObjectCaches = new Dictionary<string, List<GameObjectCache>>();
	private Dictionary<string, List<ObjectCache>> objectCaches = new Dictionary<string, List<ObjectCache>>();
	/// <summary>
	/// Audio sources made by LoadAudioToCache. Entries stay in this list for good and only toggle
	/// isspawned as they are handed out and returned.
	/// </summary>
	private List<AudioPoolCache> audioCaches = new List<AudioPoolCache>();

    //动态缓冲
    Dictionary<string, List<GameObjectCache>> dygameObjectCaches = new Dictionary<string, List<GameObjectCache>>();
    /// <summary>
    /// Audio sources handed back through AddAudioToDyCache. SpawnAudio removes an entry when it
    /// reuses it, so being in this list means the source is free.
    /// </summary>
    List<AudioPoolCache> dyaudioCaches = new List<AudioPoolCache>();
    /// <summary>
    /// Caps for the dynamic tier, used as the per-type list limit in CheckDyGoNum and as the pool
    /// capacity in the type-based CacheExsistGOToCachePool overload. In CheckDyGoNum any type other
    /// than model or particle gets cap 0; in the overload it gets the particle cap.
    /// </summary>
    public int MaxDynamicModelGoNum = 20;
    public int MaxDynamicParticleNum = 30;
    //池子
    //按名字
    Dictionary<string, DyCachePool<GameObjectCache>> dyGoCachePoolsByName = new Dictionary<string, DyCachePool<GameObjectCache>>();
    //按id
    Dictionary<int, DyCachePool<GameObjectCache>> dyGoCachePoolsById = new Dictionary<int, DyCachePool<GameObjectCache>>();

    /// <summary>
    /// Passed as the despawn flag of every entry made by the load coroutines.
    /// </summary>
    bool despawnOnStart = true;

    /// <summary>
    /// Resets the counters and uses the scene object named CacheManager as the persistent root,
    /// creating it if it is absent. Because DontDestroyOnLoad keeps that object across scene loads,
    /// a later Init finds the same root instead of making a second one.
    /// </summary>
    public void Init()
    {

        particle_num = 0;
        model_num = 0;
        dropshot_num = 0;
        audio_num = 0;
        cachingObjNum = 0;

        GameObject cacheGo = GameObject.Find("CacheManager");
        if (cacheGo == null)
        {
            cacheGo = new GameObject("CacheManager");
        }

        DontDestroyOnLoad(cacheGo);
        cacheMgrTrans = cacheGo.transform;
    }
    /// <summary>
    /// Pending load coroutines are stopped first, so none can add entries after the caches are
    /// destroyed.
    /// </summary>
    void OnDestroy()
    {

        StopAllCoroutines();
        ClearAllCaches();
    }



    /// <summary>
    /// Starts the loads for objects that every map uses. All of them are marked persist, so
    /// ClearMapReliedCaches keeps them. The call returns at once and the copies arrive over later
    /// frames.
    /// </summary>
    public void CachePesistPrefabs()
    {
        CacheShadows(ShadowMaxNum);
        CacheDelivery(DeliveryMaxNum);
		CacheDropItems(DropItemMaxNum);
	    CacheBossGrave(maxBossGraveNum);

    }
	public void CacheShadows(int num)
	{
        // Counted here because LoadParticleToCache does not add num itself but does subtract it as
        // copies finish or the load fails.
        this.cachingObjNum+=num;
        StartCoroutine(LoadParticleToCache(CacheType.ResName_Particle, "shadow", num, true));
    }
    public void CacheDelivery(int num)
    {
        this.cachingObjNum += num;
        StartCoroutine(LoadParticleToCache(CacheType.ResName_Particle, "delivery", num, true));
    }

    private void CacheDropItems(int num)
	{
        // The config value is a comma-separated list of config keys, and each key's integer is a
        // model id. An id of 0 is skipped.
        string str = LoadConfigManager.clientGeneralConfig.GetCommonConf("diaoluonames")._str;
        if (str.IsNullOrEmpty())
        {
            return;
        }
        string[] itemnames = str.split(",");
        if (itemnames != null && itemnames.Length > 0)
        {
            for (int i = 0; i < itemnames.Length; i++)
            {
                int itemid = LoadConfigManager.clientGeneralConfig.GetCommonConf(itemnames[i])._int;
                if (itemid!=0)
                {
                    CacheModel(itemid, num);
                }
            }
        }
	}


    /// <summary>
    /// Caches num persistent copies of a model, keyed by model id. loadModelToCache adds to
    /// cachingObjNum itself, unlike the particle paths.
    /// </summary>
    public void CacheModel(int modelid,int num)
    {

        StartCoroutine(loadModelToCache(modelid,num,true, true, false));
    }
   
    void CacheBossGrave(int num)
    {
        // A model id of 0 means no boss grave model is configured.
        int bossgrave = LoadConfigManager.clientGeneralConfig.GetCommonConf("bossgravemodelid")._int;
        if (bossgrave != 0)
        {
            CacheModel(bossgrave, num);
        }
    }


    /// <summary>
    /// Takes an object that was in use back into the capped dynamic list of its type after
    /// deactivating it. When that list is full, its oldest entries are destroyed to make room.
    /// </summary>
    public void CacheExsistGameObjectToCache(string type, int modelId, string name, GameObject obj, bool persist)
    {
        if (obj == null)
        {
            return;
        }
        if (obj != null)
        {
            obj.SetActive(false);
            AddToDyGoCacheDic(type, modelId, name, obj, true, persist);
        }
    }
    /// <summary>
    /// CheckDyGoNum runs before the add so the list stays within its cap. With MaxDynamicModelGoNum
    /// 20 and 20 models listed, one is removed, and the new entry brings the count back to 20.
    /// </summary>
    void AddToDyGoCacheDic(string type, int id, string name, GameObject obj, bool despawn, bool persist)
    {
        CheckDyGoNum(type);
        if (cacheMgrTrans != null)
            obj.transform.SetParent(cacheMgrTrans);
        List<GameObjectCache> cacheLs;
        if (!dygameObjectCaches.TryGetValue(type, out cacheLs))
        {
            cacheLs = new List<GameObjectCache>();
            dygameObjectCaches.Add(type, cacheLs);
        }
        cacheLs.Add(new GameObjectCache(id, name, obj, despawn, persist, false, false));
    }

    /// <summary>
    /// Makes room in the dynamic list of a type by destroying entries from the front, where the
    /// oldest additions sit. With cap 30 and 30 particles it removes 30-30+1 = 1; with 32 it
    /// removes 3. A type with no cap gets maxnum 0, so count+1 is clamped to count and the whole
    /// list is emptied.
    /// </summary>
    public void CheckDyGoNum(string type)
    {
        int maxnum = 0;
        if (type.Equals(CacheType.ResName_Model))
        {
            maxnum = MaxDynamicModelGoNum;
        }
        else if (type.Equals(CacheType.ResName_Particle))
        {
            maxnum = MaxDynamicParticleNum;
        }
        if (dygameObjectCaches.ContainsKey(type))
        {
            if (dygameObjectCaches[type].Count >= maxnum)
            {
                //清除数量大于缓存最大数量
                int needclearnum = Math.Min(dygameObjectCaches[type].Count, dygameObjectCaches[type].Count - maxnum + 1);
                for (int i = 0; i < needclearnum; i++)
                {
                    // Objects are destroyed inside the loop and the entries removed afterwards in
                    // one RemoveRange, so the indices stay valid while the loop runs.
                    var gocache = dygameObjectCaches[type][i];
                    if (gocache != null)
                        Destroy(dygameObjectCaches[type][i].obj);
                }
                dygameObjectCaches[type].RemoveRange(0, needclearnum);
            }
        }
    }


    /// <summary>
    /// 缓冲额外的数量
    /// </summary>
    /// <param name="maxcount"></param>
    /// <param name="modelId"></param>
    /// <param name="name"></param>
    /// <param name="obj"></param>
    /// <param name="persist"></param>
    /// <param name="byName">是否按资源名字进行缓冲，默认按id缓冲</param>
    public void CacheExsistGOToCachePool(int maxcount, int modelId, string name, GameObject obj, bool persist, bool byName)
    {
        // The object goes into a pool keyed by name or by model id. A pool's capacity comes from
        // the maxcount of whichever call creates it, and later calls with other values do not
        // change it. When the pool reports no room, the object is destroyed instead of kept.
        if (obj == null)
        {
            return;
        }
        if (cacheMgrTrans != null)
            obj.transform.SetParent(cacheMgrTrans);
        obj.SetActive(false);
        if (byName)
        {
            if (!dyGoCachePoolsByName.ContainsKey(name))
            {
                // Created on first use, with this call's maxcount as its capacity.
                dyGoCachePoolsByName[name] = new DyCachePool<GameObjectCache>(maxcount);
            }
            if (dyGoCachePoolsByName[name].CanAddToCache())
            {
                //模型没有下降时间
                GameObjectCache newObjCache = new GameObjectCache(modelId, name, obj, true, persist, false, false);
                dyGoCachePoolsByName[name].AddToCach(newObjCache);
            }
            else
            {
                //已达池子上限
                Destroy(obj);
            }
        }
        else
        {
            if (!dyGoCachePoolsById.ContainsKey(modelId))
            {
                dyGoCachePoolsById[modelId] = new DyCachePool<GameObjectCache>(maxcount);
            }
            if (dyGoCachePoolsById[modelId].CanAddToCache())
            {
                //模型没有下降时间
                GameObjectCache newObjCache = new GameObjectCache(modelId, name, obj, true, persist, false, false);
                dyGoCachePoolsById[modelId].AddToCach(newObjCache);
            }
            else
            {
                //已达池子上限
                Destroy(obj);
            }
        }
    }

    /// <summary>
    /// 按名字把用完的对象放回动态缓存池（池子上限按类型：模型 MaxDynamicModelGoNum，特效 MaxDynamicParticleNum）
    /// </summary>
    public void CacheExsistGOToCachePool(string type, string name, GameObject obj)
    {
        // Any type that is not a model falls back to the particle cap. The entry gets model id 0
        // and persist false and is always keyed by name, so SpawnByName with dy true is what finds
        // it later.
        int maxcount = type == CacheType.ResName_Model ? MaxDynamicModelGoNum : MaxDynamicParticleNum;
        CacheExsistGOToCachePool(maxcount, 0, name, obj, false, true);
    }

    /// <summary>
    /// 怪物缓存
    /// </summary>
    /// <param name="monsterId"></param>
    /// <param name="num"></param>
    /// <param name="persist">是否持续性的</param>
    /// <param name="isforinstantiation">是否是用来实例化的</param>
    public void CacheMonster(int monsterId, int num, bool persist, bool isforinstantiation)
    {
        // Looks the monster up in the database's monster index; an unknown id is logged and
        // nothing is cached.
        Monster monster;
        if (!SystemManager.database.monsterIndexs.TryGetValue(monsterId, out monster))
        {
            Debug.LogError("monster " + monsterId + " not exist");
            return;
        }
        // Monsters with needEquip 1 are not cached here.
        if (monster.needEquip == 1)
        {
            return;
        }
        // Cached by the monster's model id with the caller's persist and instantiation flags. With
        // isforinstantiation true, SpawnByModelID later clones the cached object instead of
        // handing it out.
        StartCoroutine(loadModelToCache(monster.modelId, num, false, persist, isforinstantiation));
    }


    /// <summary>
    /// 怪物技能特效缓存
    /// </summary>
    /// <param name="skillId"></param>
    public void CacheMonsterSkillRes(int skillId, int num,bool persist, bool needInstantiate = true)
    {
        // Each effect entry of the skill can supply a particle and two sounds. The particle gets
        // num copies, and each sound is cached once per call.
        Skill skill = SystemManager.database.GetMonsterSkillEff(skillId);
        if (skill == null || skill.data == null)
        {
            Debug.Log("无效技能特效id " + skillId);
            return;
        }
        for (int i = 0; i < skill.data.Length; i++)
        {
            SkillEffect skillEffect = skill.data[i];
            // An effect without a particle name ends the whole method, so effects after it in the
            // array are not cached, their sounds included.
            if (skillEffect.particleName.IsNullOrEmpty())
            {
                return;
            }
            // Added before the coroutine starts, so the pending count includes these copies in the
            // same frame.
            this.cachingObjNum += num;
            StartCoroutine(LoadParticleToCache(CacheType.ResName_Particle, skillEffect.particleName, num, persist));

            if (!string.IsNullOrEmpty(skillEffect.audioName))
            {
                StartCoroutine(LoadAudioToCache(skillEffect.audioName, persist));
            }

            if (!string.IsNullOrEmpty(skillEffect.hitAudio))
            {
                StartCoroutine(LoadAudioToCache(skillEffect.hitAudio, persist));
            }
        }
    }


    /// <summary>
    /// 玩家技能特效缓存
    /// </summary>
    /// <param name="skillResId"></param>
    public void CachePlayerSkillRes(int skillResId, int num, bool persist, bool needInstantiate = true)
    {
        // Same flow as CacheMonsterSkillRes, but it reads the player skill table, and the same
        // early return on an empty particle name applies.
        Skill skill = SystemManager.database.GetPlayerSkillEff(skillResId);
        if (skill == null || skill.data == null)
        {
            Debug.Log("无效技能特效id " + skillResId);
            return;
        }
        for (int i = 0; i < skill.data.Length; i++)
        {
            SkillEffect skillEffect = skill.data[i];
            if (skillEffect.particleName.IsNullOrEmpty())
            {
                return;
            }
            this.cachingObjNum += num;
            StartCoroutine(LoadParticleToCache(CacheType.ResName_Particle, skillEffect.particleName, num, persist));

            if (!string.IsNullOrEmpty(skillEffect.audioName))
            {
                StartCoroutine(LoadAudioToCache(skillEffect.audioName, persist));
            }

            if (!string.IsNullOrEmpty(skillEffect.hitAudio))
            {
                StartCoroutine(LoadAudioToCache(skillEffect.hitAudio, persist));
            }
        }
    }


    /// <summary>
    /// Caches one copy of each particle, plus each sound, for the skill ids that the config lists
    /// for this carr and camp pair. All of them are persistent.
    /// </summary>
    public void CachePlayerSkillEffect(int carr, int camp, int num = 1)
    {
        List<int> skillLs = LoadConfigManager.clientGeneralConfig.GetCacheSKill(carr, camp);
        for (int i = 0; i < skillLs.Count; i++)
        {
            _CachePlayerSkillEffect(CacheType.ResName_Particle, skillLs[i], 1);
        }
    }

    /// <summary>
    /// 战斗阶段技能特效
    /// </summary>
    /// <param name="skillid"></param>
    public void CacheSkillEffBySkid(int skillid)
    {
        // Caches a single persistent copy of the effects of one skill id.
        _CachePlayerSkillEffect(CacheType.ResName_Particle, skillid, 1);
    }

    /// <summary>
    /// Unlike the two skill-resource methods, an effect with no particle name only skips its own
    /// particle; its sounds and the later effects are still cached. Every entry made here is
    /// persistent.
    /// </summary>
    void _CachePlayerSkillEffect(string type, int skillid, int num)
    {
        Skill skill = SystemManager.database.GetPlayerRealSkillEffBySkillid(skillid);
        if (skill == null)
        {
            return;
        }
        for (int i = 0; i < skill.data.Length; i++)
        {
            SkillEffect skillEffect = skill.data[i];
            if (!skillEffect.particleName.IsNullOrEmpty())
            {
                this.cachingObjNum += num;
                StartCoroutine(LoadParticleToCache(type, skillEffect.particleName, num, true));
            }
            if (!string.IsNullOrEmpty(skillEffect.audioName))
            {
                StartCoroutine(LoadAudioToCache(skillEffect.audioName, true));
            }

            if (!string.IsNullOrEmpty(skillEffect.hitAudio))
            {
                StartCoroutine(LoadAudioToCache(skillEffect.hitAudio, true));
            }
        }
    }
   
	/// <summary>
	/// Loads one clip and wraps it in a new GameObject named after the clip, with an AudioSource,
	/// under the cache root. The coroutine raises cachingObjNum for its own duration and lowers it
	/// once the load finishes, whether it succeeded or not. A load that yields no AudioClip adds
	/// nothing.
	/// </summary>
	IEnumerator LoadAudioToCache(string audioName, bool persist = false)
	{	
		this.cachingObjNum++;
        AssetBundleManagerNew ab = GameManager.assetBundleNew;
        ABLoadInfo abloadinfo = ab.CreateAudio( audioName,true, false,false);
        while (!abloadinfo.IsDone)
        {
            yield return null;
        }

        this.cachingObjNum--;

        if (abloadinfo.objInst == null)
        {
            yield break;
        }
        AudioClip audioObj = abloadinfo.objInst as AudioClip;
        if (audioObj != null)
        {
            GameObject soundObj = new GameObject(audioName);
            soundObj.transform.parent = cacheMgrTrans;
            AudioSource audioSrc = soundObj.AddComponent<AudioSource>();
            audioSrc.clip = audioObj;
            audioCaches.Add(new AudioPoolCache(audioName, audioSrc, persist));
            audio_num++;
        }
	}

	/// <summary>
	/// Loads one particle object and caches num entries: num-1 clones plus the loaded object
	/// itself. For num 3 the loop makes 2 clones, the loaded object becomes the third entry, and
	/// cachingObjNum drops by 1 three times, undoing the 3 the caller added. Each entry with an
	/// EffectControl is tagged through isCached.
	/// </summary>
	IEnumerator LoadParticleToCache(string type, string particleName, int num, bool persist = false)
	{
        bool despawn = true;
        // The shadow effect is requested with the despawn flag off; every other particle passes
        // true.
        if (particleName.Equals("shadow"))
        {
            despawn = false;
        }
			ABLoadInfo abloadinfo=GameManager.assetBundleNew.CreatParticleAB(particleName, false, true,despawn);
			while(abloadinfo != null && !abloadinfo.IsDone)
			{
				yield return null;
			}

        // A null result means nothing was loaded, so the whole num is taken back at once.
        if (abloadinfo == null)
        {
            this.cachingObjNum -= num;
            yield break;
        }

        GameObject particleObj = null;
        // An error while reading the loaded object is logged, and the null check below then takes
        // back the whole count.
        try
        {
            particleObj = abloadinfo.objInst as GameObject;
        }
        catch (System.Exception e)
        {
            Exception exp = e;
            Debug.LogError(particleName + " " + exp.ToString());
        }
        if (particleObj == null)
        {
            this.cachingObjNum -= num;
            yield break;
        }

        if (this.cacheMgrTrans != null)
			particleObj.transform.parent = this.cacheMgrTrans;

		GameObject obj = null;
		// The clones are made from the loaded object before it is itself listed as an entry.
		for (int i = 0; i < num-1; i++)
		{
            try
            {
                obj = GameObject.Instantiate(particleObj) as GameObject;
                if (obj)
                {
                    //给Eff缓存打上标记
                    EffectControl control = obj.GetComponent<EffectControl>();
                    if (control != null)
                        control.isCached = true;

                    obj.transform.parent = this.cacheMgrTrans;
                    AddToGameobjectCacheDic(type, 0, particleName, obj, despawnOnStart, persist, false);
                    particle_num++;
                }
            }
            finally
            {
                // In finally, so the pending count drops for each attempt even when instantiation
                // throws or returns nothing.
                this.cachingObjNum--;   
            }
           
        }

		// The loaded object itself becomes the last entry, which completes the count of num.
		obj = particleObj;
		if (obj) 
		{
            //给Eff缓存打上标记
            EffectControl control = obj.GetComponent<EffectControl>();
            if (control != null)
                control.isCached = true;

            obj.transform.parent = this.cacheMgrTrans;
            AddToGameobjectCacheDic(type, 0, particleName, obj, despawnOnStart, persist, false);
            particle_num++;
        }
        

        this.cachingObjNum--;   
    }

	// 加载模型到缓存
	IEnumerator loadModelToCache(int modelId,int num, bool isItemModel=false, bool persist=false,bool isforins=false)
	{
		// Adds the pending count itself, so its callers do not. Entries are keyed by model id with
		// an empty name, so models are found through SpawnByModelID rather than SpawnByName. As
		// with particles, num-1 clones plus the loaded object are listed, and each one is
		// subtracted from the pending count.
		this.cachingObjNum += num;
        GameObject modelObj=null;

        bool needSuppressShine = true;
        // Objects meant as templates for cloning are loaded with needSuppressShine off; all others
        // have it on.
        if (isforins)
        {
            needSuppressShine = false;
        }
        

        ABLoadInfo abloadinfo = GameManager.assetBundleNew.CreateModelAB(modelId, false, needSuppressShine, true, false);
		// A null load request is logged and the whole num is taken back; the coroutine then ends
		// without waiting.
		if(abloadinfo == null)
		{
			Debug.LogError("loadModelToCache" + modelId + " not exist");
			this.cachingObjNum -= num;
        }
        else
        {
            while (!abloadinfo.IsDone)
            {
                yield return null;
            }
            if (abloadinfo == null || abloadinfo.objInst == null)
            {
                this.cachingObjNum -= num;
            }
            else
            {
                modelObj= abloadinfo.objInst as GameObject;
                abloadinfo = null;
                if (modelObj == null)
                {
                    this.cachingObjNum -= num;
                    yield break;
                }

                if (this.cacheMgrTrans != null)
                    modelObj.transform.parent = this.cacheMgrTrans;
                GameObject obj = null;
                for (int i = 0; i < num - 1; i++)
                {
                    try
                    {
                        obj = Instantiate(modelObj) as GameObject;
                        if (obj != null)
                        {
                            obj.transform.parent = this.cacheMgrTrans;
                            model_num++;
                            AddToGameobjectCacheDic(CacheType.ResName_Model, modelId, string.Empty, obj, despawnOnStart, persist, isforins);
                        }
                    }
                    finally
                    {
                        this.cachingObjNum--;
                    }
                }

                obj = modelObj;
                if (obj != null)
                {
                    obj.transform.parent = this.cacheMgrTrans;
                    model_num++;
                    AddToGameobjectCacheDic(CacheType.ResName_Model, modelId, string.Empty, obj, despawnOnStart, persist, isforins);
                }
                this.cachingObjNum--;
            }
        }
       
	}

	/// <summary>
	/// Files an object into gameObjectCaches, the main per-type lists that the Spawn methods
	/// search, and creates the list for a type on first use. No cap applies here, unlike the
	/// dynamic list.
	/// </summary>
	void AddToGameobjectCacheDic(string type, int id, string name, GameObject obj, bool despawn, bool persist, bool isforins)
	{
        if (cacheMgrTrans != null)
            obj.transform.SetParent(cacheMgrTrans);
		List<GameObjectCache> cacheLs;
		if (!gameObjectCaches.TryGetValue(type, out cacheLs))
		{
			cacheLs = new List<GameObjectCache>();
			gameObjectCaches.Add(type, cacheLs);
		}
        cacheLs.Add(new GameObjectCache(id, name, obj, despawn, persist, false, isforins));
	}

	/// <summary>
	/// Destroys the caches regardless of persist, after stopping pending loads so no coroutine adds
	/// entries to lists being cleared. The dynamic lists, pools and dynamic audio go first, then
	/// the main lists with their counters lowered per entry, then the persistent audio.
	/// </summary>
	public void ClearAllCaches()
	{
		this.StopAllCoroutines();

		foreach(KeyValuePair<string, List<ObjectCache>> kvp in objectCaches)
		{
			foreach(ObjectCache objCache in kvp.Value)
			{
                if(!objCache.persist)
                {
                    GameObject.DestroyImmediate( objCache.obj, true);
                    objCache.obj = null;
                    if (kvp.Key == CacheType.ResName_Model)
                    {
                        model_num--;
                    }
                } else
                {
                    Debug.LogError(objCache);
                }
			}
		}
		this.objectCaches.Clear();

        //清除动态的
        foreach (KeyValuePair<string, List<GameObjectCache>> kvp in dygameObjectCaches)
        {
            foreach (GameObjectCache item in kvp.Value)
            {
                GameObject.DestroyImmediate(item.obj, true);
                item.obj = null;
            }
        }
        dygameObjectCaches.Clear();
        foreach (KeyValuePair<int, DyCachePool<GameObjectCache>> kvp in dyGoCachePoolsById)
        {
            foreach (GameObjectCache item in kvp.Value.cachelist)
            {
                GameObject.DestroyImmediate(item.obj, true);
                item.obj = null;
            }
            kvp.Value.cachelist.Clear();
        }
        dyGoCachePoolsById.Clear();
        foreach (KeyValuePair<string, DyCachePool<GameObjectCache>> kvp in dyGoCachePoolsByName)
        {
            foreach (GameObjectCache item in kvp.Value.cachelist)
            {
                GameObject.DestroyImmediate(item.obj, true);
                item.obj = null;
            }
            kvp.Value.cachelist.Clear();
        }
        dyGoCachePoolsByName.Clear();


        foreach (AudioPoolCache kvp in dyaudioCaches)
        {
            if (kvp != null && kvp.audioSrc != null && kvp.audioSrc.gameObject != null)
            {
                GameObject.DestroyImmediate(kvp.audioSrc.gameObject, true);
                kvp.audioSrc = null;
            }
        }
        dyaudioCaches.Clear();




        foreach (KeyValuePair<string, List<GameObjectCache>> kvp in gameObjectCaches)
		{
			foreach(GameObjectCache item in kvp.Value)
			{
				if(item.obj != null)
					GameObject.DestroyImmediate(item.obj);
				item.obj = null;
                // The counters drop per entry by type; entries of any other type change no
                // counter.
                if (kvp.Key == CacheType.ResName_Particle)
                {
                    particle_num--;
                }
                else if (kvp.Key == CacheType.ResName_Model)
                {
                    model_num--;
                }
                else if (kvp.Key == CacheType.ResName_DropShot)
                {
                    dropshot_num--;
                }
            }
			kvp.Value.Clear();
		}
		this.gameObjectCaches.Clear();

        // audio_num drops for every entry, including entries whose source is already gone.
        for (int i = audioCaches.Count - 1; i >= 0; i--)
        {
            if (audioCaches[i].audioSrc != null)
            {
                GameObject.DestroyImmediate(audioCaches[i].audioSrc.gameObject);
            }
            audio_num--;
        }
        audioCaches.Clear();

        foreach (KeyValuePair<string, List<ObjectCache>> kvp in objectCaches)
        {
            foreach (ObjectCache objCache in kvp.Value)
            {
                GameObject.DestroyImmediate(objCache.obj, true);
                objCache.obj = null;
            }
        }
        this.objectCaches.Clear();
    }

    /// <summary>
    /// Clears what belongs to the current map and keeps entries marked persist in the main object
    /// lists and the audio list. Every dynamic list, pool and dynamic audio source is destroyed
    /// whatever its flags.
    /// </summary>
    public void ClearMapReliedCaches()
    {
        this.StopAllCoroutines();
        foreach (KeyValuePair<string, List<ObjectCache>> kvp in objectCaches)
        {
            foreach (ObjectCache objCache in kvp.Value)
            {
                if (!objCache.persist)
                {
                    GameObject.DestroyImmediate(objCache.obj, true);
                    objCache.obj = null;
                    if (kvp.Key == CacheType.ResName_Model)
                    {
                        model_num--;
                    }
                }
                else
                {
                    Debug.LogError(objCache);
                }
            }
        }

        //清除动态的
        foreach (KeyValuePair<string, List<GameObjectCache>> kvp in dygameObjectCaches)
        {
            foreach (GameObjectCache item in kvp.Value)
            {
                GameObject.DestroyImmediate(item.obj, true);
                item.obj = null;
            }
        }
        dygameObjectCaches.Clear();
        foreach (KeyValuePair<int, DyCachePool<GameObjectCache>> kvp in dyGoCachePoolsById)
        {
            foreach (GameObjectCache item in kvp.Value.cachelist)
            {
                GameObject.DestroyImmediate(item.obj, true);
                item.obj = null;
            }
            kvp.Value.cachelist.Clear();
        }
        dyGoCachePoolsById.Clear();
        foreach (KeyValuePair<string, DyCachePool<GameObjectCache>> kvp in dyGoCachePoolsByName)
        {
            foreach (GameObjectCache item in kvp.Value.cachelist)
            {
                GameObject.DestroyImmediate(item.obj, true);
                item.obj = null;
            }
            kvp.Value.cachelist.Clear();
        }
        dyGoCachePoolsByName.Clear();

        foreach (AudioPoolCache kvp in dyaudioCaches)
        {
            if (kvp != null && kvp.audioSrc != null && kvp.audioSrc.gameObject != null)
            {
                GameObject.DestroyImmediate(kvp.audioSrc.gameObject, true);
                kvp.audioSrc = null;
            }
        }
        dyaudioCaches.Clear();

    
     

        // Persistent entries are gathered into three fresh lists. The main dictionary is then
        // rebuilt with exactly the particle, drop-shot and model keys, and the counters are set to
        // the kept counts. A persistent entry of any other type is logged and left out of the
        // rebuilt dictionary.
        List<GameObjectCache> cachedParticle = new List<GameObjectCache>();
        List<GameObjectCache> cachedDropshot = new List<GameObjectCache>();
        List<GameObjectCache> cachedModel = new List<GameObjectCache>();

		foreach(KeyValuePair<string, List<GameObjectCache>> kvp in gameObjectCaches)
		{
            bool hasPersist = false;
            foreach (GameObjectCache item in kvp.Value)
            {
                if (!item.persist)
                {
                    GameObject.DestroyImmediate(item.obj);
                    item.obj = null;
                }
                else
                {
                    hasPersist = true;
                    //保留的放到列表里
                    if (kvp.Key == CacheType.ResName_DropShot)
                    {
                        cachedDropshot.Add(item);
                    }
                    else if (kvp.Key == CacheType.ResName_Particle)
                    {
                        cachedParticle.Add(item);
                    }
                    else if (kvp.Key == CacheType.ResName_Model)
                    {
                        cachedModel.Add(item);
                    }
                    else
                    {
                        Debug.LogError(kvp.Key);
                    }
                }
            }
            if (hasPersist == false)
            {
                kvp.Value.Clear();
            }
		}
		
        // RemoveAt followed by i-- keeps the index on the element that shifted into this slot, so
        // no entry is skipped. Persistent sources stay in the list with their spawned flag
        // unchanged.
        for(int i=0; i<audioCaches.Count; i++)
        {
            if (!audioCaches[i].persist)
            {
                GameObject.DestroyImmediate(audioCaches[i].audioSrc.gameObject);
                this.audioCaches.RemoveAt(i);
                i--;
                audio_num--;
            }
        }
        this.gameObjectCaches.Clear();
        this.gameObjectCaches.Add(CacheType.ResName_Particle, cachedParticle);
        particle_num = cachedParticle.Count;
        this.gameObjectCaches.Add(CacheType.ResName_DropShot, cachedDropshot);
        dropshot_num = cachedDropshot.Count;
        this.gameObjectCaches.Add(CacheType.ResName_Model, cachedModel);
        model_num = cachedModel.Count;
    }


    
    /// <summary>
    /// Looks for a free source in two places. The dynamic list is searched from its end, so the
    /// most recently returned matching source is reused; that entry is removed, leaving the caller
    /// as its holder. Failing that, the first unspawned persistent source with this name is marked
    /// spawned and activated. Null means nothing is cached, and the caller has to load the clip
    /// itself.
    /// </summary>
    public AudioSource SpawnAudio(string name)
    {
        //优先load freequeue
        for (int i = dyaudioCaches.Count - 1; i >= 0; i--)
        {
            AudioPoolCache aPool = dyaudioCaches[i];
            if (aPool == null)
            {
                // Null entries are dropped during the scan; going backwards keeps RemoveAt from
                // shifting items not yet visited.
                dyaudioCaches.RemoveAt(i);
                continue;
            }
            if (aPool.Name == name)
            {
                if (aPool.audioSrc != null && aPool.audioSrc.gameObject != null)
                {
                    aPool.audioSrc.gameObject.SetActive(true);
                }
                dyaudioCaches.RemoveAt(i);
                return aPool.audioSrc;
            }
        }

        foreach (AudioPoolCache item in audioCaches)
        {
            if (item == null)
            {
                Debug.LogError("Spawn audio is null " + name);
                continue;
            }
            if (!item.isspawned)
            {
                if (item.Name == name)
                {
                    item.isspawned = true;
                    if (item.audioSrc != null && item.audioSrc.gameObject != null)
                    {
                        item.audioSrc.gameObject.SetActive(true);
                    }
                    return item.audioSrc;
                }
            }
        }
        
        return null;
    }


    /// <summary>
    /// Returns every persistent source at once: stops playback, clears the spawned flag and
    /// deactivates it. Entries whose source was destroyed keep their flag, and the dynamic list is
    /// not touched.
    /// </summary>
    public void DispawnAllAudio()
    {
        foreach (AudioPoolCache item in audioCaches)
        {
            if (item != null && item.audioSrc != null && item.audioSrc.gameObject != null)
            {
                item.isspawned = false;
                item.audioSrc.Stop();
                item.audioSrc.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Matches only persistent sources that are currently marked spawned. A source taken from the
    /// dynamic list is not in audioCaches, so this returns false for it.
    /// </summary>
    public bool DespawnAudio(AudioSource audioSrc)
    {
        foreach (AudioPoolCache item in audioCaches)
        {
            if (item.isspawned)
            {
                if (item.audioSrc == audioSrc)
                {
                    item.isspawned = false;
                    item.audioSrc.gameObject.SetActive(false);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Sources without a clip are ignored. The list has no cap, and each call adds a new entry even
    /// when the same source is already listed.
    /// </summary>
    public void AddAudioToDyCache(AudioSource audiosrc,string name)
    {
        if (audiosrc!=null&&audiosrc.clip!=null)
        {
            audiosrc.transform.parent = this.cacheMgrTrans;
            audiosrc.gameObject.SetActive(false);
            dyaudioCaches.Add(new AudioPoolCache( name, audiosrc,false));
        }
    }

    /// <summary>
    /// 按名字取GameObject
    /// </summary>
    /// <param name="type"></param>
    /// <param name="name"></param>
    /// <param name="dy">是否是动态资源缓冲</param>
    /// <returns></returns>
    public GameObject SpawnByName(string type, string name, bool dy = false)
    {
        // With dy true the name pool is tried first, and its object is returned without being
        // activated, unlike in SpawnByModelID. An empty pool or a null object falls through to the
        // main list.
        if (dy)
        {
            DyCachePool<GameObjectCache> pool;
            if (dyGoCachePoolsByName.TryGetValue(name, out pool))
            {
                GameObjectCache objCache = pool.LoadObjFromCache();
                if (objCache != null)
                {
                    if (objCache.obj == null)
                    {
                        Debug.LogError(objCache.modelId + " obj is null;");
                    }
                    else
                    {
                        return objCache.obj;
                    }
                }
            }
        }
       

        // The main list gives the first unspawned entry with this name, marks it spawned and
        // returns it without changing its active state. The flag is set before the null check, so
        // an entry whose object was destroyed stays marked spawned.
        List<GameObjectCache> objCacheList;
        if (gameObjectCaches.TryGetValue(type, out objCacheList))
        {
			for(int i=0; i<objCacheList.Count; i++)
			{
				GameObjectCache item = objCacheList[i];
				if(item == null) 
				{ 
					Debug.LogError("Spawn item is null"); 
					continue; 
				}
				if(!item.isspawned)
				{
					if(item.Name == name)
					{
						item.isspawned = true;
                        if (item.obj == null)
                        {
                            Debug.LogError("item.obj is null");
                            return null;
                        }
						return item.obj;
					}
				}
			}
        }
        return null;
    }

    /// <summary>
    /// Returns a spawned object to the main list of its type: it is reparented under the root,
    /// moved to the origin, unmarked and deactivated, and the result is true. An object that is
    /// listed but not marked spawned is left alone and gives false. An object not in the list, such
    /// as one from a dynamic pool or a clone made by SpawnByModelID, is destroyed when autoDestroy
    /// is true.
    /// </summary>
    public bool DeSpawnGameobject(string type, GameObject obj,bool autoDestroy=true)
    {
        if (obj == null)
        {
            return false;
        }
        List<GameObjectCache> objCacheList;
        bool spawned = false;
        if (gameObjectCaches.TryGetValue(type, out objCacheList))
        {
            for(int i=0; i<objCacheList.Count; i++)
            {
                if(objCacheList[i].obj == obj)
                {
                    spawned = true;
                    if (objCacheList[i].isspawned)
                    {
                        if (obj.transform.parent != cacheMgrTrans)
                        {
                            obj.transform.parent = cacheMgrTrans;
                        }
                        obj.transform.position = Vector3.zero;
                        objCacheList[i].isspawned = false;
                        objCacheList[i].obj.SetActive(false);
                        return true;
                    }
                }
            }
        }
        if (autoDestroy)
        {
            if (!spawned)
            {
                if (obj != null)
                {
                    GameObject.Destroy(obj);
                }
            }
        }
        
        return false;
    }


    /// <summary>
    /// Returns the first unspawned entry with this name but does not mark it spawned, so repeated
    /// calls return the same object.
    /// </summary>
    public UnityEngine.Object SpawnObject(string type, string name)
    {
        List<ObjectCache> objCacheList;
        if (objectCaches.TryGetValue(type, out objCacheList))
        {
			for(int i=0; i<objCacheList.Count; i++)
			{
				ObjectCache item = objCacheList[i];
				if(item == null) 
				{ 
					Debug.LogError("SpawnObject item is null"); 
					continue; 
				}
				if(!item.isspawned)
				{
					if(item.Name == name)
					{
						return item.obj;
					}
				}
			}
        }
        return null;
    }

    /// <summary>
    /// Clears the spawned flag of the entry that holds obj; returns false when no spawned entry
    /// holds it.
    /// </summary>
    public bool DeSpawnObject(string type, UnityEngine.Object obj)
    {
        List<ObjectCache> objCacheList;
        if (objectCaches.TryGetValue(type, out objCacheList))
        {
            foreach(ObjectCache objCache in objCacheList)
            {
                if(objCache.isspawned && objCache.obj == obj)
                {
                    objCache.isspawned = false;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// With dy true the id pool is tried first, and its object is activated before it is returned.
    /// In the main list the first unspawned entry with this model id decides the result. A normal
    /// entry is marked spawned, activated and returned. An entry cached for instantiation stays
    /// free, and a new clone of it is returned instead; no list tracks that clone.
    /// </summary>
    public GameObject SpawnByModelID(string type, int model,bool dy = false)
    {
        if (dy)
        {
            DyCachePool<GameObjectCache> pool;
            if (dyGoCachePoolsById.TryGetValue(model, out pool))
            {
                GameObjectCache objCache = pool.LoadObjFromCache();
                if (objCache != null)
                {
                    if (objCache.obj == null)
                    {
                        Debug.LogWarning(objCache.modelId + " obj is null;");
                    }
                    else
                    {
                        objCache.obj.SetActive(true);
                        return objCache.obj;
                    }
                }
            }
        }

        List<GameObjectCache> objCacheList;
        if (gameObjectCaches.TryGetValue(type, out objCacheList))
        {
			for(int i=0; i<objCacheList.Count; i++)
			{
				GameObjectCache item = objCacheList[i];
				if(!item.isspawned)
				{
					if(item.modelId == model)
					{
                        if (!item.isForIns)
                        {
                            item.isspawned = true;
                            item.obj.SetActive(true);
                            return item.obj;
                        }
                        else
                        {
                            GameObject obj=GameObject.Instantiate(item.obj);
                            return obj;
                        }
                        
					}
				}
			}
        }
        return null;
	}
}
