/*
 * Base component for any character in the scene. It holds the character's id, type, state, model
 * and status flags, and a ControllerComponents bundle created in the constructor that it passes
 * calls on to: attributes, health, locomotor, mount, pets and equipment models. Once CoreModel is
 * set, ModelReadyInit builds the model cache and animation control and attaches head text. The
 * leave, death, cutscene and shield flags gate the validity checks. RemoveFromScene runs once to
 * detach the character from the head text, particle, selection and minimap managers before
 * destroying it. Camps, teams and map PK settings decide enemy and friend checks. Update drives
 * movement, animation and AI, and LateUpdate the minimap position.
 */
using System;
using System.Collections.Generic;
using Cross;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 场景里一个角色（主角、其他玩家、怪物、NPC、宠物、坐骑）的基类：
/// 挂在角色的 GameObject 上，管位置、状态、模型、头顶信息和各个功能部件
/// </summary>
public class BaseController : MonoBehaviour
{
    /// <summary>NPC 的 iid = NPC id + 此值（NPCController 的约定）</summary>
    public const uint NPC_IID_BASE = 100000000;

    /// <summary>
    /// IID doubles as GUID and as the minimap id. RemoveFromScene compares it with the selection
    /// roots and Recipients.
    /// </summary>
    public uint IID;
    public ObjectType ObType;
    /// <summary>
    /// ObState decides the animation chosen when the model becomes ready and when movement starts
    /// or stops.
    /// </summary>
    public ObjectState ObState = ObjectState.Idel;
    public eReadyState readyState = eReadyState.Normal;
    /// <summary>变身等临时形态前的形态，结束后恢复</summary>
    public eReadyState cacheReadyState = eReadyState.Normal;

    /// <summary>角色的根对象（挂本组件的对象）</summary>
    public GameObject MainObject;
    /// <summary>当前使用的模型</summary>
    public GameObject CoreModel;
    /// <summary>
    /// The transform that positioning and rotation act on. While riding a visible mount, GetReadyBc
    /// uses the mount's instead.
    /// </summary>
    public Transform CacheTrans;
    public Transform shadow;
    public Transform taitanShadow;

    public CharacterGene characterGene;
    public ControllerComponents components;
    public AnimStateCtrl AnimState;
    public CacheModelInfo cacheModelInfo;

    /// <summary>
    /// IsCompInitialed_get needs IsInitial true and IsRemoved false, so Update and LateUpdate do
    /// nothing until this is set.
    /// </summary>
    public bool IsInitial;
    public bool IsRemoved;
    public bool isModelSpawnedOver;
    /// <summary>头顶信息（HeadsDisplay）的编号</summary>
    public int mHeadInfoIndex;
    /// <summary>名字挂点的高度</summary>
    public float nameHeight = 2.2f;

    /// <summary>死亡时回调（一次）</summary>
    public Action DieAction;
    /// <summary>模型初始化完成时回调</summary>
    public Action BcInitialReady;

    /// <summary>可采集的物件（怪物表里的采集物）</summary>
    public bool is_collect;

    /// <summary>
    /// These flags change only through the methods below: _dead through OnDie and BaseRelive,
    /// _leaveHide through LeaveHide and ReEnter, _cutsceneHide through OnCutSceneHide, and _shield
    /// through the shield methods.
    /// </summary>
    protected bool _dead;
    protected bool _leaveHide;
    protected bool _cutsceneHide;
    protected bool _shield;

    public uint GUID
    {
        get { return IID; }
    }

    /// <summary>
    /// Returns 0 while no attribute data exists.
    /// </summary>
    public int Carr
    {
        get
        {
            BaseAttrInfo attr = BaseAttr;
            return attr != null ? attr.carr : 0;
        }
    }

    public BaseAttrInfo BaseAttr
    {
        // Null until both components.attr and its mBaseAttrib exist, so every caller here checks
        // for null.
        get { return components != null && components.attr != null ? components.attr.mBaseAttrib : null; }
    }

    public string Name
    {
        get
        {
            BaseAttrInfo attr = BaseAttr;
            return attr != null ? attr.name : string.Empty;
        }
    }

    /// <summary>
    /// The bundle gets a back-reference to this controller and exists from construction on.
    /// </summary>
    public BaseController()
    {
        components = new ControllerComponents(this);
    }

