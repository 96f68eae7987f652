/*
 * Keeps the client-side copy of every monster the server reports in the current zone, keyed by
 * server instance id. Awake hooks six server message types: enter-zone and spawn messages build a
 * GameObject with a MonsterController and record it in MonsterControllers, MonsterInfos and
 * PlayerManager.Recipients, while move, stop, skill-hit and attribute messages are routed to the
 * matching controller. While SystemManager.IsChangingMap is set, spawn and respawn data are
 * buffered and replayed by OnChangeMapFin. Monsters reported out of view through leaveHide are
 * destroyed by Update ten seconds later unless they re-enter first. Id lists read from the general
 * client config are parsed on first query and then cached.
 */
using UnityEngine;
using System.Collections.Generic;
using NetSocket.Request;
using System;

/// <summary>
/// Result of CheckMonNameColorSpecial; none is returned when the monster id is in neither
/// configured list.
/// </summary>
public enum SpecialNameColorType
{
    none,
    yellow,
    blue
}

///<summary>
///monster manager
///</summary>
public class MonsterManager : MonoBehaviour
{
    //instance
    public GameObject monsterParent;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Instance is null before the component wakes and
    /// after it is destroyed.
    /// </summary>
    private static MonsterManager _instance;
    /// <summary>
    /// Every handler tests for a key here before touching a monster, so messages for ids not
    /// present are ignored. SpawnMonster adds entries; DestroyMonster and Dispose remove them.
    /// </summary>
    public Dictionary<uint, MonsterController> MonsterControllers = new Dictionary<uint, MonsterController>();//客户端iid switch
    /// <summary>
    /// Holds the MonsterInfo each controller was spawned from. SpawnMonster overwrites the entry
    /// and fills pos from x and y.
    /// </summary>
    public Dictionary<uint, MonsterInfo> MonsterInfos = new Dictionary<uint, MonsterInfo>();//服务器iid switch
    /// <summary>
    /// Replayed through SpawnMonster in arrival order by OnChangeMapFin, which then clears it.
    /// </summary>
    public List<MonsterInfo> WaitingSpawnMonster = new List<MonsterInfo>();//change map时 缓存需要生成的怪物信息
    /// <summary>
    /// Only filled for ids that already had a controller when the message arrived.
    /// </summary>
    public List<MonsterRespawnInfo> WaitingRespawnMonster = new List<MonsterRespawnInfo>();//change map时 缓存需要重建的怪物信息
    /// <summary>
    /// Scratch list reused by Update, so that removals from monsterHideList happen after
    /// enumeration ends.
    /// </summary>
    private List<uint> toremove = new List<uint>();
    /// <summary>
    /// Instance id mapped to the Time.time at which the monster was reported out of view.
    /// </summary>
    private Dictionary<uint, float> monsterHideList = new Dictionary<uint, float>();
    /// <summary>
    /// Seconds, compared against Time.time differences in Update.
    /// </summary>
    private float deletemonsterTick = 10;
    /// <summary>
    /// Entries are one-shot: GetLockBossAction removes the value when it reads it.
    /// </summary>
    private Dictionary<uint, int> lockBossActions = new Dictionary<uint, int>();  //固定boss的动作参数
    /// <summary>
    /// One-shot like lockBossActions; read and removed by GetBossShowCamAction.
    /// </summary>
    private Dictionary<uint, float> bossShowcamActions = new Dictionary<uint, float>(); //开启boss镜头参数

    /// <summary>
    /// These id lists stay null until their first query builds them from config; after that they
    /// are never reloaded.
    /// </summary>
    private List<uint> canShowNameMons;
    private List<int> specialYellowColornameMons;
    private List<int> specialBlueColornameMons;

    private List<int> ownCameraMons;

    public static MonsterManager Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// Handlers must be registered before the server sends zone data, or those messages never reach
    /// this manager.
    /// </summary>
    void Awake()
    {
        _instance = this;
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_monster_spawn>(WhenMonsterRelive);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_monster_enter_zone>(AddMonster);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_single_skill_res>(HandleSkillUnderAttck);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_move>(HandleMonsterMove);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_stop>(HandleMonsterStopMove);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_attchange>(UpdateHpValues);
    }

