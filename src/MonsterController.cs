/*
 * Builds a monster's scene object from a server MonsterInfo. Spawn fills its attributes from the
 * monster table and server config, places it on the terrain, and starts _Spawn. _Spawn loads and
 * attaches the model, then sets up the head display, shadow, states, starting death or movement,
 * and any boss camera request. Later server events reuse the same object: UpdateMonster when it
 * comes back into view, WhenMonsterReSpawn on respawn, and SetDeathFlag to switch death on or off.
 * Server coordinates are divided by 100 before use.
 */
using System.Collections;
using System.Collections.Generic;
using Cross;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 怪物：按怪物表生成模型，跟随服务器的移动、受击、死亡、复活
/// </summary>
public class MonsterController : BaseController
{
    /// <summary>怪物表id</summary>
    public uint mid;
    /// <summary>模型id</summary>
    public int modelId;
    /// <summary>
    /// This stays null when the table has no entry for the mid, and later uses check for that.
    /// </summary>
    public Monster monsterTemplate;
    /// <summary>宝箱距离主角多近时可以采集（米）</summary>
    public float collectRange = 8f;

    void Awake()
    {
        // Awake sets the type to Monster; Spawn may later change it to Boss.
        ObType = ObjectType.Monster;
        InitMainObject();
    }

    public void Spawn(MonsterInfo info)
    {
        IID = info.iid;
        mid = info.mid;
        monsterTemplate = SystemManager.database.GetMonster((int)info.mid);
        components.attr.monsterTemplate = monsterTemplate;
        if (monsterTemplate != null)
        {
            modelId = monsterTemplate.modelId;
            if (!string.IsNullOrEmpty(monsterTemplate.BossIcon))
            {
                // A non-empty BossIcon in the template is what turns this monster into a boss.
                ObType = ObjectType.Boss;
            }
        }
        Variant svrConf = LoadConfigManager.svrMonsterConfig.get_monster_data(info.mid);
        // The monster can be collected only when the server config has a positive "collect" value.
        // A missing entry or key leaves it false.
        is_collect = svrConf != null && svrConf.ContainsKey("collect") && svrConf["collect"]._int > 0;
        SetAttr(info.level, info.hp, info.max_hp, info._speed);
        // Server x and y become world x and z; for example, x = 1250 gives 12.5. The height comes
        // from the terrain raycast.
        CacheTrans.position = TerrainWorldManager.RaycastPos(new Vector3(info.x / 100f, 0f, info.y / 100f));
        // face counts steps of 45 degrees, so face 2 turns the monster to 90 degrees.
        CacheTrans.localEulerAngles = new Vector3(0, info.face * 45, 0);
        // The coroutine runs on the asset bundle manager rather than on this component. It can
        // therefore outlive this object, which is why it checks for removal after loading.
        GameManager.assetBundleNew.StartCoroutine(_Spawn(info));
    }

    private void SetAttr(uint level, int hp, int maxhp, uint speed)
    {
        BaseAttrInfo attr = components.attr.mBaseAttrib;
        attr.iid = IID;
        attr.level = level;
        attr.max_hp = maxhp;
        attr.hp = hp;
        attr._speed = speed;
        // Without a template, the name falls back to the mid written as digits.
        attr.name = monsterTemplate != null ? monsterTemplate.name : mid.ToString();
        if (monsterTemplate != null)
        {
            attr.camp = (uint)monsterTemplate.camp;
        }
    }