    /// <summary>角色根对象就是挂本组件的对象</summary>
    protected void InitMainObject()
    {
        // MainObject and CacheTrans stay null until this runs, and IsValid is false until then.
        MainObject = gameObject;
        CacheTrans = transform;
    }

    /// <summary>
    /// 模型加载好后：缓存模型节点、取 Animator、挂名字/血条，通知等待者
    /// </summary>
    public void ModelReadyInit(bool withHudText = true)
    {
        // Does nothing without a model, so it must be called after CoreModel is assigned.
        if (CoreModel == null)
        {
            return;
        }
        InitialCoreModel();
        // Head text is added only on request and when PlayerManager exists; the HP display is
        // refreshed afterwards so the bar shows the current HP.
        if (withHudText && PlayerManager.Instance != null)
        {
            PlayerManager.Instance.AddHeadHudText(GUID);
            PlayerManager.Instance.InitialHudtext(this);
            if (components != null && components.health != null)
            {
                components.health.RefreshHpShow();
            }
        }
        if (AnimState != null)
        {
            // A character that is running starts in the move animation, so a model swapped mid-run
            // does not stand still.
            if (ObState == ObjectState.Run)
            {
                AnimState.PlayMoveAnim();
            }
            else
            {
                AnimState.PlayIdelAnim();
            }
        }
        if (BcInitialReady != null)
        {
            // Unlike DieAction, this callback is not cleared, so it fires on every ModelReadyInit
            // call.
            Action act = BcInitialReady;
            act();
        }
    }

    /// <summary>当前模型（CoreModel）变了以后重建模型缓存</summary>
    public void InitialCoreModel()
    {
        if (CoreModel == null)
        {
            return;
        }
        // Rebuilt on each call so the name anchor and cached nodes refer to the current model.
        cacheModelInfo = CacheModelInfo.Create(CoreModel, nameHeight);
        // 模型就绪后才有动作控制（之前 AnimState 为 null）
        if (AnimState == null)
        {
            AnimState = new AnimStateCtrl(this);
        }
        AnimState.SetModel(CoreModel);
        // When mounted, the name anchor is raised right away for the new model.
        if (readyState == eReadyState.Mount)
        {
            UpDownNameTrans(true);
        }
    }

    /// <summary>真正在场景里移动的对象：骑乘时是坐骑，否则是自己</summary>
    public BaseController GetReadyBc()
    {
        // Falls back to itself when not mounted, when no mount instance exists, or when the mount
        // is hidden.
        if (readyState == eReadyState.Mount && components != null && components.mount != null && components.mount.mountInst != null && !components.mount.IsHideMount)
        {
            return components.mount.mountInst;
        }
        return this;
    }

    #region 状态判断

    public bool IsCompInitialed_get
    {
        get { return IsInitial && !IsRemoved && components != null; }
    }

    public bool IsValid()
    {
        // Adds to IsCompInitialed_get the checks for death, leave-hiding and a missing root object
        // or transform; CanCastSkill relies on it.
        return IsCompInitialed_get && !_leaveHide && !_dead && MainObject != null && CacheTrans != null;
    }

    /// <summary>看得见（血条、伤害数字要显示）</summary>
    public bool IsValidToSee()
    {
        // Dead characters still count as visible, but an inactive root, as after LeaveHide, does
        // not.
        return IsCompInitialed_get && !_leaveHide && MainObject != null && MainObject.activeInHierarchy;
    }

    public bool IsInitialedAndNotHide()
    {
        return IsCompInitialed_get && !_leaveHide;
    }

    public bool IsLeave()
    {
        return IsRemoved || _leaveHide;
    }

    public bool isDead()
    {
        return _dead;
    }

    public bool isCutsceneHide()
    {
        return _cutsceneHide;
    }

    /// <summary>正在做状态规定的动作（如抱着东西跑）时不能骑乘、不能放特效</summary>
    public bool IsMvaction()
    {
        BaseAttrInfo attr = BaseAttr;
        return attr != null && attr.IsMvaction();
    }

    public bool CanCastSkill()
    {
        // A skill needs a valid character that is not hugging an NPC, not jumping and not in a
        // state-driven action.
        return IsValid() && readyState != eReadyState.HugNpc && ObState != ObjectState.Jump && !IsMvaction();
    }

    #endregion

