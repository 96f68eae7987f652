/*
 * Runs a character's automatic behaviours as a stack of AIActBase objects. doAct pushes an act,
 * and each Update starts the top act once and ticks it until it reports done, then removes it so
 * the act below resumes. Acts may push further acts from their own Update, so a mission act can
 * plan by pushing a cross-map move and an auto battle that run before it finishes. Crossing and
 * map changes pause ticking, and when they end the started marker is cleared so the top act's
 * Start runs again from the new position. The static goto_map moves the player controller and
 * keeps an arrival callback until a map transfer completes.
 */
using System.Collections.Generic;
using Cross;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 角色的自动行为（寻路、跨图、自动战斗、做任务……）。
/// 行为按栈执行：最后 doAct 的先做，做完弹出，接着做下面的
/// </summary>
public class AImgr
{
    private readonly BaseController owner;
    /// <summary>
    /// Used as a stack: the last element is the running act, and acts below it wait until
    /// everything above them has been removed.
    /// </summary>
    private readonly List<AIActBase> acts = new List<AIActBase>();
    /// <summary>
    /// Holds the act whose Start has already run. Update compares it with the top act to decide
    /// whether to call Start, so setting it to null forces the top act to restart.
    /// </summary>
    private AIActBase started;

    /// <summary>正在锁定目标击杀</summary>
    public bool isTargeKill;
    /// <summary>正在跨越（跳跃点）：暂停行为</summary>
    private bool crossing;
    /// <summary>正在换地图：暂停行为，换完继续</summary>
    private bool changingMap;

    public AImgr(BaseController bc)
    {
        owner = bc;
    }

    public BaseController Owner
    {
        get { return owner; }
    }

    public bool running
    {
        get { return acts.Count > 0; }
    }

    public AIActBase CurrentAct
    {
        get { return acts.Count > 0 ? acts[acts.Count - 1] : null; }
    }

    /// <summary>
    /// Null is ignored. A pushed act does not start immediately; Start runs on the next Update that
    /// finds it on top.
    /// </summary>
    public void doAct(AIActBase act)
    {
        if (act == null)
        {
            return;
        }
        acts.Add(act);
    }

    /// <summary>停止全部行为</summary>
    public void stop()
    {
        // Stops acts from the top of the stack downward, so the running act is stopped first. It
        // then clears the stack, the started marker and the kill-target flag, and halts the
        // locomotor.
        for (int i = acts.Count - 1; i >= 0; i--)
        {
            acts[i].Stop(this);
        }
        acts.Clear();
        started = null;
        isTargeKill = false;
        if (owner.components != null && owner.components.locomotor != null)
        {
            owner.components.locomotor.Stop();
        }
    }

    public void Update()
    {
        // While crossing or changing map (from this manager's flags or the global flag), nothing
        // ticks, so the top act keeps its fields until it is restarted.
        if (acts.Count == 0 || crossing || changingMap || SystemManager.IsChangingMap)
        {
            return;
        }
        if (!owner.IsValid())
        {
            return;
        }
        AIActBase act = acts[acts.Count - 1];
        // Start runs again whenever started has been cleared: after a child act finishes, after a
        // map change and after a crossing. Acts must therefore be able to run Start more than
        // once.
        if (started != act)
        {
            started = act;
            act.Start(this);
        }
        if (act.Update(this))
        {
            // Removes this act by reference rather than removing the last slot, because its Update
            // may have pushed new acts above it. For example, AIActMoveTo with StartAuto pushes
            // AIActAutoGame and returns true, which leaves the auto battle on top.
            acts.Remove(act);
            // Clearing started gives the new top act, whether the one below or a child pushed just
            // now, its Start call on the next Update.
            started = null;
        }
    }

    #region 换地图、跨越

    public void reqChangeMap()
    {
        // Pauses ticking and halts the locomotor. Ticking resumes from onMapChangeFin or
        // _fast_to_map_arrive, both of which also clear started.
        changingMap = true;
        if (owner.components != null && owner.components.locomotor != null)
        {
            owner.components.locomotor.StopWithoutDone();
        }
    }

    public void onMapChangeFin()
    {
        changingMap = false;
        // 当前行为重新开始（新地图上重新寻路）
        started = null;
    }

