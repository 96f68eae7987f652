/*
 * Builds and holds the parts of one scene character, and implements health, magic, movement,
 * equipment looks and cached model nodes. Each part keeps its owning BaseController. Health, magic
 * and movement speed all read the same BaseAttrInfo through owner.components.attr.mBaseAttrib, so
 * a change made by one part is seen by the others. Movement works in two steps: a moveToPoint
 * overload fills a waypoint path, then repeated Locomotor.Update calls walk it and report arrival
 * to the owner. Destroy stops the AI, halts movement, removes pets and dismounts, in that order.
 */
using System;
using System.Collections.Generic;
using NetSocket.Request;
using Nordarix;
using UnityEngine;

/// <summary>
/// 一个场景角色（BaseController）身上的各个功能部件
/// </summary>
public class ControllerComponents
{
    public AttributeInfo attr;
    public AImgr aiMgr;
    public SkillMgr skillmgr;
    public HealthComponent health;
    public MagicComponent magic;
    public Locomotor locomotor;
    public EquipModelMgr equipModelMgr;
    public PetsManager petMgr;
    public Mount mount;

    /// <summary>
    /// Every part is built with the same controller. The parts look each other up through
    /// owner.components when they are used, so the order of construction here does not matter to
    /// them.
    /// </summary>
    public ControllerComponents(BaseController bc)
    {
        attr = new AttributeInfo(bc);
        aiMgr = new AImgr(bc);
        skillmgr = new SkillMgr(bc);
        health = new HealthComponent(bc);
        magic = new MagicComponent(bc);
        locomotor = new Locomotor(bc);
        equipModelMgr = new EquipModelMgr(bc);
        petMgr = new PetsManager(bc);
        mount = new Mount(bc);
    }

    /// <summary>
    /// Each field is public and may be null, so every step checks for null first. Movement is
    /// halted with StopWithoutDone, so the owner's OnStopMove is not called while the character is
    /// being torn down.
    /// </summary>
    public void Destroy()
    {
        if (aiMgr != null)
        {
            aiMgr.stop();
        }
        if (locomotor != null)
        {
            locomotor.StopWithoutDone();
        }
        if (petMgr != null)
        {
            petMgr.ForceRemovePets(true, true);
            petMgr.Destroy();
        }
        if (mount != null)
        {
            mount.GetDownMount();
        }
    }
}

/// <summary>
/// 角色的属性：基础属性，以及NPC、其他玩家各自的配置/数据
/// </summary>
public class AttributeInfo
{
    private readonly BaseController owner;
    public BaseAttrInfo mBaseAttrib;
    public NpcData npcTemplate;
    public Monster monsterTemplate;
    public RemotePlayerInfo RemotePlayerInfo;

    public AttributeInfo(BaseController bc)
    {
        owner = bc;
        // The major character shares the player's global PlayerManager.characterInfo object, so
        // stat changes made through this component show up there as well. Every other character
        // gets a fresh BaseAttrInfo of its own.
        mBaseAttrib = bc.ObType == ObjectType.MajorCharacter ? PlayerManager.characterInfo : new BaseAttrInfo();
    }
}

/// <summary>
/// 血量：服务器的血量变化（msg_hpchange）改血、刷血条、飘伤害数字，死亡时通知角色
/// </summary>
public class HealthComponent
{
    private readonly BaseController owner;

    public HealthComponent(BaseController bc)
    {
        owner = bc;
    }

    /// <summary>
    /// The stats are looked up on every access instead of being cached. It returns null whenever
    /// components or attr is missing, and every member below treats that null as zero hp or a
    /// no-op.
    /// </summary>
    private BaseAttrInfo attr
    {
        get { return owner.components != null && owner.components.attr != null ? owner.components.attr.mBaseAttrib : null; }
    }

    public int currenthp
    {
        get { return attr != null ? attr.hp : 0; }
        set
        {
            if (attr != null)
            {
                // Only the lower bound of 0 applies here, because the upper bound is never below
                // value. For example, with max_hp 100, setting 150 stores 150 and setting -20
                // stores 0.
                attr.hp = Mathf.Clamp(value, 0, Math.Max(attr.max_hp, value));
            }
        }
    }

    public int maxhp
    {
        get { return attr != null ? attr.max_hp : 0; }
    }

    /// <summary>
    /// Unlike the currenthp setter, this clamps hp into the range 0 to max. For example, SetHp(120,
    /// 100) stores 100. It then redraws the head bar.
    /// </summary>
    public void SetHp(int hp, int max)
    {
        if (attr == null)
        {
            return;
        }
        attr.max_hp = max;
        attr.hp = Mathf.Clamp(hp, 0, max);
        RefreshHpShow();
    }