    #region 阵营

    /// <summary>对 target 而言自己所属阵营（玩家看 camp，怪物看怪物表 camp）</summary>
    public uint Camp
    {
        get
        {
            BaseAttrInfo attr = BaseAttr;
            // A nonzero camp from the attributes wins; otherwise the monster template's camp is
            // used. 0 means no camp.
            if (attr != null && attr.camp != 0)
            {
                return attr.camp;
            }
            if (components != null && components.attr != null && components.attr.monsterTemplate != null)
            {
                return (uint)components.attr.monsterTemplate.camp;
            }
            return 0;
        }
    }

    public uint TeamId
    {
        get
        {
            BaseAttrInfo attr = BaseAttr;
            return attr != null ? attr.teamid : 0;
        }
    }

    private static bool IsPlayer(BaseController bc)
    {
        return bc.ObType == ObjectType.MajorCharacter || bc.ObType == ObjectType.RemoteCharacter;
    }

    private static bool IsMonster(BaseController bc)
    {
        return bc.ObType == ObjectType.Monster || bc.ObType == ObjectType.Boss;
    }

    /// <summary>能不能攻击 target</summary>
    public bool isEnemy(BaseController target)
    {
        // Null, itself and anything with the same iid are never enemies; the iid check also covers
        // two controllers for one object.
        if (target == null || target == this || target.IID == IID)
        {
            return false;
        }
        // NPCs, elves, baobao and mounts can never be attacked.
        if (target.ObType == ObjectType.Npc || target.ObType == ObjectType.Elf || target.ObType == ObjectType.Baobao || target.ObType == ObjectType.Mount)
        {
            return false;
        }
        if (IsMonster(this) && IsMonster(target))
        {
            // Two monsters fight only when both have nonzero, different camps: camps 1 and 2 give
            // true, 1 and 0 give false.
            return Camp != 0 && target.Camp != 0 && Camp != target.Camp;
        }
        if (IsMonster(this) || IsMonster(target))
        {
            // A monster in camp 0 is hostile to everyone. Otherwise it is hostile unless the camps
            // match: a monster in camp 3 and a player in camp 3 give false, with a player in camp
            // 0 true.
            BaseController monster = IsMonster(this) ? this : target;
            BaseController other = monster == this ? target : this;
            // 怪物与同阵营的玩家是友方
            return monster.Camp == 0 || monster.Camp != other.Camp;
        }
        // 玩家之间：同队伍是友方；能否PK看地图和PK模式
        if (TeamId != 0 && TeamId == target.TeamId)
        {
            return false;
        }
        // A map whose pk value is 0 forbids attacks between players whenever MapManager exists.
        MapInfoConfig map = MapManager.Instance != null ? SystemManager.database.GetMapInfo((int)MapManager.Instance.currentId) : null;
        if (map != null && map.pk == 0)
        {
            return false;
        }
        // For the local character with pk_state 0, only players of another camp can be attacked.
        // In all other player cases that reach here the answer is true.
        if (ObType == ObjectType.MajorCharacter && PlayerManager.characterInfo.pk_state == 0)
        {
            return Camp != target.Camp;
        }
        return true;
    }

    /// <summary>target 是否友方；includeSelf 为 true 时自己也算</summary>
    public bool isFriend(BaseController target, bool includeSelf)
    {
        if (target == null)
        {
            return false;
        }
        // The self check returns includeSelf before any type checks.
        if (target == this || target.IID == IID)
        {
            return includeSelf;
        }
        // NPCs are neither friends nor enemies.
        if (target.ObType == ObjectType.Npc)
        {
            return false;
        }
        // Everything else that is not an enemy counts as a friend, including pets and mounts.
        return !isEnemy(target);
    }

    public AllianceType allianceType
    {
        get
        {
            // Classification is from the local player's side: it asks whether the local player may
            // attack this character.
            if (ObType == ObjectType.MajorCharacter)
            {
                return AllianceType.Self;
            }
            PlayController me = PlayController.Instance;
            bool enemy = me != null && me != this && me.isEnemy(this);
            if (IsMonster(this))
            {
                return enemy ? AllianceType.EnemyMonster : AllianceType.FriendMonster;
            }
            if (ObType == ObjectType.RemoteCharacter)
            {
                return enemy ? AllianceType.EnemyPlayer : AllianceType.Friend;
            }
            // NPCs, pets, mounts and any other type are neutral.
            return AllianceType.Neutral;
        }
    }