    /// <summary>传送到地图完成（换图加载结束）</summary>
    public void _fast_to_map_arrive()
    {
        changingMap = false;
        started = null;
        if (pendingArrive != null)
        {
            // The callback is taken out of the static field before it runs, so it fires only once,
            // and a callback that calls goto_map again can store a new one.
            Variant fun = pendingArrive;
            pendingArrive = null;
            if (fun._action != null)
            {
                fun._action();
            }
        }
    }

    public void SetCrossStart()
    {
        crossing = true;
    }

    public void SetCrossEnd()
    {
        // Resumes ticking and clears started, so the top act runs Start again from wherever the
        // crossing left the character.
        crossing = false;
        started = null;
    }

    public void SetCrossCollisionData(cross data)
    {
        // Pauses acts and halts movement first. The pause is lifted at once when the owner is not
        // a MovCharacterController or no cross data was given, so only a movable character with
        // data stays paused until SetCrossEnd or CrossCollisionError.
        crossing = true;
        if (owner.components != null && owner.components.locomotor != null)
        {
            owner.components.locomotor.StopWithoutDone();
        }
        MovCharacterController mov = owner as MovCharacterController;
        if (mov == null || data == null)
        {
            crossing = false;
        }
    }

    /// <summary>跨越失败：放弃跨越，重新寻路</summary>
    public void CrossCollisionError()
    {
        crossing = false;
        started = null;
    }

    #endregion

    #region 传送

    /// <summary>传送到达后要执行的回调（extras["fun"]）</summary>
    private static Variant pendingArrive;

    /// <summary>
    /// 去地图 mapid 的 (x, y)（米）：同图直接走过去；fly 为 true 时请求服务器传送，否则跨图寻路。
    /// extras["fun"] 为到达后的回调
    /// </summary>
    public static void goto_map(uint mapid, uint x, uint y, bool fly, Variant extras = null)
    {
        // Acts only on the local player controller. Without one, or without its components,
        // nothing happens and any earlier callback is left unchanged.
        PlayController pc = PlayController.Instance;
        if (pc == null || pc.components == null)
        {
            return;
        }
        // Any running behaviour is discarded first, so a goto replaces the current acts instead of
        // queuing after them.
        pc.components.aiMgr.stop();
        // The callback is stored statically. On the same map it goes straight to the move act;
        // otherwise it waits in pendingArrive until _fast_to_map_arrive runs it.
        pendingArrive = extras != null && extras.ContainsKey("fun") ? extras["fun"] : null;
        if (MapManager.Instance != null && MapManager.Instance.currentId == mapid)
        {
            Variant fun = pendingArrive;
            pendingArrive = null;
            // x and y become the world X and Z of the target: goto_map(id, 30, 12, ...) on the
            // current map walks to (30, 0, 12).
            pc.components.aiMgr.doAct(new AIActMoveTo(APP.createGroup("x", (float)x, "y", (float)y), fun));
            return;
        }
        if (fly)
        {
            if (MapManager.Instance != null)
            {
                // The fly branch only sends a transfer request and pushes no act, so the arrival
                // callback fires only through the map-change callback.
                MapManager.Instance.ReqTransMap(mapid, x, y);
            }
        }
        else
        {
            // Without fly, the cross-map act requests the transfer itself and then walks to the
            // point once it is on the target map.
            pc.components.aiMgr.doAct(new AIActCrossMapMove(APP.createGroup("mpid", mapid, "x", x, "y", y)));
        }
    }

    #endregion
}

/// <summary>
/// 一个自动行为
/// </summary>
public abstract class AIActBase
{
    protected Variant data;

    protected AIActBase(Variant data)
    {
        // A missing argument becomes an empty Variant, so subclasses can index data without a null
        // check.
        this.data = data ?? new Variant();
    }

    /// <summary>开始（或换地图、跨越后重新开始）</summary>
    public abstract void Start(AImgr mgr);

    /// <summary>每帧，返回 true 表示做完了</summary>
    public abstract bool Update(AImgr mgr);

    public virtual void Stop(AImgr mgr)
    {
    }