    public void RefreshHpShow()
    {
        if (HeadTextEffectManager.Instance != null)
        {
            HeadTextEffectManager.Instance.UpdateHpShow(owner.GUID, currenthp, maxhp);
        }
    }

    /// <summary>
    /// Applies a relative change: hpadd is added to the stored hp, and the sum is clamped to the
    /// range 0 to max_hp.
    /// </summary>
    public void OnHpChange(msg_hpchange msg)
    {
        if (msg == null || attr == null)
        {
            return;
        }
        int hp = attr.hp + msg.hpadd;
        attr.hp = Mathf.Clamp(hp, 0, attr.max_hp);
        RefreshHpShow();

        // A floating number is shown when hp actually changed or the hit missed (hited == 0). A
        // zero-damage hit that landed shows nothing.
        if (HeadTextEffectManager.Instance != null && (msg.hpadd != 0 || msg.hited == 0))
        {
            bool miss = msg.hited == 0;
            // Any non-empty criatk list marks the number as a critical hit.
            int crit = msg.criatk != null && msg.criatk.Count > 0 ? 1 : 0;
            HeadTextEffectManager.Instance.AddHeadTextByTargetID(owner.GUID, owner.ObType, msg.hpadd, 0, miss, HeadsDisplay.eNumType.normal, crit);
        }

        // Because && binds tighter than ||, death is reported either when the server sets die, or
        // when this damage left hp at 0. For example, hp 30 with hpadd -50 clamps to 0 and calls
        // OnDie with the source id. A heal never triggers it.
        if (msg.die || attr.hp <= 0 && msg.hpadd < 0)
        {
            owner.OnDie(msg.frm_iid);
        }
    }
}

/// <summary>
/// 法力
/// </summary>
public class MagicComponent
{
    private readonly BaseController owner;

    public MagicComponent(BaseController bc)
    {
        owner = bc;
    }

    public int currentmp
    {
        get
        {
            BaseAttrInfo attr = owner.components != null && owner.components.attr != null ? owner.components.attr.mBaseAttrib : null;
            return attr != null ? attr.mp : 0;
        }
    }
}

/// <summary>
/// 地图寻路的一个路点（世界坐标 x、z）
/// </summary>
public class MapNode
{
    public float x;
    public float y;

    public MapNode(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

/// <summary>
/// 移动：沿路点（或服务器给的目标点）按角色速度移动，到达后回到站立
/// </summary>
public class Locomotor
{
    private readonly BaseController owner;
    /// <summary>
    /// Holds the remaining waypoints. Index 0 is the next target. The list being non-empty is what
    /// IsMoving means.
    /// </summary>
    private readonly List<Vector3> path = new List<Vector3>();
    private Action onArrive;

    /// <summary>没有配置速度时的移动速度（米/秒）</summary>
    public float defaultSpeed = 5f;

    public Locomotor(BaseController bc)
    {
        owner = bc;
    }

    public bool IsMoving
    {
        get { return path.Count > 0; }
    }

    /// <summary>
    /// With no path, this falls back to the character's current position, or to Vector3.zero when
    /// the model transform is not ready.
    /// </summary>
    public Vector3 Destination
    {
        get { return path.Count > 0 ? path[path.Count - 1] : (owner.GetReadyBc().CacheTrans != null ? owner.GetReadyBc().CacheTrans.position : Vector3.zero); }
    }

    /// <summary>
    /// A zero or negative configured speed falls back to defaultSpeed.
    /// </summary>
    public float Speed
    {
        get
        {
            BaseAttrInfo attr = owner.components != null && owner.components.attr != null ? owner.components.attr.mBaseAttrib : null;
            if (attr != null && attr.speed > 0)
            {
                return attr.speed;
            }
            return defaultSpeed;
        }
    }

    /// <summary>
    /// Replaces any current path and callback. Each node's y becomes the world z, and the height is
    /// left at 0 because Update keeps the character's own height.
    /// </summary>
    public void moveToPoint(List<MapNode> nodes, Action arrive = null)
    {
        path.Clear();
        if (nodes != null)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                path.Add(new Vector3(nodes[i].x, 0, nodes[i].y));
            }
        }
        onArrive = arrive;
        // An empty or null node list counts as already arrived: OnStopMove runs and the callback
        // fires right away.
        if (path.Count > 0)
        {
            owner.OnStartMove();
        }
        else
        {
            Arrive();
        }
    }