    private IEnumerator _Spawn(MonsterInfo info)
    {
        GameObject model = null;
        if (modelId > 0)
        {
            // The object cache is tried first; an asset bundle is loaded only when the cache
            // returns null.
            model = GameManager.objectCacheMgr.SpawnByModelID(CacheType.ResName_Model, modelId, true);
            if (model == null)
            {
                AssetBundles.ABLoadInfo abinfo = GameManager.assetBundleNew.CreateModelAB(modelId, false);
                if (abinfo != null)
                {
                    // Waits one frame at a time until the bundle load finishes.
                    while (!abinfo.IsDone)
                    {
                        yield return null;
                    }
                    model = abinfo.objInst as GameObject;
                }
            }
        }
        // An empty placeholder object is used when modelId is 0 or loading gave nothing, so the
        // rest of the setup still runs.
        if (model == null)
        {
            model = new GameObject("model_" + modelId);
        }
        // The monster may have been removed or destroyed while the model loaded; `this == null`
        // uses Unity's equality check for destroyed objects. The model just obtained is then
        // destroyed and the coroutine ends.
        if (IsRemoved || this == null)
        {
            Destroy(model);
            yield break;
        }
        CoreModel = model;
        CoreModel.transform.SetParent(transform);
        CoreModel.transform.localPosition = Vector3.zero;
        CoreModel.transform.localEulerAngles = Vector3.zero;
        if (monsterTemplate != null && monsterTemplate.ChangeScale > 0 && monsterTemplate.scaleSize > 0)
        {
            // Scale is applied only when both ChangeScale and scaleSize are positive.
            CoreModel.transform.localScale = Vector3.one * monsterTemplate.scaleSize;
        }
        // Honours a cutscene hide that was requested before the model arrived.
        CoreModel.SetActive(!_cutsceneHide);
        CheckEnvironment.SetLayer(gameObject, SceneLayer.Monster);
        NGUITools.SetChildLayer(transform, (int)SceneLayer.Monster);

        IsInitial = true;
        isModelSpawnedOver = true;
        ModelReadyInit(true);

        if (GUIManager.headsDisplay != null)
        {
            // The name is shown from birth when there is no MonsterManager, when the manager
            // allows it for this mid, or when the monster is a boss.
            bool showName = MonsterManager.Instance == null || MonsterManager.Instance.CanShowNameOnBorn(mid) || ObType == ObjectType.Boss;
            mHeadInfoIndex = GUIManager.headsDisplay.AddHeadInfo(CoreModel, (int)ObType, Name, null, !showName);
            GUIManager.headsDisplay.UpdateHeadDisplay(this, showName, mHeadInfoIndex);
        }
        if (monsterTemplate != null)
        {
            // monsterRadius is in hundredths, so 150 gives a shadow size of 1.5; zero or less uses
            // 1.
            SkillManager.CreateShadow(CoreModel, monsterTemplate.monsterRadius > 0 ? monsterTemplate.monsterRadius * 0.01f : 1f, (go) =>
            {
                shadow = go.transform;
            });
            if (monsterTemplate.playBornAnim > 0)
            {
                AnimState.PlayBorn();
            }
        }
        if (info.states != null && info.states.state_par != null)
        {
            AddStates(info.states.state_par);
        }
        if (PlayerManager.Instance != null)
        {
            PlayerManager.Instance.AddWaitingState(this);
            PlayerManager.Instance.RemoveWaitingRmStates();
        }
        // A monster that enters already dead goes straight to death and does not start the move.
        if (info.isdie)
        {
            OnDie(0);
        }
        else if (info.moving != null)
        {
            // Only the server's destination is used, as a one-node path.
            components.locomotor.moveToPoint(new List<MapNode> { new MapNode(info.moving.to_x / 100f, info.moving.to_y / 100f) });
        }
        // 出生前就要求的 BOSS 镜头
        if (MonsterManager.Instance != null)
        {
            // A negative action means no boss lock was requested for this mid. A show time of 0 or
            // less means no boss show camera.
            int lockAct = MonsterManager.Instance.GetLockBossAction(mid);
            if (lockAct >= 0)
            {
                CameraEffectManager.Instance.SubCamera.LockBoss(mid, lockAct);
            }
            float showTime = MonsterManager.Instance.GetBossShowCamAction(mid);
            if (showTime > 0)
            {
                CameraEffectManager.Instance.SubCamera.BossShowCamera(mid, showTime);
            }
        }
    }