    protected static Vector3 OwnerPos(AImgr mgr)
    {
        // Measures from GetReadyBc, the controller actually shown, and falls back to the world
        // origin when that controller has no transform.
        BaseController bc = mgr.Owner.GetReadyBc();
        return bc.CacheTrans != null ? bc.CacheTrans.position : Vector3.zero;
    }

    protected static float Dis2D(Vector3 a, float x, float y)
    {
        // Distance on the ground plane: world X and Z against the act's x and y, ignoring height.
        // A character at (3, 7, 4) is 5 from (0, 0).
        return Vector2.Distance(new Vector2(a.x, a.z), new Vector2(x, y));
    }
}

/// <summary>
/// 在当前地图走到 (x, y)（米）；setangleY 到达后转向；StartAuto 到达后开始自动战斗
/// </summary>
public class AIActMoveTo : AIActBase
{
    private readonly Variant arriveFun;
    private bool moving;
    /// <summary>
    /// Ground distance within which the act counts as arrived, even while the locomotor still
    /// reports movement.
    /// </summary>
    public float arriveDis = 0.2f;

    public AIActMoveTo(Variant data, Variant arrive = null) : base(data)
    {
        arriveFun = arrive;
    }

    public override void Start(AImgr mgr)
    {
        moving = true;
        // The path's completion callback clears moving, and Update reads that flag. Because Start
        // runs again after a map change or crossing, the path is re-issued from the new position.
        mgr.Owner.components.locomotor.moveToPoint(new Vector3(data["x"]._float, 0, data["y"]._float), () => { moving = false; });
    }

    public override bool Update(AImgr mgr)
    {
        // Keeps waiting while the completion callback has not fired and the locomotor is still
        // moving.
        if (moving && mgr.Owner.components.locomotor.IsMoving)
        {
            return false;
        }
        // After the callback, the act still waits if it is farther than arriveDis and moving. Once
        // the locomotor has stopped, the act ends wherever the character stands.
        if (Dis2D(OwnerPos(mgr), data["x"]._float, data["y"]._float) > arriveDis && mgr.Owner.components.locomotor.IsMoving)
        {
            return false;
        }
        // Arrival steps run in this order: optional facing, then the arrival callback, then an
        // optional auto battle pushed above this act.
        if (data.ContainsKey("setangleY"))
        {
            mgr.Owner.SetRotation(data["setangleY"]._float);
        }
        if (arriveFun != null && arriveFun._action != null)
        {
            arriveFun._action();
        }
        if (data.ContainsKey("StartAuto") && data["StartAuto"]._int > 0)
        {
            mgr.doAct(new AIActAutoGame(new Variant()));
        }
        return true;
    }

    public override void Stop(AImgr mgr)
    {
        moving = false;
    }
}

/// <summary>
/// 跨地图走到某处：{mpid, x, y[, npc]} 或 {npcid}（走到该NPC身边）；可带 misid（为这个任务去找NPC）。
/// 不在目标地图时请求传送，到了再走，有 npc 时到达后打开NPC对话（带任务时打开这个任务）
/// </summary>
public class AIActCrossMapMove : AIActBase
{
    private uint mapid;
    private float x;
    private float y;
    private uint npc;
    private uint misid;
    private bool moving;
    private bool requested;

    public AIActCrossMapMove(Variant data) : base(data)
    {
        // misid defaults to 0 and is passed on to the NPC dialogue when the act ends.
        misid = data != null && data.ContainsKey("misid") ? data["misid"]._uint : 0;
        if (data != null && data.ContainsKey("npcid"))
        {
            npc = data["npcid"]._uint;
            mapid = LoadConfigManager.svrMapConfig.get_npc_map_id(npc);
            NpcsInfo info = LoadConfigManager.svrMapConfig.get_npc_info(npc);
            if (info != null)
            {
                x = info.npc_x;
                y = info.npc_y;
            }
        }
        else if (data != null)
        {
            mapid = data["mpid"]._uint;
            x = data["x"]._float;
            y = data["y"]._float;
            npc = data.ContainsKey("npc") ? data["npc"]._uint : 0;
        }
    }