    void OnDestroy()
    {
        _instance = null;
    }


    // Update is called once per frame
    void Update()
    {
        // Each frame, hidden monsters whose grace period has run out are destroyed.
        var it = monsterHideList.GetEnumerator();
        float nowtime;
        while (it.MoveNext())
        {
            nowtime = Time.time;
            // For example, leaveHide at Time.time 5.0 leads to destruction on the first frame
            // after 15.0.
            if (nowtime - it.Current.Value > deletemonsterTick)
            {
                // DestroyMonster edits other collections, not the one being enumerated, so calling
                // it inside the loop is allowed.
                DestroyMonster(it.Current.Key);
                if (!toremove.Contains(it.Current.Key))
                {
                    toremove.Add(it.Current.Key);
                }
            }
        }
        it.Dispose();
        // Removing keys from monsterHideList inside the enumeration above would invalidate the
        // enumerator and throw, so removals are deferred to here.
        for (int i = 0; i < toremove.Count; i++)
        {
            if (monsterHideList.ContainsKey(toremove[i]))
            {
                monsterHideList.Remove(toremove[i]);
            }
        }
        toremove.Clear();

        //treauser
        doCheckTreasure();
    }

    /// <summary>
    /// Ids with no controller are ignored. A repeated call overwrites the timestamp and restarts
    /// the ten-second countdown.
    /// </summary>
    public void leaveHide(uint monsterid)
    {
        if (MonsterControllers.ContainsKey(monsterid))
        {
            monsterHideList[monsterid] = Time.time;
        }
    }
    /// <summary>
    /// remove monster from game
    /// </summary>
    /// <param name="iid"></param>
    public void DestroyMonster(uint iid)
    {
        // Unknown ids do nothing. The monsterHideList entry is left in place; a later Update sweep
        // removes it, and calling this again at that point has no effect.
        if (MonsterControllers.ContainsKey(iid))
        {
            MonsterControllers[iid].OnLeave();
            MonsterInfos.Remove(iid);
            MonsterControllers.Remove(iid);
            PlayerManager.Instance.Recipients.Remove(iid);
        }
    }

    /// <summary>
    /// Buffered spawns are replayed before buffered respawns. A respawn is dropped when its monster
    /// has no controller by then.
    /// </summary>
    public void OnChangeMapFin()
    {
        for (int i = 0; i < WaitingSpawnMonster.Count; i++)
        {
            this.SpawnMonster(WaitingSpawnMonster[i]);
        }
        WaitingSpawnMonster.Clear();

        for (int i = 0; i < WaitingRespawnMonster.Count; i++)
        {
            if (MonsterControllers.ContainsKey(WaitingRespawnMonster[i].iid))
            {
                MonsterControllers[WaitingRespawnMonster[i].iid].WhenMonsterReSpawn(WaitingRespawnMonster[i]);
            }
        }
        WaitingRespawnMonster.Clear();
    }

    /// <summary>
    /// 协议 怪物复活
    /// </summary>
    /// <param name="msg"></param>
    public void WhenMonsterRelive(s2c_monster_spawn msg)
    {
        // Respawn messages for ids that were never spawned on this client are ignored.
        if (MonsterControllers.ContainsKey(msg.iid))
        {
            MonsterRespawnInfo data = new MonsterRespawnInfo();
            data.mid = msg.mid;
            data.iid = msg.iid;
            data.respawntm = msg.respawntm;
            data.hp = msg.hp;
            data.max_hp = msg.max_hp;
            data.ltpid = msg.ltpid;
            data.speed = msg.speed;
            data.x = msg.x;
            data.y = msg.y;
            // During a map change the controller is not updated immediately; the data waits for
            // OnChangeMapFin.
            if (!SystemManager.IsChangingMap)
            {
                this.MonsterControllers[msg.iid].WhenMonsterReSpawn(data);
            }
            else
            {
                WaitingRespawnMonster.Add(data);
            }
        }
    }