    /// <summary>已有的怪物再次进入视野</summary>
    public void UpdateMonster(MonsterInfo info)
    {
        // ReEnter runs before the attributes and health display are refreshed from the new info.
        ReEnter();
        SetAttr(info.level, info.hp, info.max_hp, info._speed);
        components.health.RefreshHpShow();
        // isdie takes priority. Otherwise the monster is revived only if it is currently dead, so
        // a living monster is left as it is.
        if (info.isdie)
        {
            OnDie(0);
        }
        else if (_dead)
        {
            BaseRelive();
        }
        SetEntityPosition(new Vector3(info.x / 100f, 0, info.y / 100f));
        if (info.moving != null)
        {
            components.locomotor.moveToPoint(new List<MapNode> { new MapNode(info.moving.to_x / 100f, info.moving.to_y / 100f) });
        }
    }

    public void WhenMonsterReSpawn(MonsterRespawnInfo data)
    {
        mid = data.mid;
        // The respawn data carries no level, so the current level is kept.
        SetAttr(components.attr.mBaseAttrib.level, data.hp, data.max_hp, data.speed);
        ReEnter();
        BaseRelive();
        SetEntityPosition(new Vector3(data.x / 100f, 0, data.y / 100f));
        if (CoreModel != null)
        {
            CoreModel.SetActive(!_cutsceneHide);
        }
        if (AnimState != null && monsterTemplate != null && monsterTemplate.playBornAnim > 0)
        {
            AnimState.PlayBorn();
        }
    }

    public void SetDeathFlag(bool dead)
    {
        if (dead)
        {
            OnDie(0);
        }
        else if (_dead)
        {
            BaseRelive();
        }
    }

    /// <summary>
    /// After the base death handling, the head HP text for this GUID is hidden.
    /// </summary>
    public override void OnDie(uint killer)
    {
        base.OnDie(killer);
        if (HeadTextEffectManager.Instance != null)
        {
            HeadTextEffectManager.Instance.SetHpShowState(GUID, false);
        }
    }

    /// <summary>被主角的技能打中：播放该技能的受击特效</summary>
    public void PlayHitSkillEffect(int sid)
    {
        // An unknown skill id plays nothing.
        SkillTemplate skill = SystemManager.database.GetSkill(sid);
        if (skill == null)
        {
            return;
        }
        Skill eff = SystemManager.database.GetPlayerSkillEff(skill.resourceId);
        SkillManager.PlayBCHittedEffect(this, eff, 0);
    }

    /// <summary>BOSS 出场表现</summary>
    public void BossShowBornEffect(bool show)
    {
        if (!show || AnimState == null)
        {
            return;
        }
        AnimState.PlayBorn();
        // The free-look camera switches to this boss only when the manager says this model has its
        // own camera.
        if (MonsterManager.Instance != null && MonsterManager.Instance.OwnCameraMon(modelId) && FreeLookCam.Instance != null)
        {
            FreeLookCam.Instance.ChangeTarget(CacheTrans);
        }
    }

    /// <summary>是不是主角身边可以采集的宝箱</summary>
    public bool ChekIsCloseTreasureBox()
    {
        // Returns false if the monster cannot be collected, is not valid, or there is no main
        // player transform.
        if (!is_collect || !IsValid() || PlayController.Instance == null || PlayController.Instance.CacheTrans == null)
        {
            return false;
        }
        // Distance is measured from PlayController.Instance.GetReadyBc(). With collectRange 8, a
        // distance of 7.9 returns true and 8.1 returns false.
        return Vector3.Distance(PlayController.Instance.GetReadyBc().CacheTrans.position, CacheTrans.position) <= collectRange;
    }

    public override void LeaveHide()
    {
        base.LeaveHide();
        if (MonsterManager.Instance != null)
        {
            // After the base hide ends, the monster manager is told this IID is visible again.
            MonsterManager.Instance.leaveHide(IID);
        }
    }
}