    #endregion

    #region 进出场景、死亡

    /// <summary>离开视野：先隐藏，由管理器决定何时销毁</summary>
    public virtual void LeaveHide()
    {
        // The flag is set first so IsValid and LateUpdate skip this character at once. Movement is
        // stopped through StopWithoutDone before the root is deactivated.
        _leaveHide = true;
        if (components != null && components.locomotor != null)
        {
            components.locomotor.StopWithoutDone();
        }
        if (MainObject != null)
        {
            MainObject.SetActive(false);
        }
        if (HeadTextEffectManager.Instance != null)
        {
            HeadTextEffectManager.Instance.SetHpShowState(GUID, false);
        }
        if (MiniMap.instance != null)
        {
            MiniMap.instance.RemoveIcon(MiniMapId);
        }
    }

    /// <summary>重新进入视野</summary>
    public void ReEnter()
    {
        // Only the flag and the root's active state are restored; the HP display and minimap icon
        // turned off by LeaveHide are not touched here.
        _leaveHide = false;
        if (MainObject != null)
        {
            MainObject.SetActive(true);
        }
    }

    /// <summary>离开场景：销毁</summary>
    public virtual void OnLeave()
    {
        RemoveFromScene();
    }

    /// <summary>从场景中移除：头顶信息、特效、宠物坐骑一起清掉，销毁对象</summary>
    public virtual void RemoveFromScene()
    {
        // The guard makes removal run once. The flag is set before the cleanup, so calls made
        // during it return at once.
        if (IsRemoved)
        {
            return;
        }
        IsRemoved = true;
        if (HeadTextEffectManager.Instance != null)
        {
            HeadTextEffectManager.Instance.RemoveParticipant(GUID);
        }
        if (GameManager.particle != null)
        {
            GameManager.particle.RemoveKeeperStates(IID);
        }
        if (PlayerManager.Instance != null)
        {
            // GUID 0 is excluded so an unset id does not clear a selection.
            if (PlayerManager.Instance.SelectRootGuid == GUID && GUID != 0)
            {
                PlayerManager.Instance.RemoveSelectRoot(0);
            }
            if (PlayerManager.Instance.ClickSelectRootGuid == GUID && GUID != 0)
            {
                PlayerManager.Instance.RemoveSelectRoot(1);
            }
            BaseController cur;
            // The entry is removed only if it still points to this instance, so a newer controller
            // with the same iid keeps its entry.
            if (PlayerManager.Instance.Recipients.TryGetValue(IID, out cur) && cur == this)
            {
                PlayerManager.Instance.Recipients.Remove(IID);
            }
        }
        if (MiniMap.instance != null)
        {
            MiniMap.instance.RemoveIcon(MiniMapId);
        }
        if (components != null)
        {
            components.Destroy();
        }
        if (characterGene != null)
        {
            characterGene.DestroyCha(false);
        }
        // Destroying the object comes last, after every manager has let go of this character.
        if (gameObject != null)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>死亡（血量变化带死亡标记）</summary>
    public virtual void OnDie(uint killer)
    {
        // Death is handled once; later calls are ignored until BaseRelive clears the flag.
        if (_dead)
        {
            return;
        }
        _dead = true;
        ObState = ObjectState.Dead;
        if (components != null)
        {
            if (components.locomotor != null)
            {
                components.locomotor.StopWithoutDone();
            }
            if (components.aiMgr != null)
            {
                components.aiMgr.stop();
            }
        }
        if (AnimState != null)
        {
            AnimState.PlayDie();
        }
        if (DieAction != null)
        {
            // Cleared before the call so it fires only once, and a handler may register a new one.
            Action act = DieAction;
            DieAction = null;
            act();
        }
    }

    /// <summary>复活：清死亡标记，回到站立</summary>
    public virtual void BaseRelive()
    {
        _dead = false;
        ObState = ObjectState.Idel;
        BaseAttrInfo attr = BaseAttr;
        // HP is set to max only if it is at or below zero, so a positive value set before revival
        // is kept.
        if (attr != null && attr.hp <= 0)
        {
            attr.hp = attr.max_hp;
        }
        if (components != null && components.health != null)
        {
            components.health.RefreshHpShow();
        }
        if (AnimState != null)
        {
            AnimState.PlayIdelAnim();
        }
    }

    /// <summary>剧情中隐藏/显示</summary>
    public void OnCutSceneHide(bool hide)
    {
        _cutsceneHide = hide;
        // Only the model is hidden; the root object and its updates keep running.
        if (CoreModel != null)
        {
            CoreModel.SetActive(!hide);
        }
        if (HeadTextEffectManager.Instance != null)
        {
            HeadTextEffectManager.Instance.SetHpShowState(GUID, !hide);
        }
    }

    #endregion

    #region 同屏屏蔽（人多时隐藏模型）

    public bool IsShield()
    {
        return _shield;
    }

    /// <summary>进入屏蔽（隐藏模型），成功返回 true</summary>
    public bool OnShiedStateEnter()
    {
        // Returns false when already shielded or without a model, so the caller knows whether this
        // call hid it.
        if (_shield || CoreModel == null)
        {
            return false;
        }
        _shield = true;
        CoreModel.SetActive(false);
        if (shadow != null)
        {
            shadow.gameObject.SetActive(false);
        }
        return true;
    }

    public void OnShieldStateExit()
    {
        if (!_shield)
        {
            return;
        }
        _shield = false;
        // Leaving the shield does not show a model that a cutscene hid; the shadow is always shown
        // again.
        if (CoreModel != null && !_cutsceneHide)
        {
            CoreModel.SetActive(true);
        }
        if (shadow != null)
        {
            shadow.gameObject.SetActive(true);
        }
    }

    #endregion

    #region 状态（buff）

    public void AddStates(List<msg_state_par> states)
    {
        BaseAttrInfo attr = BaseAttr;
        if (attr == null || states == null)
        {
            return;
        }
        // For the local character, bless states go to characterInfo._blessStates and the rest to
        // the attributes; for others the list is passed on unchanged.
        List<msg_state_par> normal = states;
        if (ObType == ObjectType.MajorCharacter)
        {
            normal = new List<msg_state_par>();
            for (int i = 0; i < states.Count; i++)
            {
                if (states[i].bless)
                {
                    AddBless(states[i]);
                }
                else
                {
                    normal.Add(states[i]);
                }
            }
        }
        attr.AddStates(normal, true);
    }

    private void AddBless(msg_state_par state)
    {
        // Replaces the entry with the same id or appends one, so the list keeps one entry per id.
        List<msg_state_par> bless = PlayerManager.characterInfo._blessStates;
        for (int i = 0; i < bless.Count; i++)
        {
            if (bless[i].id == state.id)
            {
                bless[i] = state;
                return;
            }
        }
        bless.Add(state);
    }

    public void RemoveStates(List<uint> ids)
    {
        BaseAttrInfo attr = BaseAttr;
        if (attr == null || ids == null)
        {
            return;
        }
        if (ObType == ObjectType.MajorCharacter)
        {
            // For the local character, ids are removed from both the bless list and the
            // attributes; the second argument is true only for that character.
            PlayerManager.characterInfo._blessStates.RemoveAll(s => ids.Contains(s.id));
        }
        attr.RemoveStates(ids, ObType == ObjectType.MajorCharacter);
    }

    public void StopAllStateEff(uint iid)
    {
        BaseAttrInfo attr = BaseAttr;
        if (attr != null)
        {
            attr.StopAllStateEff(iid);
        }
    }

    public void RecreateAllStateEff()
    {
        BaseAttrInfo attr = BaseAttr;
        if (attr != null)
        {
            // The iid is refreshed before the effects are recreated, so they attach under this
            // controller's current id.
            attr.iid = IID;
            attr.RecreateAllStateEff();
        }
    }

    /// <summary>状态特效的显示开关（放技能时暂时隐藏状态动作特效）</summary>
    public void ControlStateParticle(bool show)
    {
        BaseAttrInfo attr = BaseAttr;
        if (attr == null || GameManager.particle == null)
        {
            return;
        }
        // Only the effect of the state tied to the current state-driven action is shown or hidden.
        uint sid = attr.GetStateMvactionStateID();
        if (show)
        {
            GameManager.particle.ShowStateParticle(IID, (int)sid);
        }
        else
        {
            GameManager.particle.HideStateParticle(IID, (int)sid);
        }
    }

    #endregion

    #region 外观

    public void AddShowEquip(uint equipid, bool isFashion, int pos)
    {
        if (components == null)
        {
            return;
        }
        // Fashion ids are used as model ids directly; other equipment is mapped through
        // GetEquipModel.
        uint model = isFashion ? equipid : GetEquipModel(equipid);
        components.equipModelMgr.AddEquip(model, pos);
    }

    public void RemoveShowEquip(uint equipid, int pos)
    {
        if (components == null)
        {
            return;
        }
        components.equipModelMgr.RemoveEquip(GetEquipModel(equipid), pos);
        // After removal, active edu looks are applied again to slots 3 and 6.
        UpdateEduShow();
    }

    /// <summary>装备对应的外观模型（物品配置 conf.ava，没有时就是装备id本身）</summary>
    protected uint GetEquipModel(uint equipid)
    {
        Variant conf = LoadConfigManager.svrItemConfig.get_item_conf(equipid);
        // The ava value is used only when it exists and is above 0; a missing or 0 ava gives
        // equipid itself.
        if (conf != null && conf.ContainsKey("conf") && conf["conf"].ContainsKey("ava") && conf["conf"]["ava"]._uint > 0)
        {
            return conf["conf"]["ava"]._uint;
        }
        return equipid;
    }

    /// <summary>按当前的养成（翅膀、武器）外观刷新模型</summary>
    public void UpdateEduShow()
    {
        BaseAttrInfo attr = BaseAttr;
        if (attr == null || components == null || characterGene == null)
        {
            return;
        }
        if (attr.edu_weapon != null && attr.edu_weapon.is_active)
        {
            uint model = LoadConfigManager.clientGeneralConfig.GetEduTpidNoChk(attr.edu_weapon.id, attr.edu_weapon.line);
            components.equipModelMgr.AddEquip(model, 3);
        }
        if (attr.edu_equip != null && attr.edu_equip.is_active)
        {
            uint model = LoadConfigManager.clientGeneralConfig.GetEduTpidNoChk(attr.edu_equip.id, attr.edu_equip.line);
            components.equipModelMgr.AddEquip(model, 6);
        }
    }

    /// <summary>骑乘时名字挂点抬高到坐骑上方</summary>
    public void UpDownNameTrans(bool up)
    {
        if (cacheModelInfo == null || cacheModelInfo.nameTrans == null)
        {
            return;
        }
        Vector3 pos = cacheModelInfo.nameTrans.localPosition;
        // The height is always derived from the stored base height, so repeated calls do not
        // compound. With 2.2, up gives 3.3 and down 2.2.
        pos.y = up ? cacheModelInfo.nameHeight * 1.5f : cacheModelInfo.nameHeight;
        cacheModelInfo.nameTrans.localPosition = pos;
    }

    #endregion

    #region 坐骑、宠物

    public void GetOnMount(int modelId)
    {
        // Mounting is refused during a state-driven action or while hugging an NPC. An existing
        // mount is dismounted first when NeedGetDownMount says so.
        if (components == null || IsMvaction() || readyState == eReadyState.HugNpc)
        {
            return;
        }
        if (components.mount.NeedGetDownMount(modelId))
        {
            components.mount.GetDownMount();
        }
        components.mount.GetOnMount(modelId);
    }

    public void GetDownMount()
    {
        if (components == null)
        {
            return;
        }
        components.mount.GetDownMount();
        // Dismounting resets readyState and lowers the name anchor, and the action break
        // interrupts the riding animation.
        readyState = eReadyState.Normal;
        UpDownNameTrans(false);
        if (AnimState != null)
        {
            AnimState.SetAction(AnimStateCtrl.ACTION_BREAK);
        }
    }

    public void HideMount()
    {
        if (components == null || components.mount.mountInst == null)
        {
            return;
        }
        components.mount.HideMount();
        // The HideMount state makes GetReadyBc return this character, so moves apply to it and not
        // to the hidden mount.
        readyState = eReadyState.HideMount;
        UpDownNameTrans(false);
        if (AnimState != null)
        {
            AnimState.ChangeLeftHandEquip(false);
            AnimState.SetAction(AnimStateCtrl.ACTION_BREAK);
        }
    }

    public void ShowMount()
    {
        if (components == null || components.mount.mountInst == null)
        {
            return;
        }
        // Showing the mount changes neither readyState nor the name height.
        components.mount.ShowMount();
    }

    public void SpawnElf(int modelId)
    {
        if (components != null)
        {
            components.petMgr.SpawnElf(this, modelId);
        }
    }

    public void RemoveElf()
    {
        if (components != null)
        {
            components.petMgr.ForceRemovePets(true, false);
        }
    }

    public void SpawnBaobao(int modelId)
    {
        if (components != null)
        {
            components.petMgr.SpawnBB(this, modelId);
        }
    }

    public void RemoveBaobao()
    {
        if (components != null)
        {
            components.petMgr.ForceRemovePets(false, true);
        }
    }

    public bool HasElf()
    {
        // Requires both a positive model id and a live controller.
        return components != null && components.petMgr.currentElfModelId > 0 && components.petMgr.elfcontroller != null;
    }

    public bool HasBaoBao()
    {
        return components != null && components.petMgr.currentBaobaoModelId > 0 && components.petMgr.baobaocontroller != null;
    }

    public void ShowHidePets(bool show = true)
    {
        if (components != null)
        {
            components.petMgr.HideShowPets(show);
        }
    }

    #endregion

    #region 移动

    public virtual void OnStartMove()
    {
        if (_dead)
        {
            return;
        }
        // Attack and Jump are not overwritten by starting to move; the move animation plays only
        // if the state became Run.
        if (ObState != ObjectState.Attack && ObState != ObjectState.Jump)
        {
            ObState = ObjectState.Run;
        }
        if (AnimState != null && ObState == ObjectState.Run)
        {
            AnimState.PlayMoveAnim();
        }
    }

    public virtual void OnStopMove()
    {
        if (_dead)
        {
            return;
        }
        // Only a running character goes back to idle; attack and jump states are left alone.
        if (ObState == ObjectState.Run)
        {
            ObState = ObjectState.Idel;
            if (AnimState != null)
            {
                AnimState.PlayIdelAnim();
            }
        }
    }

    /// <summary>直接放到某位置（地面高度）</summary>
    public void SetEntityPosition(Vector3 pos)
    {
        BaseController bc = GetReadyBc();
        if (bc.CacheTrans != null)
        {
            // The height comes from TerrainWorldManager.RaycastPos, and while riding the mount is
            // the object moved.
            bc.CacheTrans.position = TerrainWorldManager.RaycastPos(pos);
        }
    }

    public void SetRotation(float y)
    {
        BaseController bc = GetReadyBc();
        if (bc.CacheTrans != null)
        {
            // Sets only the yaw; pitch and roll become zero.
            bc.CacheTrans.localEulerAngles = new Vector3(0, y, 0);
        }
    }

    #endregion

    /// <summary>每帧：移动、动作、小地图位置</summary>
    protected virtual void Update()
    {
        // Skips everything before initialisation and after removal; the locomotor receives the
        // frame's delta time.
        if (!IsCompInitialed_get)
        {
            return;
        }
        if (components.locomotor != null)
        {
            components.locomotor.Update(Time.deltaTime);
        }
        if (AnimState != null)
        {
            AnimState.Update();
        }
        if (components.aiMgr != null)
        {
            components.aiMgr.Update();
        }
    }

    /// <summary>小地图上的编号：NPC 用NPC id，其余用 iid</summary>
    public int MiniMapId
    {
        // For NPCs the base is subtracted, so iid 100000123 gives 123; other iids are cast to int.
        get { return ObType == ObjectType.Npc ? (int)(IID - NPC_IID_BASE) : (int)IID; }
    }

    /// <summary>每帧最后：刷新小地图上的位置</summary>
    protected virtual void LateUpdate()
    {
        if (!IsCompInitialed_get || MiniMap.instance == null || CacheTrans == null || _leaveHide)
        {
            return;
        }
        // Only players, monsters, bosses and NPCs are tracked, and while riding the mount's
        // position is used.
        if (ObType == ObjectType.MajorCharacter || ObType == ObjectType.RemoteCharacter || ObType == ObjectType.Monster || ObType == ObjectType.Npc || ObType == ObjectType.Boss)
        {
            MiniMap.instance.UpdatePos(MiniMapId, ObType, GetReadyBc().CacheTrans.position);
        }
    }
}