    public override void Start(AImgr mgr)
    {
        moving = false;
        if (MapManager.Instance == null)
        {
            return;
        }
        // A mapid of 0 means the current map. On another map, a transfer is requested only once
        // per act, and requested stays set so later Starts on the wrong map do not resend it. The
        // coordinates are truncated, so 12.7 is sent as 12.
        if (mapid != 0 && mapid != MapManager.Instance.currentId)
        {
            if (!requested)
            {
                requested = true;
                MapManager.Instance.ReqTransMap(mapid, (uint)x, (uint)y);
            }
            return;
        }
        Vector3 target = new Vector3(x, 0, y);
        // When an NPC id is set and that NPC is currently spawned, its live position replaces the
        // configured point.
        if (npc != 0)
        {
            NPCController n = NpcManager.Instance != null ? NpcManager.Instance.GetNpc(npc) : null;
            if (n != null && n.CacheTrans != null)
            {
                target = n.CacheTrans.position;
            }
        }
        moving = true;
        mgr.Owner.components.locomotor.moveToPoint(target, () => { moving = false; });
    }

    public override bool Update(AImgr mgr)
    {
        // Waits while the character is off the target map. After the transfer, the map-change
        // callbacks clear started, so Start runs again and begins the walk.
        if (MapManager.Instance == null || (mapid != 0 && mapid != MapManager.Instance.currentId))
        {
            return false;
        }
        if (moving)
        {
            return false;
        }
        // Reached only after the walk callback has fired. It opens the NPC's function or the given
        // mission, with misid 0 when none was given.
        if (npc != 0 && GUIManager.NpcPanel != null)
        {
            GUIManager.NpcPanel.OpenNpcFunOrMis(npc, misid);
        }
        return true;
    }
}

/// <summary>
/// 自动战斗：按路点巡逻（{nodes:[{x,y}]}），不断对附近的敌人放技能
/// </summary>
public class AIActAutoGame : AIActBase
{
    /// <summary>
    /// Counts up without limit, and the node used is nodeIndex modulo the node count, so the patrol
    /// loops: with 3 nodes the order is 0, 1, 2, 0, and so on.
    /// </summary>
    private int nodeIndex;
    private float nextCast;

    public AIActAutoGame(Variant data) : base(data)
    {
    }

    public override void Start(AImgr mgr)
    {
        nextCast = 0;
    }

    public override bool Update(AImgr mgr)
    {
        BaseController owner = mgr.Owner;
        SkillMgr skill = owner.components.skillmgr;
        // This act never returns true. It runs until stop clears the stack, or pauses while acts
        // pushed above it run.
        if (owner.AnimState != null && owner.AnimState.IsInAttacking())
        {
            return false;
        }
        if (Time.time < nextCast)
        {
            return false;
        }
        // Attempts are limited to one every 0.2 seconds of game time, and none are made while an
        // attack animation is playing.
        nextCast = Time.time + 0.2f;
        BaseController enemy = skill.target;
        // Keeps the skill manager's current target while it is valid and hostile; otherwise it
        // picks the nearest enemy.
        if (enemy == null || !enemy.IsValid() || !owner.isEnemy(enemy))
        {
            enemy = FindNearestEnemy(owner);
        }
        if (enemy != null)
        {
            skill._target = enemy;
            skill.UseSkill(skill.getNextSkillId(), true);
            return false;
        }
        // 没有敌人：去下一个路点
        List<Variant> nodes = data.ContainsKey("nodes") ? data["nodes"]._arr : null;
        // With no enemy, a new waypoint is issued only while the locomotor is idle, so a walk
        // already under way is not replaced.
        if (nodes != null && nodes.Count > 0 && !owner.components.locomotor.IsMoving)
        {
            Variant node = nodes[nodeIndex % nodes.Count];
            nodeIndex++;
            owner.components.locomotor.moveToPoint(new Vector3(node["x"]._float, 0, node["y"]._float));
        }
        return false;
    }