    /// <summary>
    /// 协议 怪物增加
    /// </summary>
    /// <param name="msg"></param>
    public void AddMonster(s2c_monster_enter_zone msg)
    {
        // Each monster in the message is handled on its own, so one bad entry does not stop the
        // rest.
        for (int i = 0; i < msg.monsters.Count; i++)
        {

            // Monsters whose template id is missing from the database are logged and skipped; they
            // are not buffered either.
            if (!SystemManager.database.monsterIndexs.ContainsKey((int)msg.monsters[i].mid))
            {
                Debug.LogError("monster " + (int)msg.monsters[i].mid + " not exist");
                continue;
            }

            MonsterInfo info = msg.monsters[i];
            if (SystemManager.IsChangingMap)
            {
                // This is buffered even when the id already has a controller. SpawnMonster ignores
                // existing ids, so such an update is dropped on replay.
                WaitingSpawnMonster.Add(info);
            }
            else
            {
                if (!MonsterControllers.ContainsKey(info.iid))
                {
                    SpawnMonster(info);
                }
                else
                {
                    // A monster that comes back into view is refreshed in place and its pending
                    // hide-destroy is cancelled.
                    MonsterControllers[info.iid].UpdateMonster(info);
                    if (monsterHideList.ContainsKey(info.iid))
                    {
                        monsterHideList.Remove(info.iid);
                    }
                }
            }
        }
        //主角引导刷新
        GUIManager.CopyGuidePanel._pointGuide._onAddMon(msg);
        GUIManager.CopyGuidePanel._marryGuide._onAddMon(msg);
    }

    /// <summary>
    /// Rebuilds controllers from MonsterInfos: missing ones are spawned and existing ones are
    /// refreshed with the stored info.
    /// </summary>
    public void SpawnMonsters()
    {
        foreach (var kp in MonsterInfos)
        {
            if (!MonsterControllers.ContainsKey(kp.Key))
            {

                SpawnMonster(kp.Value);
            }
            else
            {
                MonsterControllers[kp.Key].UpdateMonster(kp.Value);
            }
        }
    }