    /// <summary>
    /// The path is searched from the current position. If there is no transform, the search starts
    /// at the target itself. If MapManager is missing, it moves in a straight line to the single
    /// target point.
    /// </summary>
    public void moveToPoint(Vector3 pos, Action arrive = null)
    {
        Vector3 start = owner.GetReadyBc().CacheTrans != null ? owner.GetReadyBc().CacheTrans.position : pos;
        moveToPoint(MapManager.Instance != null ? MapManager.Instance.findPath(new Cross.Point(start.x, start.z), new Cross.Point(pos.x, pos.z)) : new List<MapNode> { new MapNode(pos.x, pos.z) }, arrive);
    }

    /// <summary>服务器通知的移动（坐标为厘米）</summary>
    public void onMsgMoveTo(s2c_move msg)
    {
        // Server coordinates are divided by 100, so x 1250 becomes 12.5. The message's y is used
        // as the world z.
        moveToPoint(new List<MapNode> { new MapNode(msg.x / 100f, msg.y / 100f) });
    }

    /// <summary>停止并回到站立</summary>
    public void Stop()
    {
        // OnStopMove only runs if a path was actually being followed. The pending arrive callback
        // is dropped and never called.
        bool moving = path.Count > 0;
        path.Clear();
        onArrive = null;
        if (moving)
        {
            owner.OnStopMove();
        }
    }

    /// <summary>停止移动，但不切换站立表现（马上要做别的动作）</summary>
    public void StopWithoutDone()
    {
        path.Clear();
        onArrive = null;
    }

    private void Arrive()
    {
        // The callback is taken and cleared before it runs. This lets the callback start a new
        // move whose callback this method will not then wipe.
        Action act = onArrive;
        onArrive = null;
        owner.OnStopMove();
        if (act != null)
        {
            act();
        }
    }

    /// <summary>
    /// Each call moves the character Speed × deltaTime along the path, possibly passing several
    /// waypoints. For example, at speed 5 and deltaTime 0.1 the budget is 0.5. If the next point is
    /// 0.3 away, the character snaps to it and the remaining 0.2 carries it toward the following
    /// point.
    /// </summary>
    public void Update(float deltaTime)
    {
        if (path.Count == 0)
        {
            return;
        }
        BaseController bc = owner.GetReadyBc();
        Transform trans = bc != null ? bc.CacheTrans : null;
        // Without a transform the path is dropped silently: neither OnStopMove nor the callback
        // runs.
        if (trans == null)
        {
            path.Clear();
            return;
        }
        float step = Speed * deltaTime;
        while (step > 0 && path.Count > 0)
        {
            Vector3 cur = trans.position;
            // The target takes the current height, so the distance is measured only in the
            // horizontal plane.
            Vector3 target = new Vector3(path[0].x, cur.y, path[0].z);
            Vector3 diff = target - cur;
            float dis = diff.magnitude;
            // Very small distances skip LookAt, so the facing does not jump when the character is
            // already on the point.
            if (dis > 0.001f)
            {
                trans.LookAt(target);
            }
            if (dis <= step)
            {
                trans.position = TerrainWorldManager.RaycastPos(target);
                step -= dis;
                path.RemoveAt(0);
            }
            else
            {
                // diff / dis is the unit direction, so the character moves exactly the leftover
                // budget. Each new position is passed through TerrainWorldManager.RaycastPos
                // before it is applied.
                trans.position = TerrainWorldManager.RaycastPos(cur + diff / dis * step);
                step = 0;
            }
        }
        // Arrive is reached only here, or straight from moveToPoint when the path is empty.
        if (path.Count == 0)
        {
            Arrive();
        }
    }
}

/// <summary>
/// 角色身上的装备外观：武器、时装、特效的显示
/// </summary>
public class EquipModelMgr
{
    private readonly BaseController owner;
    private readonly Dictionary<int, uint> shownEquips = new Dictionary<int, uint>();
    /// <summary>
    /// Remembered so AddEquip can also hide the hand effects on parts that finish loading after the
    /// switch was turned off.
    /// </summary>
    private bool showWpnSpcEff = true;

    public EquipModelMgr(BaseController bc)
    {
        owner = bc;
    }

    /// <summary>当前显示的外观（位置 → 装备模型id）</summary>
    public Dictionary<int, uint> ShownEquips
    {
        get { return shownEquips; }
    }