    public static BaseController FindNearestEnemy(BaseController owner)
    {
        // Scans every recipient for the closest valid, visible, non-collectable hostile monster or
        // boss, measured in 3D between ready controllers. Returns null when there is none.
        if (PlayerManager.Instance == null || owner.CacheTrans == null)
        {
            return null;
        }
        BaseController best = null;
        float bestDis = float.MaxValue;
        foreach (KeyValuePair<uint, BaseController> kv in PlayerManager.Instance.Recipients)
        {
            BaseController bc = kv.Value;
            if (bc == null || bc == owner || !bc.IsValid() || bc.is_collect || bc.isCutsceneHide() || !owner.isEnemy(bc))
            {
                continue;
            }
            if (bc.ObType != ObjectType.Monster && bc.ObType != ObjectType.Boss)
            {
                continue;
            }
            float dis = Vector3.Distance(owner.GetReadyBc().CacheTrans.position, bc.GetReadyBc().CacheTrans.position);
            if (dis < bestDis)
            {
                bestDis = dis;
                best = bc;
            }
        }
        return best;
    }
}

/// <summary>
/// 锁定目标击杀：{iid}，目标死亡或离开为止
/// </summary>
public class AIActKillTarget : AIActBase
{
    private float nextCast;

    public AIActKillTarget(Variant data) : base(data)
    {
    }

    public override void Start(AImgr mgr)
    {
        mgr.isTargeKill = true;
    }

    public override bool Update(AImgr mgr)
    {
        // The target is looked up by iid every frame, so the act ends as soon as the target leaves
        // the list or becomes invalid. isTargeKill is cleared both here and in Stop.
        BaseController target = PlayerManager.Instance != null ? PlayerManager.Instance.get_Character_by_iid(data["iid"]._uint) : null;
        if (target == null || !target.IsValid())
        {
            mgr.isTargeKill = false;
            return true;
        }
        BaseController owner = mgr.Owner;
        // Same pacing as the auto battle: no cast during an attack animation, and at most one cast
        // every 0.2 seconds.
        if ((owner.AnimState != null && owner.AnimState.IsInAttacking()) || Time.time < nextCast)
        {
            return false;
        }
        nextCast = Time.time + 0.2f;
        owner.components.skillmgr._target = target;
        owner.components.skillmgr.UseSkill(owner.components.skillmgr.getNextSkillId(), true);
        return false;
    }

    public override void Stop(AImgr mgr)
    {
        mgr.isTargeKill = false;
    }
}

/// <summary>
/// 去采集：{itmid, x, y, mid}，走到物件旁边
/// </summary>
public class AIActCollectPickItem : AIActBase
{
    private bool moving;

    public AIActCollectPickItem(Variant data) : base(data)
    {
    }

    public uint itmid
    {
        get { return data["itmid"]._uint; }
    }

    /// <summary>作为界面上“采集”按钮的动作：按下时交给主角去执行</summary>
    public static implicit operator System.Action(AIActCollectPickItem act)
    {
        if (act == null)
        {
            return null;
        }
        // The delegate captures this same act instance. Each press clears the player's stack and
        // pushes the act again, and Start resets moving so the instance can be reused.
        return () =>
        {
            if (PlayController.Instance != null && PlayController.Instance.components != null)
            {
                PlayController.Instance.components.aiMgr.stop();
                PlayController.Instance.components.aiMgr.doAct(act);
            }
        };
    }

    public override void Start(AImgr mgr)
    {
        moving = true;
        mgr.Owner.components.locomotor.moveToPoint(new Vector3(data["x"]._float, 0, data["y"]._float), () => { moving = false; });
    }

    public override bool Update(AImgr mgr)
    {
        // The act is done exactly when the walk callback has fired; no distance is checked.
        return !moving;
    }
}

/// <summary>
/// 做任务：{misid}。已完成的去交任务的NPC，未接的去接任务的NPC，进行中的去目标处自动战斗
/// </summary>
public class AIActDoMission : AIActBase
{
    private bool planned;

    public AIActDoMission(Variant data) : base(data)
    {
    }

    public uint misid
    {
        get { return data["misid"]._uint; }
    }

    public override void Start(AImgr mgr)
    {
    }