    /// <summary>
    /// Does nothing when the id already has a controller.
    /// </summary>
    public void SpawnMonster(MonsterInfo info)
    {
        if (!MonsterControllers.ContainsKey(info.iid))
        {
            GameObject monsterObject = new GameObject();
            // CheckTreasureBoxs recovers the instance id from this name, so the "monster_" prefix
            // must stay as it is.
            monsterObject.name = "monster_" + info.iid;
            monsterObject.transform.parent = monsterParent.transform;
            MonsterController monsterController = monsterObject.AddComponent<MonsterController>();
            MonsterInfos[info.iid] = info;
            // Server x maps to world X and server y to world Z, with height 0.
            MonsterInfos[info.iid].pos = new Vector3(info.x, 0, info.y);
            MonsterControllers.Add(info.iid, monsterController);
            // Dictionary.Add throws on a duplicate key, so any stale recipient under this id is
            // removed first.
            if (PlayerManager.Instance.Recipients.ContainsKey(info.iid))
            {
                PlayerManager.Instance.Recipients.Remove(info.iid);
            }
            PlayerManager.Instance.Recipients.Add(info.iid, monsterController);

            // Spawn runs after all three maps are filled, so the controller is already findable by
            // id while it initialises.
            monsterController.Spawn(info);

            // Boss-spawn guide updates happen only for panels that are currently active in the
            // hierarchy.
            if (GUIManager.CopyGuidePanel.Point.activeInHierarchy)
            {
                GUIManager.CopyGuidePanel._pointGuide.flushBossSpawn(info.mid);
            }
            if (GUIManager.CopyGuidePanel.Marry.activeInHierarchy)
            {
                GUIManager.CopyGuidePanel._marryGuide.flushBossSpawn(info.mid);
            }
        }
    }
    /// <summary>
    /// 协议 怪物使用技能
    /// </summary>
    /// <param name="frm_iid">施放者id</param>
    /// <param name="to_iid">目标id</param>
    /// <param name="skillid">技能模板id</param>
    public void HandleCastSkill(uint frm_iid, uint to_iid, uint skillid, int hp, msg_jump jump, msg_fly fly, msg_telep telep, uint targetx = 0, uint targety = 0)
    {
        // The caster must be a known, valid monster that has components, is initialised and is not
        // hidden, and the skill id must be nonzero; otherwise nothing is played.
        if (MonsterControllers.ContainsKey(frm_iid) && MonsterControllers[frm_iid].components != null && MonsterControllers[frm_iid].IsValid() && MonsterControllers[frm_iid].IsInitialedAndNotHide() && skillid != 0)
        {
            var skill = SystemManager.database.GetSkill((int)skillid);
            if (skill != null)
            {
                // A target id of 0 means a ground-targeted cast, and only in that case are targetx
                // and targety passed on.
                if (to_iid == 0)
                {
                    MonsterControllers[frm_iid].components.skillmgr.AttackTarget(null, skill, jump, fly, telep, targetx, targety);
                }
                else
                {
                    // These three checks are separate ifs, so each map containing to_iid triggers
                    // its own AttackTarget call. An id found in none of them plays nothing.
                    if (RemotePlayerManager.Instance.RemotePlayerControllers.ContainsKey(to_iid))
                    {
                        MonsterControllers[frm_iid].components.skillmgr.AttackTarget(RemotePlayerManager.Instance.RemotePlayerControllers[to_iid], skill, jump, fly, telep);
                    }

                    if (PlayerManager.Instance.PlayerController.IID == to_iid)
                    {
                        MonsterControllers[frm_iid].components.skillmgr.AttackTarget(PlayerManager.Instance.PlayerController, skill, jump, fly, telep);
                    }

                    if (MonsterControllers.ContainsKey(to_iid))
                    {
                        MonsterControllers[frm_iid].components.skillmgr.AttackTarget(MonsterControllers[to_iid], skill, jump, fly, telep);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 检查技能是否包含延迟伤害
    /// </summary>
    /// <param name="sid"></param>
    /// <returns></returns>
    public bool CheckSKillHasDelayDmg(uint sid)
    {
        // Returns true exactly when the database has a damage-show config for the skill; id 0
        // returns false without a lookup.
        if (sid == 0)
            return false;
        SkillDamageShowConfig cfg = SystemManager.database.GetSkillDamageShowConfig((int)sid);
        if (cfg != null)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 协议 怪物技能打人 
    /// </summary>
    /// <param name="msg"></param>
    public void HandleSkillUnderAttck(s2c_single_skill_res msg)
    {
        // Only hits whose target is a monster known here are handled.
        if (MonsterControllers.ContainsKey(msg.to_iid))
        {
            // When a monster targets itself, the hit reaction is skipped but states are still
            // applied below.
            if (msg.frm_iid != msg.to_iid)
            {
                // Hits from anyone else always play a reaction. The local player's own hits play
                // one only when the skill has no damage-show config.
                if (msg.frm_iid != PlayerManager.characterInfo.iid
                        || (msg.frm_iid == PlayerManager.characterInfo.iid
                        && !CheckSKillHasDelayDmg(msg.sid))
                    )
                {
                    // This returns from the whole method, so an invalid target also gets none of
                    // the states below.
                    if (!MonsterControllers[msg.to_iid].IsValid())
                        return;
                    if (MonsterControllers[msg.to_iid].AnimState != null)
                    {
                        // hitaction stays 0 when the skill id is 0, the database is null or the
                        // skill is not found.
                        int hitaction = 0;
                        SkillTemplate skill = null;
                        if (msg.sid != 0 && SystemManager.database != null)
                        {
                            skill = SystemManager.database.GetSkill((int)msg.sid);
                        }
                        if (skill != null)
                        {
                            hitaction = skill.HitActionType;
                        }
                        Vector3 movepos = Vector3.zero;
                        Vector3 srcpos = Vector3.zero;
                        bool ismove = false;
                        // A present fmv means the target is moved by the hit. Server coordinates
                        // are divided by 100, so to_x 1250 becomes 12.5, and the current height is
                        // kept.
                        if (msg.fmv != null)
                        {
                            ismove = true;
                            movepos = new Vector3((float)msg.fmv.to_x / 100f, MonsterControllers[msg.to_iid].MainObject.transform.position.y, (float)msg.fmv.to_y / 100f);
                            // The source defaults to the target's forward vector and is replaced
                            // by the attacker's position when the attacker is a recipient with a
                            // MainObject.
                            srcpos = MonsterControllers[msg.to_iid].MainObject.transform.forward;
                            if (PlayerManager.Instance.Recipients.ContainsKey(msg.frm_iid) && PlayerManager.Instance.Recipients[msg.frm_iid].MainObject != null)
                            {
                                srcpos = PlayerManager.Instance.Recipients[msg.frm_iid].MainObject.transform.position;
                            }
                        }
                        MonsterControllers[msg.to_iid].AnimState.PlayHittedSkill(srcpos, movepos, hitaction, ismove);
                    }
                }
            }
            //add states
            if (msg.states != null)
            {
                MonsterController tar = MonsterControllers[msg.to_iid];
                // The message carries a single state, which is wrapped in a list because AddStates
                // takes a list.
                List<msg_state_par> aliststates = new List<msg_state_par>();
                aliststates.Add(msg.states);
                tar.AddStates(aliststates);
            }
        }
    }

    /// <summary>
    /// 协议 怪物移动
    /// </summary>
    /// <param name="msg"></param>
    public void HandleMonsterMove(s2c_move msg)
    {
        // Moves are ignored for unknown monsters and for monsters that have no components or
        // locomotor yet.
        if (MonsterControllers.ContainsKey(msg.iid) && MonsterControllers[msg.iid].components != null && MonsterControllers[msg.iid].components.locomotor != null)
        {
            // While a hit reaction is playing, the animation action is switched before the move is
            // passed to the locomotor.
            if (MonsterControllers[msg.iid].AnimState != null && MonsterControllers[msg.iid].AnimState.IsInUnderAttack())
            {
                MonsterControllers[msg.iid].AnimState.SetAction(0x58);//88 need playskill can nomove
            }
            MonsterControllers[msg.iid].components.locomotor.onMsgMoveTo(msg);
        }
    }

    /// <summary>
    /// 协议 怪物站住
    /// </summary>
    /// <param name="msg"></param>
    public void HandleMonsterStopMove(s2c_stop msg)
    {
        // Snaps the controller returned by GetReadyBc to the stop point; nothing happens when it
        // returns null.
        if (MonsterControllers.ContainsKey(msg.iid) && MonsterControllers[msg.iid].CacheTrans != null)
        {
            BaseController bc = MonsterControllers[msg.iid].GetReadyBc();
            if (bc == null)
            {
                return;
            }
            // Coordinates are divided by 100 as in the move messages, and height is kept; x 300
            // and y 450 give (3, y, 4.5).
            bc.CacheTrans.position = new Vector3((float)msg.x / 100f, bc.CacheTrans.position.y, (float)msg.y / 100f);
        }
    }

    /// <summary>
    /// 协议 怪物技能打怪
    /// </summary>
    /// <param name="msg"></param>
    public void UpdateHpValues(s2c_attchange msg)
    {
        // Messages without an hpchange, or for unknown ids, are ignored entirely, including any
        // death flag.
        if (MonsterControllers.ContainsKey(msg.iid) && msg.hpchange != null)
        {
            // The local player's skills that have a damage-show config go to
            // SkillManager.InitialSkillDelayDamage; every other change is applied at once by
            // UpdateDamage.
            if (msg.hpchange.frm_iid == PlayerManager.characterInfo.iid
                && msg.hpchange.sid != 0)
            {
                SkillDamageShowConfig cfg = SystemManager.database.GetSkillDamageShowConfig((int)msg.hpchange.sid);
                if (cfg != null)
                {
                    SkillManager.InitialSkillDelayDamage(msg);
                }
                else
                {
                    UpdateDamage(msg);
                }
            }
            else
            {
                UpdateDamage(msg);
            }
            //monster dead
            if (msg.hpchange.die)
            {
                MonsterControllers[msg.iid].SetDeathFlag(true);
            }
        }

    }
    /// <summary>
    /// 更新掉血
    /// </summary>
    /// <param name="msg"></param>
    public void UpdateDamage(s2c_attchange msg)
    {
        // Damage is applied only when IsValidToSee passes.
        if (MonsterControllers.ContainsKey(msg.iid) && msg.hpchange != null && MonsterControllers[msg.iid].IsValidToSee())
        {
            MonsterControllers[msg.iid].components.health.OnHpChange(msg.hpchange);
            // A hit effect plays only for damage, meaning a negative hpadd, that the local player
            // dealt.
            if (msg.hpchange.hpadd < 0 && msg.hpchange.frm_iid == PlayerManager.characterInfo.iid)
            {
                MonsterControllers[msg.iid].PlayHitSkillEffect((int)msg.hpchange.sid);
            }
        }
    }
    /// <summary>
    /// 服务器更新掉血回调
    /// </summary>
    /// <param name="iid"></param>
    /// <param name="hpchange"></param>
    public void UpdateHpChange(uint iid, msg_hpchange hpchange)
    {
        // Does what UpdateDamage does and also plays a hit reaction with zero positions and no
        // movement. It takes the hpchange directly rather than a message.
        if (MonsterControllers.ContainsKey(iid) && hpchange != null && MonsterControllers[iid].IsValidToSee())
        {
            if (MonsterControllers[iid].AnimState != null)
            {
                int hitaction = 0;
                SkillTemplate skill = null;
                if (hpchange.sid != 0 && SystemManager.database != null)
                {
                    skill = SystemManager.database.GetSkill((int)hpchange.sid);
                }
                if (skill != null)
                {
                    hitaction = skill.HitActionType;
                }
                MonsterControllers[iid].AnimState.PlayHittedSkill(Vector3.zero, Vector3.zero, hitaction, false);
            }
            MonsterControllers[iid].components.health.OnHpChange(hpchange);
            if (hpchange.hpadd < 0 && hpchange.frm_iid == PlayerManager.characterInfo.iid)
            {
                MonsterControllers[iid].PlayHitSkillEffect((int)hpchange.sid);
            }
        }

    }
    /// <summary>
    /// Works from MonsterInfos, which SpawnMonster and DestroyMonster keep keyed the same as
    /// MonsterControllers, and calls RemoveFromScene rather than OnLeave. The waiting spawn and
    /// respawn lists are not cleared here.
    /// </summary>
    public void Dispose()
    {
        monsterHideList.Clear();
        foreach (var kp in MonsterInfos)
        {
            if (PlayerManager.Instance.Recipients.ContainsKey(kp.Value.iid))
            {
                PlayerManager.Instance.Recipients.Remove(kp.Value.iid);
            }
            if (MonsterControllers.ContainsKey(kp.Value.iid))
            {
                MonsterControllers[kp.Value.iid].RemoveFromScene();
            }
        }
        MonsterInfos.Clear();
        MonsterControllers.Clear();
    }

    /// <summary>
    /// 检查是否有可见敌对怪
    /// </summary>
    /// <returns></returns>
    public bool IsAllEnemyMonsterKilled()
    {
        // Counts valid monsters with the EnemyMonster alliance, so the result is true when there
        // are no monsters at all.
        int count = 0;

        foreach (var kpentry in MonsterControllers)
        {
            if (kpentry.Value.IsValid())
            {
                if (kpentry.Value.allianceType == AllianceType.EnemyMonster)
                {
                    count++;
                }
            }
        }

        return (count == 0);
    }
    /// <summary>
    /// 返回可见敌对怪数量
    /// </summary>
    /// <returns></returns>
    public int GetAllEnemyMonsterNum()
    {
        int count = 0;

        foreach (var kpentry in MonsterControllers)
        {
            if (kpentry.Value.IsValid())
            {
                if (kpentry.Value.allianceType == AllianceType.EnemyMonster)
                {
                    count++;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Returns the first controller with this template id in dictionary enumeration order, or null
    /// if there is none. When several monsters share a template id, which one is returned is not
    /// fixed.
    /// </summary>
    public BaseController GetMonsterByMid(uint mid)
    {
        BaseController bc = null;
        foreach (var kpentry in MonsterControllers)
        {
            var monster = kpentry.Value;
            if (monster.mid == mid)
            {
                bc = monster;
                break;
            }
        }
        return bc;
    }

    /// <summary>
    ///常驻显示名字怪物
    /// </summary>
    /// <returns>The on born.</returns>
    /// <param name="mid">Mid.</param>
    public bool CanShowNameOnBorn(uint mid)
    {
        // A missing config value still leaves an empty, non-null list, so the config is never read
        // again. Convert.ToUInt32 throws on any entry that is not a number, and the list is
        // assigned before parsing, so a failed parse leaves a partly filled list that is kept.
        if (canShowNameMons == null)
        {
            canShowNameMons = new List<uint>();
            Cross.Variant data = LoadConfigManager.clientGeneralConfig.GetCommonConf("shownamemonid");
            if (data != null)
            {
                string[] canShowNameCfg = data._str.split(",");

                foreach (string s in canShowNameCfg)
                {
                    uint id = Convert.ToUInt32(s);
                    canShowNameMons.Add(id);
                }
            }
        }

        return canShowNameMons != null && canShowNameMons.Contains(mid);
    }

    /// <summary>
    /// 特别显示的怪后块颜色配置
    /// </summary>
    /// <returns>The mon name color special.</returns>
    /// <param name="mid">Mid.</param>
    public SpecialNameColorType CheckMonNameColorSpecial(int mid)
    {
        // Built on first call with the same pattern as CanShowNameOnBorn, but parsed as int.
        if (specialYellowColornameMons == null)
        {
            specialYellowColornameMons = new List<int>();
            Cross.Variant data = LoadConfigManager.clientGeneralConfig.GetCommonConf("specialnamecolormon");
            if (data != null)
            {
                string[] specialCfg = data._str.split(",");

                foreach (string s in specialCfg)
                {
                    int id = Convert.ToInt32(s);
                    specialYellowColornameMons.Add(id);
                }
            }
        }

        if (specialBlueColornameMons == null)
        {
            specialBlueColornameMons = new List<int>();
            Cross.Variant data = LoadConfigManager.clientGeneralConfig.GetCommonConf("specialbluecolormon");
            if (data != null)
            {
                string[] specialCfg = data._str.split(",");

                foreach (string s in specialCfg)
                {
                    int id = Convert.ToInt32(s);
                    specialBlueColornameMons.Add(id);
                }
            }
        }

        // Yellow is checked first, so an id listed in both configs is reported as yellow.
        if (specialYellowColornameMons != null && specialYellowColornameMons.Contains(mid))
        {
            return SpecialNameColorType.yellow;
        }

        if (specialBlueColornameMons != null && specialBlueColornameMons.Contains(mid))
        {
            return SpecialNameColorType.blue;
        }

        return SpecialNameColorType.none;
    }

    /// <summary>
    /// Unlike the name lists, this matches a model id, not a monster template id.
    /// </summary>
    public bool OwnCameraMon(int modelid)
    {
        if (ownCameraMons == null)
        {
            ownCameraMons = new List<int>();
            Cross.Variant data = LoadConfigManager.clientGeneralConfig.GetCommonConf("ownCameraMonId");
            if (data != null)
            {
                string[] cfg = data._str.split(",");

                foreach (string s in cfg)
                {
                    int id = Convert.ToInt32(s);
                    ownCameraMons.Add(id);
                }
            }
        }

        // ownCameraMons is always non-null here because it is created above before parsing.
        return ownCameraMons.Contains(modelid);
    }

    private List<uint> bossdropdownIdList;
    /// <summary>
    /// Lazily built from the bossdropdown config with the same parse-once rule as the other id
    /// lists.
    /// </summary>
    public bool IsDropDownBoss(uint mid)
    {
        if (bossdropdownIdList == null)
        {
            bossdropdownIdList = new List<uint>();
            Cross.Variant data = LoadConfigManager.clientGeneralConfig.GetCommonConf("bossdropdown");

            if (data != null)
            {
                string[] cfg = data._str.split(",");

                foreach (string s in cfg)
                {
                    uint id = Convert.ToUInt32(s);
                    bossdropdownIdList.Add(id);
                }
            }
        }

        return bossdropdownIdList.Contains(mid);
    }

    public bool CheckIsMonByIID(uint iid)
    {
        return this.MonsterControllers.ContainsKey(iid);
    }
    /// <summary>
    /// 固定boss的动作参数
    /// </summary>
    /// <param name="mid">Mid.</param>
    /// <param name="param">Parameter.</param>
    public void AddLockBossAction(uint mid, int param)
    {
        // A later call for the same id overwrites the earlier value.
        lockBossActions[mid] = param;
    }

    /// <summary>
    /// Read-once: after AddLockBossAction(5, 2), the first call returns 2 and the next returns -1
    /// until another value is added.
    /// </summary>
    public int GetLockBossAction(uint mid)
    {
        if (lockBossActions.ContainsKey(mid))
        {
            int param = lockBossActions[mid];
            lockBossActions.Remove(mid);
            return param;
        }
        return -1;
    }

    public void AddBossshowcamAction(uint mid, float param)
    {
        bossShowcamActions[mid] = param;
    }

    /// <summary>
    /// Read-once like GetLockBossAction, returning -1f when nothing is stored.
    /// </summary>
    public float GetBossShowCamAction(uint mid)
    {
        if (bossShowcamActions.ContainsKey(mid))
        {
            float param = bossShowcamActions[mid];
            bossShowcamActions.Remove(mid);
            return param;
        }
        return -1f;
    }
    //update boxs
    void doCheckTreasure()
    {
        // Runs every frame. Outside a level, or on any map other than this id, the collect panel
        // is closed on every frame.
        if (GameDataManager.levelData.in_level && MapManager.Instance.currentId == 794u)
        {
            CheckTreasureBoxs();
        }
        else
        {
            GUIManager.MainGUIPanel.OpenCollectAPP(null, false, Vector3.zero);
        }
    }
    //寻找8里的宝箱
    public void CheckTreasureBoxs()
    {
        // Stops at the first monster close to a treasure box and opens the collect panel for it;
        // if none is close, the panel is closed.
        var it = MonsterControllers.GetEnumerator();
        bool bReset = false;
        while (it.MoveNext())
        {
            var monster = it.Current.Value;
            if (monster.ChekIsCloseTreasureBox())
            {
                // The name comes from SpawnMonster, so "monster_1024" yields 1024, which is the
                // instance id.
                var objname = it.Current.Value.gameObject.name.Replace("monster_", string.Empty);
                uint itmid = objname.ToUint();

                // The box position's world x and z are passed as the action's x and y, matching
                // the server's x/y-to-X/Z mapping.
                var act = new AIActCollectPickItem(APP.createGroup(
                     "itmid", itmid,
                     "x", it.Current.Value.CacheTrans.transform.position.x,
                     "y", it.Current.Value.CacheTrans.transform.position.z,
                     "mid", monster.mid));
                bReset = true;
                GUIManager.MainGUIPanel.OpenCollectAPP(act, true, monster.CacheTrans.position);
                break;
            }
        }
        if (!bReset)
            GUIManager.MainGUIPanel.OpenCollectAPP(null, false, Vector3.zero);
        // Disposal comes after the loop, so it still runs when the loop exits early through break.
        it.Dispose();
    }

}
