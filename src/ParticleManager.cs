/*
 * Spawns particle effect objects by resource name. Each spawn tries the object cache first and
 * otherwise starts an asset bundle load that a coroutine polls every frame. The spawned object
 * gets an effect level and the current particle level, is placed under a parent with zeroed local
 * position and rotation, and is then activated. State effects go into the static StateParticles
 * table, keyed by controller IID and unique per state id, effect name and parent name; they are
 * shown or hidden as a group. Skill and one-shot effects get ids from a static counter and are
 * tracked per source GUID, and the tracked count caps further spawns through CanParticleShow.
 */
using AssetBundles;
using Engine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One recorded state effect: its state id, the spawned object, the effect name (also used as the
/// pool key and object name), and the parent name that takes part in duplicate checks.
/// </summary>
public class StateParticle
{
    public int state_id;
    public GameObject particle;
    public string effName;
    public string parentname;
}

[AddComponentMenu("Scripts/GameManager/ParticleManager")]
public class ParticleManager : UnityEngine.MonoBehaviour
{
    private int test;
    /// <summary>
    /// Static, so every ParticleManager shares it. Each list holds one controller's state effects
    /// in the order they were added; the capacity of 5 is only the initial size.
    /// </summary>
    public static Dictionary<uint, List<StateParticle>> StateParticles = new Dictionary<uint, List<StateParticle>>(5);
    /// <summary>
    /// Compared with particleDic.Count in CanParticleShow; with the default of 30, once 30
    /// particles are tracked, further spawns from non-major-character sources are refused.
    /// </summary>
    private static int maxParticleNum = 30;
    /// <summary>
    /// Incremented before use, so the first id issued is 1; being static, ids keep rising across
    /// instances.
    /// </summary>
    private static uint _particleID;
    /// <summary>
    /// Copied into each EffectControl at spawn and compared with 2 in ChangeEffDistorting, so the
    /// default of 2 lets major characters show distorting objects.
    /// </summary>
    private static int ParticleLevel = 2;
    /// <summary>
    /// Snapshot of particleDic.Count, refreshed only when CanParticleShow runs.
    /// </summary>
    public int currenParticleNum;

    /// <summary>
    /// Source GUID to the particle ids it spawned; filled by AddParticleToDic and trimmed by
    /// DeleteParticleInDic.
    /// </summary>
    private Dictionary<uint, List<uint>> PlayerParticleDic = new Dictionary<uint, List<uint>>();
    /// <summary>
    /// Particle id to live object; its size is the count that CanParticleShow limits.
    /// </summary>
    private Dictionary<uint, GameObject> particleDic = new Dictionary<uint, GameObject>();
    /// <summary>
    /// While false, ShowStateParticle does nothing, but new state effects are still created and
    /// hidden through the settings check.
    /// </summary>
    private bool canShowStateParticle = true;
    /// <summary>
    /// When true, spawned effects are tagged with their resource name and isDyCached, so
    /// DestroyParticle returns them to the pool under that name; most play paths also query the
    /// dynamic cache first.
    /// </summary>
    private bool dyCacheParticle = true;

    /// <summary>
    /// The object reaches doneact only when the coroutine finishes, possibly frames later, and
    /// never if the parent is null or the load fails.
    /// </summary>
    public void PlayParticleWithName(string name, Transform parent, int level = 0, Action<GameObject> doneact = null)
    {
         StartCoroutine(_PlayParticleWithName(name, parent, level, doneact));
    }

    IEnumerator _PlayParticleWithName(string name, Transform parent, int level = 0, Action<GameObject> doneact = null)
    {
        // A destroyed Transform also compares equal to null under Unity's operator, so nothing is
        // spawned for a dead parent.
        if (parent == null)
            yield break;
        // Only the non-dynamic cache is queried on this path.
        GameObject go = GameManager.objectCacheMgr.SpawnByName(CacheType.ResName_Particle, name, false);

        if (go == null)
        {
            ABLoadInfo abinfo = GameManager.assetBundleNew.CreatParticleAB(name);

            // Yields one frame per check; the coroutine keeps its locals across yields until the
            // bundle load completes.
            while (!abinfo.IsDone)
                yield return null;
            // A null instance means the load produced nothing; the coroutine ends and doneact is
            // not called.
            if (abinfo.objInst == null)
                yield break;
            go = abinfo.objInst as GameObject;
        }

        if (go)
        {
            EffectsController ec = go.GetComponent<EffectsController>();
            if (ec)
                ec.PlayEffectWithLevel(level);

            EffectControl ef = go.GetComponent<EffectControl>();
            if (ef)
            {
                ef.ParticleLevel = ParticleLevel;

                // The name tag lets DestroyParticle put the object back into the pool under the
                // same key it was spawned with.
                if(dyCacheParticle)
                {
                    ef.Particlename = name;
                    ef.isDyCached = true;
                }
            }
            // Assigning Transform.parent keeps the world pose, which is why local position and
            // rotation are zeroed right after.
            go.transform.parent = parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.Euler(Vector3.zero);
            // Activated last, so the effect starts only after its level and placement are set.
            go.SetActive(true);
            if (doneact != null)
            {
                doneact(go);
            }
        }

    }

    public void PlayStateParticleWithReName(string name, string parentname, Transform parent, BaseController bc, string effectName, int state_id, int level = 0)
    {
        StartCoroutine(_PlayStateParticleWithReName(name, parentname, parent, bc, effectName, state_id, level));
    }

    IEnumerator _PlayStateParticleWithReName(string name, string parentname, Transform parent, BaseController bc, string effectName, int state_id, int level = 0)
    {
        if (parent == null)
            yield break;
        // Stops for controllers that are not yet initialized, since bc.IID is read below.
        if (bc == null || !bc.IsCompInitialed_get)
            yield break;

        // Duplicate check. Example: with state 7, effect "burn" on "Body" already recorded, a
        // second such request ends here, while "burn" on "Head" proceeds.
        if (StateParticles.ContainsKey(bc.IID))
        {
            for (int i = 0; i < StateParticles[bc.IID].Count; ++i)
            {
                StateParticle sp = StateParticles[bc.IID][i];
                if (sp.state_id == state_id && sp.effName.Equals(effectName) && sp.parentname.Equals(parentname))
                {
                    yield break;
                }
            }
        }
        GameObject go = null;
        // This path asks the dynamic cache only.
        go = GameManager.objectCacheMgr.SpawnByName(CacheType.ResName_Particle, name, true);

        if (go == null)
        {
            ABLoadInfo abinfo = GameManager.assetBundleNew.CreatParticleAB(name);
            while (!abinfo.IsDone)
                yield return null;
            if (abinfo.objInst == null)
                yield break;
            go = abinfo.objInst as GameObject;
        }

        if (go)
        {
            EffectsController ec = go.GetComponent<EffectsController>();
            if (ec)
                ec.PlayEffectWithLevel(level);
            EffectControl ef = go.GetComponent<EffectControl>();
            if (ef)
            {
                ef.ParticleLevel = ParticleLevel;


                if(dyCacheParticle)
                {
                    ef.Particlename = name;
                    ef.isDyCached = true;
                }
            }
            StateParticle sp = new StateParticle();
            sp.effName = effectName;
            sp.state_id = state_id;
            sp.particle = go;
            sp.parentname = parentname;

            // Creates the list on the controller's first state effect and appends afterwards, so
            // later duplicate checks see this entry.
            if (!StateParticles.ContainsKey(bc.IID))
            {
                StateParticles[bc.IID] = new List<StateParticle> { sp };
            }
            else
            {
                StateParticles[bc.IID].Add(sp);
            }

            go.transform.parent = parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.Euler(Vector3.zero);
            // Renaming makes the object's name match effName rather than the resource name.
            go.name = effectName;

            // Follows the setting at creation time; when it is off, HideStateParticle hides every
            // record of this controller with the same state_id, including the new one.
            bool showStateSet = Singleton<SystemSettingData>.Instance.ShowStateParticle;
            if (!showStateSet)
            {
                HideStateParticle(bc.IID, state_id);
            }
            else
            {
                if (!go.activeSelf)
                {
                    go.SetActive(true);
                }
            }

        }

    }

    /// <summary>
    /// 移除指定类型状态特效
    /// </summary>
    /// <param name="particlekeep"></param>
    /// <param name="state_id"></param>
    public void RemoveStateParticle(uint particlekeep, int state_id)
    {
        // Matching entries with a live object go back to the pool under effName. After RemoveAt
        // the index steps back, so the element that slides into slot i is also checked. Entries
        // whose particle is already null stay in the list.
        if (StateParticles.ContainsKey(particlekeep))
        {
            for (int i = 0; i < StateParticles[particlekeep].Count; ++i)
            {
                if (StateParticles[particlekeep][i].state_id == state_id && StateParticles[particlekeep][i].particle != null)
                {
                    GameManager.objectCacheMgr.CacheExsistGOToCachePool(CacheType.ResName_Particle, StateParticles[particlekeep][i].effName, StateParticles[particlekeep][i].particle);
                    StateParticles[particlekeep][i].particle = null;
                    StateParticles[particlekeep].RemoveAt(i);
                    i--;
                }
            }
        }
    }

    /// <summary>
    /// 移除当前特效武将的状态特效
    /// </summary>
    /// <param name="particlekeep"></param>
    public void RemoveKeeperStates(uint particlekeep)
    {
        // Same removal loop as RemoveStateParticle, without the state filter, so every entry with
        // a live object is pooled and removed.
        if (StateParticles.ContainsKey(particlekeep))
        {
            for (int i = 0; i < StateParticles[particlekeep].Count; ++i)
            {
                if (StateParticles[particlekeep][i].particle != null)
                {
                    GameManager.objectCacheMgr.CacheExsistGOToCachePool(CacheType.ResName_Particle, StateParticles[particlekeep][i].effName, StateParticles[particlekeep][i].particle);
                    StateParticles[particlekeep][i].particle = null;
                    StateParticles[particlekeep].RemoveAt(i);
                    i--;
                }
            }
        }
    }

    /// <summary>
    /// 显示状态特效
    /// </summary>
    public void ShowAllStateParticle()
    {
        // The flag must be set before the loop because ShowStateParticle returns at once while it
        // is false.
        canShowStateParticle = true;
        foreach (var item in StateParticles)
        {
            // The state id 0 is ignored because ShowAll matches every entry.
            ShowStateParticle(item.Key, 0, true);
        }
    }
    /// <summary>
    /// 显示状态特效
    /// </summary>
    public void ShowStateParticle(uint particlekeep, int state_id, bool ShowAll = false)
    {
        if (!canShowStateParticle)
        {
            return;
        }

        if (StateParticles.ContainsKey(particlekeep))
        {
            for (int i = 0; i < StateParticles[particlekeep].Count; ++i)
            {
                // Matches the requested state, or every entry when ShowAll is set; objects are
                // activated only if currently inactive.
                if (StateParticles[particlekeep][i].state_id == state_id || ShowAll)
                {
                    var pobj = StateParticles[particlekeep][i].particle;
                    if (pobj != null && !pobj.activeSelf)
                    {
                        pobj.SetActive(true);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 隐藏状态特效
    /// </summary>
    public void HideAllStateParticle()
    {
        // Clearing the flag first keeps later ShowStateParticle calls inert until
        // ShowAllStateParticle runs.
        canShowStateParticle = false;
        foreach (var item in StateParticles)
        {
            HideStateParticle(item.Key, 0, true);
        }
    }

    /// <summary>
    /// 隐藏状态特效
    /// </summary>
    public void HideStateParticle(uint particlekeep, int state_id, bool hideAll = false)
    {
        // Runs regardless of canShowStateParticle, so hiding always takes effect.
        if (StateParticles.ContainsKey(particlekeep))
        {
            for (int i = 0; i < StateParticles[particlekeep].Count; ++i)
            {
                if (StateParticles[particlekeep][i].state_id == state_id || hideAll)
                {
                    var pobj = StateParticles[particlekeep][i].particle;
                    if (pobj != null && pobj.activeSelf)
                    {
                        pobj.SetActive(false);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 清除状态特效
    /// </summary>
    public void RemoveAllStateParticle()
    {
        // Nulls every entry and then clears the table; the GameObjects themselves are neither
        // pooled nor destroyed here.
        foreach (var item in StateParticles)
        {
            List<StateParticle> sps = item.Value;
            for (int i = 0; i < sps.Count; ++i)
                sps[i] = null;
        }
        StateParticles.Clear();
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    /// <param name="level">0-低端 1-高端</param>
    public void PlayParticleWithReName(string name, Transform parent, BaseController obj, string effectName, bool enableDelayDestroy, int buffId, int level = 0)
    {
        // Always loads from the asset bundle, bypassing the cache, and does not track the result.
        StartCoroutine(_PlayParticleWithReName(name, parent, obj, effectName, enableDelayDestroy, buffId, level));
    }

    IEnumerator _PlayParticleWithReName(string name, Transform parent, BaseController inst, string effectName, bool enableDelayDestroy, int buffId, int level = 0)
    {
        if (parent == null)
            yield break;
        if (inst == null || !inst.IsCompInitialed_get)
            yield break;
        // No cache lookup on this path; each call starts a fresh bundle load.
        ABLoadInfo abinfo = GameManager.assetBundleNew.CreatParticleAB(name);
        while (!abinfo.IsDone)
            yield return null;
        if (abinfo.objInst == null)
            yield break;

        GameObject go = abinfo.objInst as GameObject;

        // This path neither tags EffectControl nor activates the object, so it keeps whatever
        // active state the loaded instance had.
        if (go)
        {
            EffectsController ec = go.GetComponent<EffectsController>();
            if (ec)
                ec.PlayEffectWithLevel(level);
            go.transform.parent = parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.Euler(Vector3.zero);
            go.name = effectName;
        }

    }

    /// <summary>
    /// 播放子弹轨迹特效
    /// </summary>
    /// <param name="level">0-低端 1-高端</param>
    public void PlayAndCaculateBulletParticleWithName(BaseController srcInst, BaseController tarInst, Transform particleBindPoint, GameObject targetObj, int skillId, SkillEffect eff, float delayTime, int level = 3)
    {
        // Returns only when the tracked count has reached the cap and the source is not a major
        // character; major characters' projectiles always proceed.
        if (!CanParticleShow() && (srcInst == null || srcInst.ObType != ObjectType.MajorCharacter))
        {
            return;
        }

        StartCoroutine(_PlayBulletParticleWithNameEx(srcInst, tarInst, particleBindPoint, targetObj, skillId, eff, delayTime, level));
    }

    /// <summary>
    /// Also clears the static StateParticles, which every instance shares.
    /// </summary>
    void OnDestroy()
    {
        PlayerParticleDic.Clear();
        particleDic.Clear();
        StateParticles.Clear();
    }



    /// <summary>
    /// Sequence: spawn, track, wait delayTime, set the target and hit rules, then place and
    /// activate the projectile.
    /// </summary>
    IEnumerator _PlayBulletParticleWithNameEx(BaseController srcInst, BaseController tarInst, Transform particleBindPoint, GameObject targetObj, int skillId, SkillEffect eff, float delayTime, int level = 3)
    {
        GameObject particleObj = null;

        // Dynamic cache first when enabled, then the plain cache, then an asset bundle load.
        if (dyCacheParticle)
        {
            particleObj = GameManager.objectCacheMgr.SpawnByName(CacheType.ResName_Particle, eff.particleName, true);
        }


        if (particleObj == null)
        {
            particleObj = GameManager.objectCacheMgr.SpawnByName(CacheType.ResName_Particle, eff.particleName, false);
        }


        if (particleBindPoint == null)
        {
            Debug.LogError("there is no particleBindPoint");
            yield break;
        }

        if (particleObj == null)
        {
            ABLoadInfo abinfo = GameManager.assetBundleNew.CreatParticleAB(eff.particleName);

            while (!abinfo.IsDone)
                yield return null;
            if (abinfo.objInst == null)
                yield break;
            particleObj = abinfo.objInst as GameObject;
            // A freshly loaded instance is deactivated so it does not play during the delay;
            // cached instances are not changed here.
            if (delayTime > 0 && particleObj.activeSelf)
            {
                particleObj.SetActive(false);
            }
        }


        if (particleObj == null)
        {
            Debug.LogError("there is no: " + eff.particleName);
            yield break;
        }

        // ef may be null; AddParticleToDic then tracks nothing and ChangeEffDistorting returns
        // early.
        EffectControl ef = particleObj.GetComponent<EffectControl>();
        if (srcInst != null)
        {
            // Tracking happens before the wait, so the projectile already counts toward the cap
            // while it is delayed.
            AddParticleToDic(particleObj, srcInst, ef);
        }
        ChangeEffDistorting(srcInst, ef);
        yield return new WaitForSeconds(delayTime);

        // The bind point or the particle may have been destroyed during the wait, so both are
        // checked again.
        if (particleBindPoint == null)
        {
            yield break;
        }
        if (particleObj == null)
        {
            yield break;
        }
        EffectSettings effectSettings = particleObj.GetComponent<EffectSettings>();
        if (effectSettings == null)
        {
            Debug.LogError("effect setting is null");
            yield break;
        }
        // Without an explicit target, the effect's own child named "Target" becomes the target; if
        // it is missing, the error is logged and the projectile is not placed.
        if (targetObj == null)
        {
            Transform targetTrans = effectSettings.transform.FindChild("Target");
            if (targetTrans == null)
            {
                Debug.LogError("there is no Target under " + eff.particleName);
                yield break;
            }
            targetObj = targetTrans.gameObject;
            effectSettings.Target = targetObj;
        }
        else
        {
            effectSettings.Target = targetObj;
        }

        // Added to CollisionEnter below, and removed again by DestroyHandler when effectSettings
        // invokes it, so each launch leaves no subscription behind.
        EventHandler<CollisionInfo> collisionHandler = (sender, info) =>
        {
            if (!string.IsNullOrEmpty(eff.hitAudio))
            {
            }
        };

        // Bullet stops at the first hit and BulletNoCollider passes through; other move types
        // leave bHitThrough unchanged.
        if (eff.moveType == MoveType.Bullet)
        {
            effectSettings.bHitThrough = false;
        }
        else if (eff.moveType == MoveType.BulletNoCollider)
        {
            effectSettings.bHitThrough = true;
        }

        if (eff.targetType == TargetType.Monster)
        {
            // 1 << 22 is 4194304, a mask with only layer 22 set.
            effectSettings.LayerMask = (1 << 22);
        }
        else
        {
            // -1 sets every bit, so all layers are hit, and the predicate below filters the hits
            // instead.
            effectSettings.LayerMask = -1;
            effectSettings.IsNeedCheckHitCondition = true;
            // Rejects hits with no transform, hits on layers 20 or 21, and any hit once the
            // captured source controller is gone or uninitialized; it reads that state again at
            // each check.
            effectSettings.CheckHitCondition = ray =>
            {
                if (ray.transform == null)
                {
                    return false;
                }
                if (ray.transform.gameObject.layer == 21 || ray.transform.gameObject.layer == 20)
                {
                    return false;
                }
                if (srcInst == null || !srcInst.IsCompInitialed_get)
                {
                    return false;
                }
                return true;
            };
        }
        effectSettings.CollisionEnter += collisionHandler;
        effectSettings.DestroyHandler = () =>
        {
            effectSettings.CollisionEnter -= collisionHandler;
        };

        if (particleObj)
        {
            EffectsController ec = particleObj.GetComponent<EffectsController>();
            if (ec)
                ec.PlayEffectWithLevel(level);
            if (ef)
            {
                ef.ParticleLevel = ParticleLevel;

                if (dyCacheParticle)
                {
                    ef.Particlename = eff.particleName;
                    ef.isDyCached = true;
                }
            }

            // World mode copies the bind point's position without parenting, so the effect does
            // not follow it; otherwise the effect is parented and centred on the bind point.
            if (eff.isWorld)
            {
                particleObj.transform.position = particleBindPoint.position;
            }
            else
            {
                particleObj.transform.parent = particleBindPoint;
                particleObj.transform.localPosition = Vector3.zero;
            }

            // With no source the coroutine ends here, leaving the object placed but not rotated or
            // activated by this method.
            if (srcInst == null)
            {
                yield break;
            }

            particleObj.transform.rotation = srcInst.transform.rotation;
            // The offset is added to localPosition after placement, so in parented mode it is
            // relative to the bind point.
            particleObj.transform.localPosition += eff.offset;

            particleObj.SetActive(true);
        }

    }

    /// <summary>
    /// 播放一次性特效
    /// </summary>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    /// <param name="time"></param>
    /// <param name="level">0-低端 1-高端</param>
    public void PlayParticleWithNameEx(string name, Transform parent, float time, Vector3 offset, Vector3 angle, BaseController src = null, bool isworld = false, int level = 3, bool changeRotate = true)
    {
        // Same gate as the bullet path: at the cap, only a major character source goes on.
        if (!CanParticleShow())
        {
            if(src == null || src.ObType != ObjectType.MajorCharacter)
                return;
        }
        StartCoroutine(_PlayParticleWithNameEx(name, parent, time, offset, angle, src, isworld, level, changeRotate));

    }

    /// <summary>
    /// Flow matches the bullet coroutine: spawn, track, wait time, then place and activate.
    /// </summary>
    IEnumerator _PlayParticleWithNameEx(string name, Transform parent, float time, Vector3 offset, Vector3 angle, BaseController src = null, bool isworld = false, int level = 3, bool changeRotate = true)
    {
        GameObject go = null;
        if(dyCacheParticle)
        {
            go = GameManager.objectCacheMgr.SpawnByName(CacheType.ResName_Particle, name, true);
        }
        if (go == null)
        {
            go = GameManager.objectCacheMgr.SpawnByName(CacheType.ResName_Particle, name, false);
        }

        if (go == null)
        {
            ABLoadInfo abinfo = GameManager.assetBundleNew.CreatParticleAB(name);

            while (!abinfo.IsDone)
                yield return null;
            if (abinfo.objInst == null)
                yield break;
            go = abinfo.objInst as GameObject;
            // A freshly loaded instance is hidden so it does not play before the wait ends.
            if (time > 0 && go.activeSelf)
            {
                go.SetActive(false);
            }
        }
        if (go == null)
        {
            yield break;
        }

        // Checked after spawning; a parent missing at this point ends the coroutine before
        // tracking.
        if (parent == null)
            yield break;
        EffectControl ef = go.GetComponent<EffectControl>();
        if (src != null)
        {
            AddParticleToDic(go, src, ef);
        }
        ChangeEffDistorting(src, ef);
        // The particle counts toward the cap while waiting.
        yield return new WaitForSeconds(time);

        //make sure parent is not destroyed
        if (parent == null)
            yield break;

        if (go)
        {
            EffectsController ec = go.GetComponent<EffectsController>();
            if (ec)
                ec.PlayEffectWithLevel(level);

            if (ef)
            {
                ef.ParticleLevel = ParticleLevel;
                if (dyCacheParticle)
                {
                    ef.Particlename = name;
                    ef.isDyCached = true;
                }
            }

            // World mode copies the position only; parented mode zeroes the local position first.
            if (isworld)
                go.transform.position = parent.position;
            else
            {
                go.transform.parent = parent;
                go.transform.localPosition = Vector3.zero;
            }
            // The offset is applied in local space after either placement.
            go.transform.localPosition += offset;
            if (changeRotate)
            {
                // Copies the parent's world rotation.
                go.transform.rotation = parent.transform.rotation;
            }
            go.SetActive(true);
        }

    }

    /// <summary>
    /// Acts only on initialized controllers that are currently attacking. It destroys or pools
    /// every tracked particle of the controller's GUID and removes each from particleDic, while the
    /// GUID's id list in PlayerParticleDic is left as is.
    /// </summary>
    public void ClearSkillEffect(BaseController inst)
    {
        if (!inst.IsCompInitialed_get)
        {
            return;
        }

        if (!inst.AnimState.IsInAttacking())
        {
            return;
        }

        if (PlayerParticleDic.ContainsKey(inst.GUID))
        {
            for (int i = 0; i < PlayerParticleDic[inst.GUID].Count; i++)
            {
                if (particleDic.ContainsKey(PlayerParticleDic[inst.GUID][i]))
                {
                    DestroyParticle(particleDic[PlayerParticleDic[inst.GUID][i]]);
                    particleDic.Remove(PlayerParticleDic[inst.GUID][i]);
                }
            }
        }
    }

    /// <summary>
    /// Picks the disposal mode from EffectControl: a pooled object is despawned, a dynamically
    /// cached one is returned under its Particlename, and anything else is destroyed. An object
    /// without EffectControl is left alone.
    /// </summary>
    private void DestroyParticle(GameObject particleObj)
    {
        if (particleObj != null)
        {
            EffectControl eff = particleObj.GetComponent<EffectControl>();
            if (eff != null)
            {
                if (eff.isCached)
                {
                    GameManager.objectCacheMgr.DeSpawnGameobject(CacheType.ResName_Particle, particleObj, true);
                }
                else if (eff.isDyCached)
                {
                    GameManager.objectCacheMgr.CacheExsistGOToCachePool(CacheType.ResName_Particle, eff.Particlename, particleObj);
                }
                else
                {
                    Destroy(particleObj);
                }
            }
        }
    }

    /// <summary>
    /// Silences every AudioSource in the scene whose clip has the given name by setting its volume
    /// to 0; the sources keep running.
    /// </summary>
    private void DestroySound(string name)
    {
        AudioSource[] list = (AudioSource[])GameObject.FindObjectsOfType(typeof(AudioSource));
        foreach (AudioSource audiosSource in list)
        {
            if (audiosSource.clip != null && audiosSource.clip.name == name)
            {
                audiosSource.volume = 0;
            }
        }
    }


    #region 新加入


    /// <summary>
    /// Same flow as PlayParticleWithName, plus an applied scale.
    /// </summary>
    public void PlayScaleParticleWithName(string particleResName, Transform parent, Vector3 scl, int level = 0, Action<GameObject> ac = null)
    {
        StartCoroutine(_PlayScaleParticleWithName(particleResName, parent, scl, level, ac));
    }
    IEnumerator _PlayScaleParticleWithName(string particleResName, Transform parent, Vector3 scl, int level = 0, Action<GameObject> ac = null)
    {
        if (parent == null)
            yield break;
        GameObject go = null;
        if(dyCacheParticle)
        {
            go = GameManager.objectCacheMgr.SpawnByName(CacheType.ResName_Particle, particleResName, true);
        }

        if(go==null)
        {
            go = GameManager.objectCacheMgr.SpawnByName(CacheType.ResName_Particle, particleResName, false);
        }

        if (go == null)
        {
            ABLoadInfo abinfo = GameManager.assetBundleNew.CreatParticleAB(particleResName);

            while (!abinfo.IsDone)
                yield return null;
            if (abinfo.objInst == null)
                yield break;
            go = abinfo.objInst as GameObject;
        }

        if (go)
        {
            EffectsController ec = go.GetComponent<EffectsController>();
            if (ec)
                ec.PlayEffectWithLevel(level);
            // The scale is set before reparenting; assigning Transform.parent keeps the world
            // scale, so the final local scale is adjusted to the parent's scale and does not stay
            // equal to scl.
            go.transform.localScale = scl;
            go.transform.parent = parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.Euler(Vector3.zero);
            go.SetActive(true);
            if (ac != null)
            {
                ac(go);
            }
        }

    }


    /// <summary>
    /// Gives the particle a fresh id on every call, stores it under that id, stamps the source GUID
    /// on the EffectControl, and appends the id to that GUID's list; with no EffectControl nothing
    /// is tracked.
    /// </summary>
    public void AddParticleToDic(GameObject particle, BaseController src, EffectControl dd)
    {
        if (src != null)
        {
            if (dd == null)
            {
                return;
            }
            dd.ParticleId = GetParticleId();
            particleDic[dd.ParticleId] = particle;
            dd.SrcGUID = src.GUID;
            if (!PlayerParticleDic.ContainsKey(dd.SrcGUID))
            {
                PlayerParticleDic[dd.SrcGUID] = new List<uint> { dd.ParticleId };
            }
            else
            {
                PlayerParticleDic[dd.SrcGUID].Add(dd.ParticleId);
            }
        }
    }

    /// <summary>
    /// Returns early, touching neither table, when the GUID or id is unknown. Otherwise it removes
    /// the id from the GUID's list, drops the list once it is empty, then removes the id from
    /// particleDic, logging an error if the id was never added there.
    /// </summary>
    public void DeleteParticleInDic(uint Guid, uint particleID)
    {
        if (!PlayerParticleDic.ContainsKey(Guid))
        {
            return;
        }
        if (!PlayerParticleDic[Guid].Contains(particleID))
        {
            return;
        }
        PlayerParticleDic[Guid].Remove(particleID);
        if (PlayerParticleDic[Guid].Count == 0)
        {
            PlayerParticleDic.Remove(Guid);
        }
        if (particleDic.ContainsKey(particleID))
        {
            particleDic.Remove(particleID);
        }
        else
        {
            Debug.LogError(particleID + " not add to particledic ");
        }
    }
    /// <summary>
    /// Example: with the cap at 30, 29 tracked particles returns true and 30 returns false.
    /// </summary>
    public bool CanParticleShow()
    {
        currenParticleNum = particleDic.Count;
        if (particleDic.Count >= maxParticleNum)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// The compound assignment returns the incremented value; as a uint it wraps to 0 after its
    /// maximum.
    /// </summary>
    private static uint GetParticleId()
    {
        return _particleID += 1;
    }

    #endregion

    /// <summary>
    /// Static, so it affects every instance, but only effects spawned afterwards.
    /// </summary>
    public static void SetParticleLevel(int level)
    {
        ParticleLevel = level;
    }
    /// <summary>
    /// Static; takes effect at the next CanParticleShow call.
    /// </summary>
    public static void SetMaxParticleNum(int maxNum)
    {
        maxParticleNum = maxNum;
    }
    /// <summary>
    /// Routes to ShowAllStateParticle or HideAllStateParticle, which also set canShowStateParticle.
    /// </summary>
    public void StateParticleControl(bool show)
    {
        if (show)
            ShowAllStateParticle();
        else
            HideAllStateParticle();
    }

    /// <summary>
    /// Changes cache lookup and tagging only for spawns that start after the call.
    /// </summary>
    public void SetDyCacheParticle(bool flag)
    {
        dyCacheParticle = flag;
    }

    /// <summary>
    /// The distorting object is enabled only for a major-character source at particle level 2 or
    /// higher; for example, level 1 or any other object type turns it off.
    /// </summary>
    public void ChangeEffDistorting(BaseController src, EffectControl eff)
    {
        if(src == null || eff == null)
        {
            return;
        }

        if (src != null)
        {
            if (src.ObType == ObjectType.MajorCharacter)
            {
                if (ParticleLevel >= 2)
                {
                    SetDistortingObject(eff, true);
                }
                else
                {
                    SetDistortingObject(eff, false);
                }
            }
            else
            {
                SetDistortingObject(eff, false);
            }
        }
    }

    /// <summary>
    /// Calls SetActive only when the state actually changes, and does nothing when the effect has
    /// no distorting object.
    /// </summary>
    void SetDistortingObject(EffectControl eff, bool show)
    {
        if (eff == null || eff.DistortingObj == null)
        {
            return;
        }
        if (show)
        {
            if (!eff.DistortingObj.activeSelf)
            {
                eff.DistortingObj.SetActive(true);
            }
        }
        else
        {
            if (eff.DistortingObj.activeSelf)
            {
                eff.DistortingObj.SetActive(false);
            }
        }
    }


}