    public override bool Update(AImgr mgr)
    {
        // Plans only once. The first Update pushes child acts and returns false; when they finish
        // this act is back on top, and the next Update returns true.
        if (planned)
        {
            return true;
        }
        planned = true;
        Variant conf = LoadConfigManager.svrMissionConfig.get_mission_conf(misid, PlayerManager.characterInfo.camp);
        if (conf == null)
        {
            return true;
        }
        uint npc = 0;
        // NPC choice: for a complete mission, the turn-in NPC from awards; for one not yet
        // accepted, the accept NPC. An accepted but unfinished mission gets 0 here and goes on to
        // its goal.
        if (GameDataManager.missionData.is_mis_complete(misid))
        {
            npc = conf.ContainsKey("awards") && conf["awards"].ContainsKey("npc") ? conf["awards"]["npc"]._uint : 0;
        }
        else if (!GameDataManager.missionData.is_accepted_mis(misid))
        {
            npc = conf.ContainsKey("accept") && conf["accept"].ContainsKey("npc") ? conf["accept"]["npc"]._uint : 0;
        }
        if (npc != 0)
        {
            mgr.doAct(new AIActCrossMapMove(APP.createGroup("npcid", npc, "misid", misid)));
            return false;
        }
        Variant goal = PlayerManager.Instance != null ? PlayerManager.Instance.mission.get_mission_goal(conf) : null;
        Variant pos = FindGoalPos(goal);
        if (pos != null)
        {
            // Pushed in this order so the cross-map move, on top, runs first and the auto battle
            // begins after arrival. The auto battle then keeps this act waiting until the stack is
            // stopped.
            mgr.doAct(new AIActAutoGame(APP.createGroup("nodes", new Variant())));
            mgr.doAct(new AIActCrossMapMove(APP.createGroup("mpid", pos["mapid"]._uint, "x", pos["x"]._uint, "y", pos["y"]._uint)));
            return false;
        }
        return true;
    }

    /// <summary>目标里第一个带坐标（mapid、x、y）的条目</summary>
    private static Variant FindGoalPos(Variant goal)
    {
        if (goal == null)
        {
            return null;
        }
        if (goal.ContainsKey("mapid") && goal.ContainsKey("x") && goal.ContainsKey("y"))
        {
            return goal;
        }
        // Depth-first search: a node that has mapid, x and y is returned itself. Arrays are
        // searched in order, dictionaries in KeysOf order, and scalars yield null.
        List<Variant> children = goal.isArr ? goal._arr : null;
        if (children == null && (goal.isDct || goal.isudct))
        {
            children = new List<Variant>();
            foreach (string key in checks.KeysOf(goal))
            {
                children.Add(goal[key]);
            }
        }
        if (children == null)
        {
            return null;
        }
        for (int i = 0; i < children.Count; i++)
        {
            Variant found = FindGoalPos(children[i]);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}

/// <summary>
/// 做主线：{misline}，找到这条任务线当前的任务去做
/// </summary>
public class AIActDoMisLine : AIActBase
{
    private bool planned;

    public AIActDoMisLine(Variant data) : base(data)
    {
    }

    public override void Start(AImgr mgr)
    {
    }

    public override bool Update(AImgr mgr)
    {
        if (planned)
        {
            return true;
        }
        planned = true;
        // 这条任务线上已接的任务
        uint line = data["misline"]._uint;
        // The first accepted mission whose config belongs to this line wins, and its
        // AIActDoMission is pushed. This act then ends on its next Update after the child
        // finishes.
        foreach (KeyValuePair<int, Variant> kv in GameDataManager.missionData.misacept._uintdct)
        {
            Variant conf = LoadConfigManager.svrMissionConfig.get_mission_conf(kv.Key, PlayerManager.characterInfo.camp);
            if (conf != null && conf.ContainsKey("misline") && conf["misline"]._uint == line)
            {
                mgr.doAct(new AIActDoMission(APP.createGroup("misid", (uint)kv.Key)));
                return false;
            }
        }
        // 没有已接的：去接这条线当前可接的任务
        List<Variant> acceptable = GameDataManager.missionData.acceptable_mis;
        for (int i = 0; i < acceptable.Count; i++)
        {
            Variant conf = acceptable[i];
            // Otherwise the first acceptable mission on the line without an rmis key is used. If
            // nothing matches either way, the act ends with nothing pushed.
            if (conf.ContainsKey("misline") && conf["misline"]._uint == line && !conf.ContainsKey("rmis"))
            {
                mgr.doAct(new AIActDoMission(APP.createGroup("misid", conf["id"]._uint)));
                return false;
            }
        }
        return true;
    }
}