    public void HideOrShowEquip(string bindPoint, bool show)
    {
        if (owner.characterGene != null)
        {
            owner.characterGene.ShowPart(bindPoint, show);
        }
    }

    /// <summary>武器特效（高配显示）开关</summary>
    public void ShowWpnSpcEff(bool isShow)
    {
        showWpnSpcEff = isShow;
        if (owner.characterGene == null)
        {
            return;
        }
        owner.characterGene.ShowPartChild("addon_righthand", isShow);
        owner.characterGene.ShowPartChild("addon_lefthand", isShow);
    }

    public bool WpnSpcEffShown
    {
        get { return showWpnSpcEff; }
    }

    /// <summary>穿上外观：pos 为装备位置（-1 表示按模型配置的绑点），模型挂到对应绑点</summary>
    public void AddEquip(uint modelid, int pos)
    {
        // Model id 0 is ignored. The position-to-model record is written before the part loads.
        if (owner.characterGene == null || modelid == 0)
        {
            return;
        }
        shownEquips[pos] = modelid;
        owner.characterGene.ChangePart((int)modelid, false, (id, go, bind) =>
        {
            // The callback runs once the part is attached. Hand bind points have their effect
            // children hidden again while weapon effects are turned off.
            if (!showWpnSpcEff && (bind == "addon_righthand" || bind == "addon_lefthand"))
            {
                owner.characterGene.ShowPartChild(bind, false);
            }
        }, true);
    }

    public void RemoveEquip(uint modelid, int pos)
    {
        if (owner.characterGene == null)
        {
            return;
        }
        uint cur;
        // Passing modelid 0 removes whatever is recorded at pos. For example, if ShownEquips holds
        // {6: 2001}, RemoveEquip(0, 6) resolves to 2001, drops the entry and destroys 2001's bind
        // point. A non-matching id leaves the record in place.
        if (shownEquips.TryGetValue(pos, out cur) && (modelid == 0 || cur == modelid))
        {
            modelid = cur;
            shownEquips.Remove(pos);
        }
        // The model's bind point is destroyed even when nothing was recorded for pos. The bind
        // point comes from the model template, not from pos.
        BaseModelTemplate modelInfo = SystemManager.database.GetModle((int)modelid);
        if (modelInfo != null)
        {
            owner.characterGene.DestroyPartObject(modelInfo.bindPoint);
        }
    }
}

/// <summary>
/// 模型上缓存的节点：名字挂点、身体碰撞、特效绑点、坐骑骑乘点
/// </summary>
public class CacheModelInfo
{
    public Transform nameTrans;
    public Collider bodyCollider;
    public PartBindTransform equipBindTransform;
    public Transform mountBindTrans;
    /// <summary>名字挂点原来的高度</summary>
    public float nameHeight;

    /// <summary>
    /// Each cached node gets a fallback created or chosen on the model, so every field except
    /// equipBindTransform's lookups is non-null afterwards.
    /// </summary>
    public static CacheModelInfo Create(GameObject model, float nameHeight)
    {
        CacheModelInfo info = new CacheModelInfo();
        info.equipBindTransform = new PartBindTransform();
        info.equipBindTransform.StartBindTransform(model.transform);

        info.nameTrans = info.equipBindTransform.GetBindParent("slot_name");
        // Models without a slot_name node get one, placed nameHeight above the model root.
        if (info.nameTrans == null)
        {
            GameObject name = new GameObject("slot_name");
            name.transform.SetParent(model.transform);
            name.transform.localPosition = new Vector3(0, nameHeight, 0);
            info.nameTrans = name.transform;
        }
        // The height is read back from the node, so a node found on the model keeps its own height
        // rather than the nameHeight argument.
        info.nameHeight = info.nameTrans.localPosition.y;
        info.bodyCollider = model.GetComponentInChildren<Collider>();
        // If no collider is found on the model or its children, a capsule nameHeight tall is
        // added, centered halfway up. For example, nameHeight 2 gives a center at y 1.
        if (info.bodyCollider == null)
        {
            CapsuleCollider cap = model.AddComponent<CapsuleCollider>();
            cap.height = nameHeight;
            cap.center = new Vector3(0, nameHeight * 0.5f, 0);
            info.bodyCollider = cap;
        }
        info.mountBindTrans = info.equipBindTransform.GetBindParent("slot_mount");
        // A model without a slot_mount node uses its root as the riding point.
        if (info.mountBindTrans == null)
        {
            info.mountBindTrans = model.transform;
        }
        return info;
    }
}
