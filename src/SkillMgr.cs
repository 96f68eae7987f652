/*
 * Drives skill casting for one BaseController. UseSkill checks the skill, its cooldown and mana,
 * and fires any auto buff skills. AttackRange then picks a target, or searches for one, and either
 * walks toward it or sends a cast request to the server through SendTargetSkill. For target-type
 * casts, SendTargetSkill immediately plays the cast locally through AttackTarget on the player's
 * SkillMgr. AttackTarget records the cast in preSkillTemplate and _cdGroup, and CheckCD and
 * GetNormalAttackId read that state back to gate later casts and continue combo chains.
 * SwitchEnemy cycles through nearby enemies, using SwichRecord to remember which ones it has
 * already chosen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Cross;
using NetSocket.Request;


public class SkillMgr {
    /// <summary>
    /// Snapshot of the most recent AttackTarget call: resId selects the effect passed to
    /// PlaySkillEffect, and HitTime is the realtimeSinceStartup of that call.
    /// </summary>
    public class CombatSkill
    {
        public int skillId;
        public int actionId;
        public int resId;
        public float HitTime;
    }
    /// <summary>
    /// State of the last skill played by AttackTarget. CoolDownTime and LoseComboTime are absolute
    /// realtimeSinceStartup moments, not durations. Clear restores the same values the fields start
    /// with.
    /// </summary>
    public class PreSkill
    {
        public SkillTemplate sk;
        public int skillCombo = 1;
        public bool IsComboSkill = false;
        public float CoolDownTime = 0f;
        public float LoseComboTime = 0f;
        public void Clear()
        {
            sk = null;
            skillCombo = 1;
            IsComboSkill = false;
            CoolDownTime = 0f;
            LoseComboTime = 0f;
        }
    }
    private BaseController inst;
    private CombatSkill combatskill = new CombatSkill();
    /// <summary>
    /// Maps a cooldown group to the realtimeSinceStartup of its last cast. It is written only when
    /// inst is the major character, so for other controllers CheckCD sees only the action cooldown.
    /// </summary>
    private Dictionary<int, float> _cdGroup = new Dictionary<int, float>();
    public PreSkill preSkillTemplate = null;
    private float PublicCoolDown;
    public BaseController _target = null;
    public BaseController _clicktarget = null;
    /// <summary>
    /// Last id returned by getNextSkillId. It is compared against the normal attack id to count
    /// consecutive normal attacks.
    /// </summary>
    int _nextSkillId = 0;

    private List<int> cacheautoskilllist;

    /// <summary>
    /// getNextSkillId indexes this directly with characterInfo.carr, so only carr values 0 to 4 are
    /// in range.
    /// </summary>
    int[] normal_attack = new int[]{100, 100, 200, 300, 400};
    /// <summary>
    /// Row is carr - 1 and column is (noblv - 1) / 5. For example, carr 2 with noblv 12 gives row
    /// 1, column 2, which is 2231. carr 1..4 with noblv 1..40 stays inside the table.
    /// </summary>
    int[][] taitannormalSkill = new int[][] 
    {
        new int[]{2111, 2121, 2131, 2141, 2151, 2161, 2171, 2181},
        new int[]{2211, 2221, 2231, 2241, 2251, 2261, 2271, 2281},
        new int[]{2311, 2321, 2331, 2341, 2351, 2361, 2371, 2381},
        new int[]{2411, 2421, 2431, 2441, 2451, 2461, 2471, 2481}
    }; 

    /// <summary>
    /// Counts consecutive normal attacks returned by getNextSkillId; it cycles from 0 up to 3.
    /// </summary>
    int normal_attackCount = 0;

    public SkillMgr(BaseController es) {
        inst = es;
        preSkillTemplate = new PreSkill();
        // Only the player's SkillMgr subscribes to cast results, so mana and anger deductions in
        // HandleSkillRes are applied once, by that instance.
        if (es is PlayController) {
            MessageDispatch.Dispatcher.Register<s2c_cast_skill_res>(HandleSkillRes);
        }
    }
    ~SkillMgr() {
        preSkillTemplate = null;
        inst = null;
    }

    /// <summary>
    /// The setter mirrors non-null into aiMgr.isTargeKill and, for the major character, moves
    /// selection marker slot 0. AttackRange writes _target directly and so skips these side
    /// effects.
    /// </summary>
    public BaseController target {
        get {
            return _target;
        }
        set {
            _target = value;
            inst.components.aiMgr.isTargeKill = true;
            if (_target == null) {
                inst.components.aiMgr.isTargeKill = false;
                if (inst != null && inst.ObType == ObjectType.MajorCharacter) {
                    PlayerManager.Instance.RemoveSelectRoot(0);
                }
            }
            else if(inst != null && inst.ObType == ObjectType.MajorCharacter) {
                PlayerManager.Instance.AddSelectRoot(value, 0);
            }
        }
    }

    /// <summary>
    /// Same pattern as target, but it uses selection slot 1 and leaves the AI flag alone.
    /// </summary>
    public BaseController ClickTarget
    {
        get
        {
            return _clicktarget;
        }
        set
        {
            _clicktarget = value;
            if (_clicktarget == null)
            {
                if (inst != null && inst.ObType == ObjectType.MajorCharacter)
                {
                    PlayerManager.Instance.RemoveSelectRoot(1);
                }
            }
            else if(inst != null && inst.ObType == ObjectType.MajorCharacter)
            { 
                PlayerManager.Instance.AddSelectRoot(value, 1);
            }
        }
    }
    /// <summary>
    /// An iid that is not in Recipients leaves ClickTarget unchanged rather than clearing it.
    /// </summary>
    public void SetClickTarget(uint iid)
    {

        if (PlayerManager.Instance != null && PlayerManager.Instance.Recipients.ContainsKey(iid))
        {
            ClickTarget = PlayerManager.Instance.Recipients[iid];
        }
    }

    /// <summary>
    /// The list is loaded from client config on first read, keyed by the career and career level at
    /// that moment, and is cached for this instance from then on.
    /// </summary>
    private List<int> _autoFightSkilList{
        get{
            if (cacheautoskilllist == null) {
                cacheautoskilllist = LoadConfigManager.clientGeneralConfig.GetAttackSKill(PlayerManager.characterInfo.carr, PlayerManager.characterInfo.carrlvl);
            }

            //-- 如果怒气技能当做常规技能攻击，则不加入自动战斗
            if (PlayerSkillUseController.Instance.skillbutton4 != null 
                && PlayerSkillUseController.Instance.skillbutton4.skillId > 0 
                && !cacheautoskilllist.Contains(PlayerSkillUseController.Instance.skillbutton4.skillId))
            {
            } 

            return cacheautoskilllist;
        }
    }



    /// <summary>
    /// Picks the auto-fight skill in priority order. First comes the first button skill that is
    /// learned, off cooldown and affordable. Next comes the anger skill, if its auto setting is on.
    /// Otherwise it returns the normal attack id.
    /// </summary>
    public int getNextSkillId() {
        SkillTemplate sk = null;
    
        // 自动战斗修改	
        if(PlayerSkillUseController.Instance != null)
        {
            for(int i = 0; i < PlayerSkillUseController.Instance.autoFightSkilList.Count; i++)
            {
                SkillBtnContainer skbtn = PlayerSkillUseController.Instance.autoFightSkilList[i];
                if(skbtn == null || skbtn.skillId <= 0)
                  continue;

                int id = skbtn.skillId;

                if (GameDataManager.skillData.isLearnSkill(id))
                {
                    sk = SystemManager.database.GetSkill(id);
                    
                    Cross.Variant variant = LoadConfigManager.svrSkillConfig.get_skill_conf(id);
                     // The mana requirement is read from the level 1 entry of the skill's server
                     // config and compared with characterInfo.mp.
                     if (!CheckCD(sk) && PlayerManager.characterInfo.mp >= (int)variant["lv"][1]["mp_c"] ) {
                        _nextSkillId = id;
                        return _nextSkillId;
                    }
                }
            }
        }

        // 怒气技能释放
        if (PlayerSkillUseController.Instance != null && GameDataManager.systemData != null && GameDataManager.systemData._autoData != null
            && GameDataManager.systemData._autoData.ContainsKey("autoUseAngerySkil") && PlayerSkillUseController.Instance.skillbutton4 != null 
            && PlayerSkillUseController.Instance.skillbutton4.skillId> 0 && GameDataManager.systemData._autoData["autoUseAngerySkil"]._bool) {
            // Reached only when the autoUseAngerySkil setting exists and is true and button 4
            // holds a positive skill id.
            sk = SystemManager.database.GetSkill(PlayerSkillUseController.Instance.skillbutton4.skillId);
            Cross.Variant variant = LoadConfigManager.svrSkillConfig.get_skill_conf(PlayerSkillUseController.Instance.skillbutton4.skillId);
            
            if (!CheckCD(sk) && PlayerManager.characterInfo.mp >= (int)variant["lv"][1]["mp_c"]) {
                _nextSkillId = PlayerSkillUseController.Instance.skillbutton4.skillId;
                return _nextSkillId;
            }
        }
        




        int normalAttackid = 0;
        //泰坦机甲普攻
        if (PlayerSkillUseController.Instance != null 
            && PlayerSkillUseController.Instance.IsCurSkillPadTaitanMode)
        {
            // Titan mode takes its normal attack from taitannormalSkill, based on career and
            // nobility level, instead of the per-career table.
            normalAttackid = taitannormalSkill[PlayerManager.characterInfo.carr - 1][(PlayerManager.characterInfo.noblv - 1) / 5];
            Debug.LogError("normalSkid" + normalAttackid);
        }
        else
        {
            normalAttackid = normal_attack[PlayerManager.characterInfo.carr];
        }

        // Both branches return normalAttackid; only the counter differs. Starting from 0,
        // successive calls leave the counter at 1, 2, 3, then reset it to 0, then 1 again. Any
        // non-normal skill returned in between also resets it to 0.
        if (_nextSkillId == 0 || (_nextSkillId == normalAttackid && normal_attackCount < 3))
        {
            normal_attackCount++;
            _nextSkillId = normalAttackid;
            return _nextSkillId;
        }

        normal_attackCount = 0;
        _nextSkillId = normalAttackid;

        return _nextSkillId; 
    }

    /// <summary>
    /// Return codes: 1 for no database, unknown skill or invalid owner; 2 when the owner cannot
    /// cast or lacks the configured mana; 3 while on cooldown; 4 when the magic component's mana is
    /// below sk.mp; 0 otherwise. A 0 does not guarantee a cast, because AttackRange may only start
    /// moving or may do nothing.
    /// </summary>
    public int UseSkill(int skillid, bool isai = false) {
        if (SystemManager.database == null) {
            return 1;
        }
        SkillTemplate sk = SystemManager.database.GetSkill(skillid);
        if (sk == null) {
            return 1;
        }
        if (!inst.IsValid()) {
            return 1;
        }
        if (!inst.CanCastSkill()) {
            return 2;
        }
        if (CheckCD(sk)) {
            return 3;
        }
        // Mana is checked twice against two sources: the server config cost against
        // characterInfo.mp here, and the template's mp against the magic component below.
        int mpcost = LoadConfigManager.svrSkillConfig.get_skill_mp_cost_by_skillid(sk.skillID);
        if (mpcost > PlayerManager.characterInfo.mp) {
            UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetSystemErrorMsg(-201), PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            return 2;
        }
        if (inst.components.magic.currentmp < sk.mp) {
            return 4;
        }

        // Auto buff skills fire before every cast except those with skillPos 4 or 5.
        if (sk.skillPos != 4 && sk.skillPos != 5)
        {
            UseAutoBuffSkill();
        }

        if (inst != null && inst.ObType == ObjectType.MajorCharacter && PlayerManager.characterInfo.isUsingAngrySkill)
        {
            // While the major character is using its angry skill, the rage skill for its nobility
            // level and career is sent as well, before the requested skill is handled.
            uint rageId = LoadConfigManager.svrGeneralConfig.GetNobilityRageByPinfo(PlayerManager.characterInfo.noblv, (uint)PlayerManager.characterInfo.carr);
            UseSpecificSkill((int)rageId);
        }

        if (!isai)
        {
            // Only player-initiated casts (isai false) hide the tutorial head icon.
            GUIManager.MainGUIPanel.TutorialSetHeadIcon(false);
        }

        AttackRange(sk);
        return 0;
    }

    public void UseSpecificSkill(int skillid)
    {
        SkillTemplate sk = SystemManager.database.GetSkill(skillid);
        // Sends straight to the server with no target, no cooldown check and no range handling.
        SendTargetSkill(sk, 0, null);
    }

    public void UseAutoBuffSkill()
    {
        if (PlayerManager.Instance == null)
        {
            return;
        }
        // Each listed buff that passes CheckCD is sent with no target. An id missing from the
        // database ends the loop, so later entries are not sent.
        List<uint> Ability = PlayerManager.Instance.GetAutoBuffSkill();

        if (Ability == null)
        {
            return;
        }
        for (int i = 0; i < Ability.Count; i++)
        {
            SkillTemplate sk = SystemManager.database.GetSkill((int)Ability[i]);
            if (sk == null)
            {
                return;
            }
            if (CheckCD(sk) == false)
            {
                SendTargetSkill(sk, 0, null);
            }
        }
    }



    /// <summary>
    /// Resolves which step of a combo chain to cast. The distance is measured on the XZ plane and
    /// stays 0 without a target. The result 0 means cast nothing, and AttackRange then returns
    /// without moving.
    /// </summary>
    public int GetNormalAttackId(SkillTemplate sk, BaseController target) {
        if (sk.endActionId <= 0) {
            return 0;
        }
        Vector3 mpos;
        float dis = 0;
        if (target != null) {
            mpos = inst.MainObject.transform.position;
            dis = Math.Abs(Vector2.Distance(new Vector2(mpos.x, inst.MainObject.transform.position.z), new Vector2(target.MainObject.transform.position.x, target.MainObject.transform.position.z)));
        }
        // The chain restarts at sk when the target is more than attackRange + 0.5 away, the last
        // cast was not a combo skill, or its combo window has closed.
        if (dis > sk._attackRange+0.5f || !preSkillTemplate.IsComboSkill || preSkillTemplate.LoseComboTime < Time.realtimeSinceStartup)
        {
            // While the window is still open and the last cast was this same skill, the call
            // yields 0 instead of restarting the chain.
            if (preSkillTemplate.sk != null && preSkillTemplate.sk.skillID == sk.skillID && preSkillTemplate.LoseComboTime > Time.realtimeSinceStartup)
            {
                return 0;
            }
            return sk.skillID;
        }
        // Continues from the previous skill's nextSkillid. For example, a combo skill cast at t=10
        // with ComboMaxEffectTime 2 keeps LoseComboTime at 12. An in-range call at t=11 returns
        // that skill's nextSkillid, while a call at t=13 returns sk.skillID.
        return preSkillTemplate.sk.nextSkillid;
    }

    /// <summary>
    /// skillUseTarget 0 accepts any non-null target. Values 1 to 4 require an enemy,
    /// isFriend(true), isFriend(false), or the owner itself. Value 5 requires the current
    /// ClickTarget. Any other value accepts.
    /// </summary>
    public bool CanAttack(BaseController target, SkillTemplate sk) {
        if(target == null) {
            return false;
        }
        if (sk.skillUseTarget == 0) {
            return true;
        }
        else if (sk.skillUseTarget == 1) {
            if (!inst.isEnemy(target)) {
                return false;
            }
        }
        else if (sk.skillUseTarget == 2) {
            if (!inst.isFriend(target, true)) {
                return false;
            }
        }
        else if (sk.skillUseTarget == 3) {

            if (!inst.isFriend(target, false)) {
                return false;
            }
        }
        else if (sk.skillUseTarget == 4) {
            if (target.IID != inst.IID) {
                return false;
            }
        }
        else if (sk.skillUseTarget == 5)
        {
            if (ClickTarget == null || ClickTarget.IID != target.IID)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns the point distance units from start toward end. When start equals end, the direction
    /// normalizes to zero and start is returned.
    /// </summary>
    private Vector3 GetBetweenPoint(Vector3 start, Vector3 end, float distance)
    {
        Vector3 dir = (end - start).normalized;
        Vector3 pos = dir * distance + start;
        return pos;
    }
    //-- 判断目标在攻击范围内？释放技能 
    private void AttackRange(SkillTemplate sk) {
        // AttackRange resolves a target, maps combo skills to their chain step, then either sends
        // the cast or, when out of range, paths toward the target without casting.
        if (sk == null) {
            return;
        }

        // A target that is missing, invalid or not attackable is replaced by a search result, or
        // by null. Type 5 skills keep whatever target they have because they use ClickTarget
        // below.
        if (target == null || !target.IsValid() || !CanAttack(target, sk)) {
            // not auto attack for self_select
            if (sk.skillUseTarget != 5)
            {
                BaseController seach = SearchForNear(sk);
                if (seach != null && seach.IsValid()) {
                    _target = seach;
                }
                else {
                    _target = null;
                }
            }
        }

        BaseController sktarget = null;
        // Type 5 skills aim at ClickTarget and fall back to the owner itself. All other types use
        // target, which may still be null.
        if (sk.skillUseTarget == 5)
        {
            sktarget = ClickTarget;
            if (ClickTarget == null)
            {
                sktarget = inst;
            }
        }
        else
        {
            sktarget = target;
        }


        
        int skillid = 0;
        // Combo skills go through GetNormalAttackId, so newsk below may be the next chain step
        // rather than sk itself.
        if (sk.endActionId > 0) {
            skillid = GetNormalAttackId(sk, sktarget);
        }
        else {
            skillid = sk.skillID;
        }


       
        if (skillid == 0) {
            return;
        }
        if (SystemManager.database == null) {
            return;
        }
        SkillTemplate newsk = SystemManager.database.GetSkill(skillid);





        uint targetid = 0;
        // rangeType 0 casts immediately without any distance check. Any dash first moves the owner
        // DartDis units along its current facing.
        if (newsk.rangeType == 0) {
            //向前冲锋
            if (newsk.DartDis > 0)
            {
                Vector3 tpos = inst.GetReadyBc().CacheTrans.position + inst.MainObject.transform.forward * newsk.DartDis;

                PlayController.Instance.SendMoveMsg(tpos, true, true, true);
            }

            if (sktarget == null)
            {
                targetid = 0;
                SendTargetSkill(newsk, targetid, null);
            }
            else
            {


                targetid = sktarget.IID;
                SendTargetSkill(newsk, targetid, null);
            }
        }
        else {
            // With no target, rangeType 1 casts with no position, and rangeType 2 casts at a
            // ground point 2 units ahead of the owner.
            if (sktarget == null) {

                if (newsk.DartDis > 0)
                {
                    Vector3 tpos = inst.GetReadyBc().CacheTrans.position + inst.GetReadyBc().CacheTrans.forward * newsk.DartDis;
                    PlayController.Instance.SendMoveMsg(tpos, true, true, true);
                }

                if (newsk.skillUseTarget == 4) {
                    targetid = inst.IID;
                }
                if (newsk.rangeType == 1) {
                    SendTargetSkill(newsk, 0, null);
                }
                else if (newsk.rangeType == 2) {
                    Vector3 pos = inst.CacheTrans.position + inst.CacheTrans.forward * 2f;
                    SendTargetSkill(newsk, 0, null, pos.x, pos.z);
                }
            }
            else {
                Vector3 Tarpos = sktarget.GetReadyBc().CacheTrans.position;
                Vector3 Mainpos = inst.GetReadyBc().CacheTrans.position;
                // Distance is measured on the XZ plane. For example, with effectRadius 3 the cast
                // happens only when closer than 3.5.
                float Distance = System.Math.Abs(Vector2.Distance(new Vector2(Mainpos.x, Mainpos.z), new Vector2(Tarpos.x, Tarpos.z)));
                if (Distance < newsk.effectRadius+0.5f) {
                    // Movement stops before casting. A dash, when allowed, moves DartDis units
                    // toward the target rather than along the current facing.
                    inst.components.locomotor.Stop();
                    
                    if (newsk.DartDis > 0 && inst.AnimState.CheckCanAnimatorMove(sktarget) )
                    {
                        Vector3 tpos = inst.GetReadyBc().CacheTrans.position + (sktarget.GetReadyBc().CacheTrans.position - inst.GetReadyBc().CacheTrans.position).normalized * newsk.DartDis;
                       PlayController.Instance.SendMoveMsg(tpos, true, true, true);
                    }

                    if (newsk.rangeType == 1)
                    {
                        SendTargetSkill(newsk, sktarget.IID, sktarget.GetReadyBc().CacheTrans);
                    }
                    else if (newsk.rangeType == 2)
                    {
                        SendTargetSkill(newsk, sktarget.IID, sktarget.GetReadyBc().CacheTrans, Tarpos.x, Tarpos.z);
                    }
                }
                else {
                    // When out of range, the owner paths toward the target unless it is already
                    // running; no cast is sent on this call. The major character aims at
                    // effectRadius / 2 short of the target. For example, with radius 4, target
                    // (10,0,0) and owner at the origin, the goal is (8,0,0).
                    if (inst.ObState != ObjectState.Run) {
                        inst.components.locomotor.StopWithoutDone();
                        Vector3 targetp = sktarget.GetReadyBc().CacheTrans.position;
                        if (inst.ObType == ObjectType.MajorCharacter) {
                            targetp = GetBetweenPoint(sktarget.GetReadyBc().CacheTrans.position, inst.GetReadyBc().CacheTrans.position, newsk.effectRadius / 2);
                        }
                        List<MapNode> mpath = MapManager.Instance.findPath(new Point(inst.GetReadyBc().CacheTrans.position.x, inst.GetReadyBc().CacheTrans.position.z), new Point(targetp.x, targetp.z));
                        inst.components.locomotor.moveToPoint(mpath);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Squared grid distance scaled by 1024. For example, (0,0) to (3,4) gives 25 * 1024 = 25600. A
    /// squared distance above 4194303 wraps in the uint multiply.
    /// </summary>
    protected uint _getDistancePower(int p1x, int p1y, int p2x, int p2y) {
        uint targetdistance = (uint)((p1x - p2x) * (p1x - p2x) + (p1y - p2y) * (p1y - p2y));
        return targetdistance * 1024u;
    }
    /// <summary>
    /// Plays a cast locally. It stamps the cooldown group for the major character, starts the UI
    /// cooldown, sets state and animation, turns toward the target, plays effects, and stores
    /// preSkillTemplate for combo and action-cooldown checks.
    /// </summary>
    public void AttackTarget(BaseController target, SkillTemplate sk, msg_jump jump = null, msg_fly fly = null, msg_telep telep = null, uint targetx = 0, uint targety = 0) {

        // cd
        if (inst.ObType == ObjectType.MajorCharacter) {
            if (_cdGroup.ContainsKey(sk.cdgroup)) {
                _cdGroup[sk.cdgroup] = Time.realtimeSinceStartup;
            }
            else {
                _cdGroup.Add(sk.cdgroup, Time.realtimeSinceStartup);
            }
            if (inst.IsMvaction())
                inst.ControlStateParticle(false);
        }

        // Buff skills stop here, after their cooldown group is stamped, so they get no animation
        // and leave preSkillTemplate untouched.
        if(IsBuffSkill(sk))
            return;

        //真正开始攻击延长当前状态
        if (inst.ObType == ObjectType.MajorCharacter || inst.ObType == ObjectType.RemoteCharacter)
        {
            if (inst.readyState == eReadyState.Mount)
            {
                inst.HideMount();
            }
            if (inst.AnimState != null)
            {
                inst.AnimState.RemoveIdleStateTimer();
            }
        }

        if (inst.ObType == ObjectType.MajorCharacter && PlayController.Instance != null && SkillCdController.Instance != null) {
            if (sk.skillPos > 0 && sk.skillPos < SkillCdController.Instance.MaxSkillPos) {
                SkillCdController.Instance.InitCDTime(sk.skillPos, sk.SkillCooldown);
                SkillCdController.Instance.ShowActionCd(sk.skillPos, sk.actionCd);
            }
        }

        // animation
        if (inst.AnimState == null) {
            // Early returns from here on skip the preSkillTemplate update at the end, so no action
            // cooldown or combo window starts.
            return;
        }
        inst.AnimState.SetMoveSpeed(0);
        // Action id 88 sets the Idel state and, further down, no action animation is started.
        if (sk.actionId != 88) {
            inst.ObState = ObjectState.Attack;
        }
        else {
            inst.ObState = ObjectState.Idel;
        }

        combatskill.skillId = sk.skillID;
        combatskill.actionId = sk.actionId;
        combatskill.resId = sk.resourceId;
        combatskill.HitTime = Time.realtimeSinceStartup;
        float jumptime = 0;
        if (inst.MainObject == null) {
            return;
        }
        if (target != null && target.MainObject != null && inst.MainObject != null) {
            if (inst.ObType == ObjectType.MajorCharacter && target.IsShield()) {
                target.OnShieldStateExit();
            }

            inst.MainObject.transform.LookAt(new Vector3(target.MainObject.transform.position.x, inst.MainObject.transform.position.y, target.MainObject.transform.position.z));
        }
        else if (targetx != 0 || targety != 0) {
            // Server coordinates are hundredths of a unit; for example, targetx 1250 faces x 12.5.
            // This branch is used only when no target object exists and the point is not (0,0).
            inst.MainObject.transform.LookAt(new Vector3((float)targetx / 100, inst.MainObject.transform.position.y, (float)targety / 100));
        }

        SkillManager.PlaySkillEffect(inst, combatskill.resId, target);

        if (sk.actionId != 88) {
            inst.AnimState.SetActionWidthName(sk.actionName, combatskill.actionId);
        }

   
        if (jump != null) {
            // Jump positions are in hundredths and tm is in milliseconds. For example, tm 500
            // gives a 0.5 s shift, after which the callback turns the owner to face target again.
            Vector3 pos = new Vector3((float)jump.to_x / 100, inst.GetReadyBc().CacheTrans.position.y, (float)jump.to_y / 100);
            jumptime = (float)jump.tm / 1000;
            inst.AnimState.StartShiftAttack(pos, jumptime, () =>
            {
                inst.MainObject.transform.LookAt(new Vector3(target.MainObject.transform.position.x, inst.MainObject.transform.position.y, target.MainObject.transform.position.z));
            }
            );
        }

        if (inst.ObType == ObjectType.MajorCharacter || (inst.ObType==ObjectType.Boss && MapManager.Instance.IsCurmapCutSceneMap(false))){
            SkillManager.CameraEffect(sk, false);
        }

        // save for chain skill
        preSkillTemplate.sk = sk;
        preSkillTemplate.IsComboSkill = IsCombSkill(sk);
        preSkillTemplate.skillCombo = sk.actionId;
        // CoolDownTime blocks every skill in CheckCD until now + actionCd, whatever its group.
        // LoseComboTime bounds how long GetNormalAttackId may continue the chain.
        preSkillTemplate.CoolDownTime = Time.realtimeSinceStartup + sk.actionCd;
        preSkillTemplate.LoseComboTime = Time.realtimeSinceStartup + sk.ComboMaxEffectTime;

        if (PlayerSkillUseController.Instance != null)
            PlayerSkillUseController.Instance.SkillFiveLab(sk.skillID);
    }
    /// <summary>
    /// The message type comes from the skill's server tag type, not from rangeType: 0 is a self
    /// cast, 1 a target cast with a point, 2 a ground cast. Coordinates are sent in hundredths of a
    /// unit.
    /// </summary>
    private void SendTargetSkill(SkillTemplate sk, uint targetid, Transform target, float x = 0, float y = 0, int angle = 0) {
        int tagtype = LoadConfigManager.svrSkillConfig.get_skill_tag_tp_by_skillid(sk.skillID);
        switch (tagtype) {
            case 0:
                c2s_cast_self_skill msg = new c2s_cast_self_skill();
                msg.start_tm = (uint)NetSocket.Connection.cur_server_ms_tm;
                msg.sid = (uint)sk.skillID;
                msg.to_iid = targetid;
                NetworkManager.ClientHandle.Send(msg);
                break;
            case 1:
                c2s_cast_target_skill stmsg = new c2s_cast_target_skill();
                stmsg.sid = (uint)sk.skillID;
                stmsg.start_tm = (uint)NetSocket.Connection.cur_server_ms_tm;
                stmsg.to_iid = targetid;
                if (target == null) {
                    // With no target transform, the point sent is 2 units ahead of the owner,
                    // written as forward * 200 in hundredths.
                    stmsg.x = (uint)(inst.MainObject.transform.position.x * 100 + inst.MainObject.transform.forward.x * 200);
                    stmsg.y = (uint)(inst.MainObject.transform.position.z * 100 + inst.MainObject.transform.forward.z * 200);
                }
                else {
                    stmsg.x = (uint)(target.position.x * 100);
                    stmsg.y = (uint)(target.position.z * 100);
                }
                NetworkManager.ClientHandle.Send(stmsg);

                // Target casts are also played locally at once, on the player's SkillMgr. This
                // happens only when targetid matches a remote player, a monster or the player
                // itself; tag types 0 and 2 are not played here.
                if (RemotePlayerManager.Instance.RemotePlayerControllers.ContainsKey(targetid)) {
                    PlayController.Instance.components.skillmgr.AttackTarget(RemotePlayerManager.Instance.RemotePlayerControllers[targetid], sk, null);
                }
                if (MonsterManager.Instance.MonsterControllers.ContainsKey(targetid)) {
                    PlayController.Instance.components.skillmgr.AttackTarget(MonsterManager.Instance.MonsterControllers[targetid], sk, null);
                }
                if (targetid == PlayController.Instance.IID) {
                    PlayController.Instance.components.skillmgr.AttackTarget(PlayController.Instance, sk, null);
                }

                break;
            case 2:
                c2s_cast_ground_skill mmsg = new c2s_cast_ground_skill();
                mmsg.start_tm = (uint)NetSocket.Connection.cur_server_ms_tm;
                mmsg.sid = (uint)sk.skillID;
                mmsg.to_iid = targetid;
                mmsg.x = (uint)(x * 100);
                mmsg.y = (uint)(y * 100);
                mmsg.angle = angle;
                NetworkManager.ClientHandle.Send(mmsg);
                break;
            default:
                Debug.LogError("SkillRangeType not extis" + sk.rangeType);
                break;
        }
    }
    /// <summary>
    /// Bubble sort that reorders sortList in place and returns the original indices in ascending
    /// order. For example, [MaxValue, 50, 20] returns [2, 1, 0]. swap stays true only when a pass
    /// made no exchange, which ends the sort early; equal values keep their order.
    /// </summary>
    private int[] Sort(int[] sortList) {
        int temp = 0;
        bool swap = false;
        int[] sortInt = new int[sortList.Length];
        for (int i = 0; i < sortInt.Length; i++) {
            sortInt[i] = i;
        }
        for (int i = sortList.Length - 1; i > 0; i--) {
            swap = true;
            for (int j = 0; j < i; j++) {
                if (sortList[j] > sortList[j + 1]) {
                    exchange(ref sortList[j], ref sortList[j + 1]);
                    exchange(ref sortInt[j], ref sortInt[j + 1]);
                    swap = false;
                }
            }
            if (swap == true) {
                break;
            }
        }
        return sortInt;
    }
    /// <summary>
    /// Swaps the two referenced ints in place.
    /// </summary>
    private void exchange(ref int value1, ref int value2) {
        int temp = 0;
        temp = value1;
        value1 = value2;
        value2 = temp;
    }

    /// <summary>
    /// 随机获得 附近 skilltemplate 有效范围内的角色
    /// </summary>
    private BaseController SearchForNear(SkillTemplate sk) {


        BaseController target = null;
        if (sk == null) {
            return target;
        }
        // Type 5 returns ClickTarget unchecked, possibly null.
        if (sk.skillUseTarget == 5)
        {
            return ClickTarget;
        }

      
        Dictionary<UInt32, BaseController> bc = PlayerManager.Instance.Recipients;
        List<UInt32> keys = new List<UInt32>(bc.Keys);
        // Candidates are visited in ascending current HP. The first key gets int.MaxValue, so it
        // is always visited last.
        int[] index = new int[bc.Count];
        for (int i = 0; i < index.Length; i++)
        {
            if (i == 0)
                index[i] = int.MaxValue;
            else
                index[i] = bc[keys[i]].components.health.currenthp;
        }
        int[] random = Sort(index);
        Vector3 mpos;
        float distance;
        float attackrange = sk._attackRange;
        // For a combo skill while the player is in a shift attack, the search radius becomes
        // effectRadius instead of _attackRange.
        if (sk.endActionId > 0 && PlayerManager.Instance.MajorShiftAttack())
        {
            attackrange = sk.effectRadius;
        }



        // The first remaining candidate, in HP order, within the search radius on the XZ plane
        // wins. The current target, invalid units, collectables and cutscene-hidden units are
        // skipped.
        for (int i = 0; i < bc.Count; i++) {
            BaseController t_target = bc[keys[random[i]]];
            if (t_target == this.target) {
                continue;
            }
            if (!t_target.IsValid()) {
                continue;
            }
            if (t_target.is_collect) {
                continue;
            }
            if (t_target.isCutsceneHide()) {
                continue;
            }
            // Type 0 returns null at the first remaining candidate, and type 4 returns the owner
            // itself, before any distance check.
            if (sk.skillUseTarget == 0) {
                return null;
            }
            else if (sk.skillUseTarget == 1) {
                if (!inst.isEnemy(t_target)) {

                    continue;
                }
            }
            else if (sk.skillUseTarget == 2) {
                if (!inst.isFriend(t_target, true)) {
                    continue;
                }
            }
            else if (sk.skillUseTarget == 3) {
                if (!inst.isFriend(t_target, false)) {
                    continue;
                }
            }
            else if (sk.skillUseTarget == 4) {
                return inst;
            }

            {
                mpos = inst.MainObject.transform.position;
                distance = Math.Abs(Vector2.Distance(new Vector2(mpos.x, inst.MainObject.transform.position.z), new Vector2(t_target.MainObject.transform.position.x, t_target.MainObject.transform.position.z)));
                if (distance < attackrange) {
                    target = t_target;
                    break;
                }
            }
        }
        // A found target is marked in selection slot 0. A remote character below level 50 is then
        // refused with a message box; finding nothing clears slot 0.
        if (target != null) {
            PlayerManager.Instance.AddSelectRoot(target, 0);
            if(target.ObType == ObjectType.RemoteCharacter && target.components.attr.RemotePlayerInfo.level < 50)
            {
                target = null;
                UIToolTipManager.Instance.ShowPopTipMessage("對方未達到50級，不能PK!", PopTipMsgType.SYSMSG_TYPE_MSGBOX);
            }
        }
        else {
            PlayerManager.Instance.RemoveSelectRoot(0);
        }

        return target;
    }


    /// <summary>
    /// Search radius for SwitchPlayer and SwitchEnemy. SwitchEnemy rewrites it per career and the
    /// value persists, so SwitchPlayer uses whatever was set last, starting at 7.
    /// </summary>
    float MaxDistance = 7;
    /// <summary>
    /// GUIDs already chosen in the current switch cycle. It is cleared when the switched type
    /// changes, when a cycle is exhausted, or when the locked target dies.
    /// </summary>
    Dictionary<UInt32, bool> SwichRecord = new Dictionary<UInt32, bool>();
    BaseController _switchTarget = null;
    private ObjectType lastSwitchType = ObjectType.InvalidCharacter;

    /// <summary>
    /// Returns the first enemy remote character within MaxDistance that is not yet recorded, and
    /// records it. For example, with enemies A and B in range, successive calls give A, then B,
    /// then null, which also clears the record so the next call gives A again.
    /// </summary>
    public BaseController SwitchPlayer() {
        Dictionary<UInt32, RemotePlayerController> bc = RemotePlayerManager.Instance.RemotePlayerControllers;
        List<UInt32> keys = new List<UInt32>(bc.Keys);
        for (int i = 0; i < bc.Count; i++) {
            BaseController t_target = bc[keys[i]];
            if (!t_target.IsValid()) {
                continue;
            }
            if (t_target.is_collect) {
                continue;
            }
            // The type-change reset runs only once a valid, non-collectable candidate is reached,
            // and it clears target through the setter.
            if (lastSwitchType != ObjectType.RemoteCharacter) {
                SwichRecord.Clear();
                lastSwitchType = ObjectType.RemoteCharacter;
                target = null;
            }
            if (t_target.ObType != ObjectType.RemoteCharacter) {
                continue;
            }
            if (!inst.isEnemy(t_target)) {
                continue;
            }
            Vector3 mpos = inst.MainObject.transform.position;
            float distance = Math.Abs(Vector2.Distance(new Vector2(mpos.x, inst.MainObject.transform.position.z), new Vector2(t_target.MainObject.transform.position.x, t_target.MainObject.transform.position.z)));
            if (distance < MaxDistance) {
                if (SwichRecord.ContainsKey(t_target.GUID) && SwichRecord[t_target.GUID]) {
                    if (i == bc.Count - 1) {
                        SwichRecord.Clear();
                        return null;
                    }
                }
                else {
                    SwichRecord[t_target.GUID] = true;
                    return t_target;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Tries remote players first when asked, otherwise or on failure monsters and bosses ordered
    /// by ascending HP. The pick is locked through StartLockEnemyAI.
    /// </summary>
    public void SwitchEnemy(ObjectType enemyType) {
        BaseController target = null;
        if (enemyType == ObjectType.RemoteCharacter) {
            target = SwitchPlayer();
        }
        if (target == null) {
            Dictionary<UInt32, MonsterController> bc = MonsterManager.Instance.MonsterControllers;
            List<UInt32> keys = new List<UInt32>(bc.Keys);
            int[] index = new int[bc.Count];
            for (int i = 0; i < index.Length; i++) {
                if (i == 0)
                    index[i] = int.MaxValue;
                else
                    index[i] = bc[keys[i]].components.health.currenthp;
            }
            int[] random = Sort(index);
            for (int i = 0; i < bc.Count; i++) {
                BaseController t_target = bc[keys[random[i]]];
                if (!t_target.IsValid()) {
                    continue;
                }
                if (lastSwitchType != enemyType) {
                    SwichRecord.Clear();
                    lastSwitchType = enemyType;
                    target = null;
                }
                if (t_target.ObType != ObjectType.Monster && t_target.ObType != ObjectType.Boss) {
                    continue;
                }
                if (t_target.is_collect) {
                    continue;
                }
                if (t_target.isCutsceneHide()) {
                    continue;
                }
                if (!inst.isEnemy(t_target)) {
                    continue;
                }
                Vector3 mpos = inst.MainObject.transform.position;
                float distance = Math.Abs(Vector2.Distance(new Vector2(mpos.x, inst.MainObject.transform.position.z), new Vector2(t_target.MainObject.transform.position.x, t_target.MainObject.transform.position.z)));
                // Careers 1 and 2 search within 7, career 3 within 8 and career 4 within 10; any
                // other career keeps the previous MaxDistance.
                switch (PlayerManager.characterInfo.carr) {
                    case 1:
                        MaxDistance = 7f;
                        break;
                    case 2:
                        MaxDistance = 7f;
                        break;
                    case 3:
                        MaxDistance = 8f;
                        break;
                    case 4:
                        MaxDistance = 10f;
                        break;
                }
                if (distance < MaxDistance) {
                    if (SwichRecord.ContainsKey(t_target.GUID) && SwichRecord[t_target.GUID]) {
                        // When the last-ordered candidate is in range but already recorded, the
                        // record is cleared and that candidate is chosen, restarting the cycle.
                        if (i == bc.Count - 1) {
                            SwichRecord.Clear();
                            target = t_target;
                        }
                    }
                    else {
                        target = t_target;
                        SwichRecord[t_target.GUID] = true;
                        break;
                    }
                }
            }
        }
        if (target != null) {
            StartLockEnemyAI(target);
        }
        else {
            SwichRecord.Clear();
	        _switchTarget = null;
        }
        //附近没有该类型敌人
        if (target == null) {
            UIToolTipManager.Instance.ShowPopTipMessage("附近無該類型敵人", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        }
        // 不能 pk 目标等级低于50级
        if (target != null && target.ObType == ObjectType.RemoteCharacter && target.components.attr.RemotePlayerInfo.level < 50)
        {
            target = null;
            StopLockEnemyAI();
            UIToolTipManager.Instance.ShowPopTipMessage("對方未達到50級，不能PK!", PopTipMsgType.SYSMSG_TYPE_MSGBOX);
        }
    }
    /// <summary>
    /// Clears any earlier die callbacks, then runs a kill-target act for the enemy's IID. It hooks
    /// the enemy's death to OnswicthTargetDie and marks selection slot 0; target itself is not
    /// changed.
    /// </summary>
    public void StartLockEnemyAI(BaseController enemy) {
        StopLockEnemyAI();
        AIActKillTarget attackAction = new AIActKillTarget(APP.createGroup("iid", enemy.IID));
        enemy.DieAction = OnswicthTargetDie;
        _switchTarget = enemy;
        inst.components.aiMgr.doAct(attackAction);
        PlayerManager.Instance.AddSelectRoot(enemy, 0);
    }
    public void OnswicthTargetDie() {
        // Guards against the callback firing after the owner or its components are gone. It then
        // stops the AI and resets the cycle, so the next switch starts fresh.
        if (inst == null || !inst.IsCompInitialed_get) {
            return;
        }
        inst.components.aiMgr.stop();
        StopLockEnemyAI();
        SwichRecord.Clear();
    }
    public void StopLockEnemyAI() {
        if (inst.components.aiMgr.running) {
            inst.components.aiMgr.stop();
        }
        // Whatever DieAction is set on the target and on the switch target is cleared, whoever
        // assigned it.
        if (target != null && target.DieAction != null) {
            target.DieAction = null;
        }
        if (_switchTarget != null && _switchTarget.DieAction != null) {
            _switchTarget.DieAction = null;
        }
    }

    /// <summary>
    /// True while the last cast's action cooldown runs, or while the group's last cast time plus
    /// this skill's SkillCooldown is in the future. For example, a group cast at 100 s with
    /// cooldown 5 blocks until 105 s.
    /// </summary>
    public bool CheckCD(SkillTemplate sk) {
        if (preSkillTemplate.sk != null && preSkillTemplate.CoolDownTime > Time.realtimeSinceStartup) {
            return true;
        }
        if (_cdGroup.ContainsKey(sk.cdgroup) && _cdGroup[sk.cdgroup] + sk.SkillCooldown > Time.realtimeSinceStartup) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks only the action cooldown from preSkillTemplate and ignores cooldown groups.
    /// </summary>
    public bool CheckActionCd()
    {
        if (preSkillTemplate.sk != null && preSkillTemplate.CoolDownTime > Time.realtimeSinceStartup)
        {
            return true;
        }
        return false;
    }

    public void HandleSkillRes(s2c_cast_skill_res msg) {
        // A negative result shows the server error text, except for the four listed codes, which
        // are dropped silently.
        if (msg.res < 0) {
            if (msg.res == -766) {
                return;
            }
            else if (msg.res == -773) {
                return;
            }
            else if (msg.res == -788) {
                return;
            }
            else if (msg.res == -203)
            {
                return;
            }
            UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetSystemErrorMsg(msg.res), PopTipMsgType.SYSMSG_TYPE_MSGBOX);
        }
        else if (msg.res == 1) {
            if (msg.mp_c > -9999999) {
                PlayerManager.characterInfo.modMp(-msg.mp_c);
            }
            if (msg.agry_c > -9999999) {
                PlayerManager.characterInfo.on_angery_v_change(-msg.agry_c);
            }
        }
    }

    /// <summary>
    /// Resets combo and action-cooldown state so the next chain restarts. Cooldown group times in
    /// _cdGroup are kept.
    /// </summary>
    public void ClearSkillCacheInfo() {
        if (preSkillTemplate != null) {
            preSkillTemplate.Clear();
        }
    }

    /// <summary>
    /// Uses the same endActionId test as AttackRange, which routes these skills through
    /// GetNormalAttackId.
    /// </summary>
    public bool IsCombSkill(SkillTemplate sk)
    {
        //代表普攻
        return sk.endActionId > 0;
    }

    /// <summary>
    /// Shared by every SkillMgr instance and loaded on first use. While the config yields null, the
    /// load is retried on each call.
    /// </summary>
    public static Variant buffskill;
    /// <summary>
    /// A skill counts as a buff when its id, as a string, is a key in the buff config; AttackTarget
    /// then skips the animation and combo recording.
    /// </summary>
    public bool IsBuffSkill(SkillTemplate sk)
    {
        if (buffskill == null)
        {
            buffskill = LoadConfigManager.clientGeneralConfig.get_buffSkill();
        }
        if (buffskill == null)
        {
            return false;
        }
        if (buffskill.ContainsKey(sk.skillID.ToString()))
        {
            return true;
        }
        return false;
    }
}
