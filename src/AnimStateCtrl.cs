/*
 * Drives a character's Animator. Action numbers, speed and the Hug/Mount flags are written as
 * parameters, while named states are played directly and remembered by hash. Attack and hit
 * reactions are tracked by flags that Update clears once the remembered state has finished one
 * pass, switching the owner back to run or idle. Update also moves the ready controller along a
 * timed straight-line shift and plays a rest idle after standing for idleStateDelay seconds.
 * SetModel has to run after each model change, because every call reads the Animator that SetModel
 * stored.
 */
using System;
using UnityEngine;

/// <summary>
/// 角色的动作表现：驱动模型上的 Animator（动作号、移动速度、受击、位移攻击、抱NPC……）
/// </summary>
public class AnimStateCtrl
{
    /// <summary>打断当前动作（受击、攻击）回到移动/站立的动作号</summary>
    public const int ACTION_BREAK = 88;
    /// <summary>上坐骑的动作号</summary>
    public const int ACTION_MOUNT = 90;

    /// <summary>
    /// Parameter hashes are computed once, and the Animator setters take them in place of strings.
    /// </summary>
    private static readonly int ParamAction = Animator.StringToHash("Action");
    private static readonly int ParamSpeed = Animator.StringToHash("Speed");
    private static readonly int ParamHug = Animator.StringToHash("Hug");
    private static readonly int ParamMount = Animator.StringToHash("Mount");

    private readonly BaseController owner;
    private Animator animator;

    private int curAction;
    /// <summary>
    /// Hash of the last state started by Play. CurrentStateDone compares it with the live state to
    /// decide whether an attack or hit reaction has ended.
    /// </summary>
    private int curStateHash;
    private bool attacking;
    private bool underAttack;
    private bool hugNpc;
    private bool leftHandBack;

    // 位移攻击
    private bool shifting;
    private Vector3 shiftFrom;
    private Vector3 shiftTo;
    private float shiftStart;
    private float shiftTime;
    private Action shiftDone;

    // 站立一段时间后播放休闲动作
    private float idleStateTime = -1f;
    /// <summary>
    /// Seconds of standing before rest_idle plays. idleStateTime holds the deadline, with -1
    /// meaning no timer is armed.
    /// </summary>
    public float idleStateDelay = 10f;

    /// <summary>跳跃阶段切换时置位，表示可以更新跳跃位移</summary>
    public bool CanUpdateJumpMove;

    public AnimStateCtrl(BaseController bc)
    {
        owner = bc;
    }

    public Animator animatorCom
    {
        get { return animator; }
    }

    public int CurrentAction
    {
        get { return curAction; }
    }

    /// <summary>模型换了（加载完成、变身）后重新取 Animator</summary>
    public void SetModel(GameObject model)
    {
        // Takes the first Animator under the model, adding one to the root if there is none. Hug
        // and Mount are then reapplied, because a different Animator does not carry over the old
        // parameter values.
        animator = model != null ? model.GetComponentInChildren<Animator>() : null;
        if (animator == null && model != null)
        {
            animator = model.AddComponent<Animator>();
        }
        if (animator != null)
        {
            animator.SetBool(ParamHug, hugNpc);
            animator.SetBool(ParamMount, owner.readyState == eReadyState.Mount);
        }
    }

    private void Play(string state)
    {
        if (animator == null)
        {
            return;
        }
        curStateHash = Animator.StringToHash(state);
        // Always restarts at normalized time 0 on layer 0, so playing the same state again starts
        // it over.
        animator.Play(curStateHash, 0, 0f);
    }

    /// <summary>当前动画是否已经播完一遍</summary>
    private bool CurrentStateDone()
    {
        if (animator == null)
        {
            return true;
        }
        AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
        // The state counts as done when layer 0 has moved to another state or the played state has
        // reached normalizedTime 1, one full pass. With no Animator it always counts as done, so
        // the flags clear on the next Update.
        return info.shortNameHash != curStateHash || info.normalizedTime >= 1f;
    }

    public void SetAction(int actionId)
    {
        curAction = actionId;
        if (animator != null)
        {
            animator.SetInteger(ParamAction, actionId);
            animator.SetBool(ParamMount, owner.readyState == eReadyState.Mount);
        }
        // ACTION_BREAK cancels the attack and hit flags and chooses run or idle depending on
        // whether the locomotor is moving.
        if (actionId == ACTION_BREAK)
        {
            attacking = false;
            underAttack = false;
            if (owner.ObState == ObjectState.Attack)
            {
                owner.ObState = ObjectState.Idel;
            }
            if (owner.components != null && owner.components.locomotor != null && owner.components.locomotor.IsMoving)
            {
                PlayMoveAnim();
            }
            else
            {
                PlayIdelAnim();
            }
        }
    }

    /// <summary>播放技能动作（动作名 + 动作号）</summary>
    public void SetActionWidthName(string actionName, int actionId)
    {
        curAction = actionId;
        if (animator != null)
        {
            animator.SetInteger(ParamAction, actionId);
        }
        attacking = true;
        underAttack = false;
        RemoveIdleStateTimer();
        // An empty name falls back to attack_ plus the id, so id 3 plays attack_3. Starting an
        // attack also cancels a pending rest idle.
        Play(string.IsNullOrEmpty(actionName) ? "attack_" + actionId : actionName);
    }

    public void SetMoveSpeed(float speed)
    {
        if (animator != null)
        {
            animator.SetFloat(ParamSpeed, speed);
        }
    }

    public bool IsInAttacking()
    {
        // Needs the flag, the owner still in the Attack state and the clip unfinished. When any of
        // these fails the attack no longer blocks, for example for AI casting.
        return attacking && owner.ObState == ObjectState.Attack && !CurrentStateDone();
    }

    public bool IsInUnderAttack()
    {
        return underAttack && !CurrentStateDone();
    }

    /// <summary>
    /// 受击：hitAction 为受击动作类型（0 为普通受击）；ismove 时被击退到 movepos
    /// </summary>
    public void PlayHittedSkill(Vector3 srcpos, Vector3 movepos, int hitAction, bool ismove)
    {
        // Hit reactions never interrupt an attack animation or play on a dead character.
        if (owner.isDead() || IsInAttacking())
        {
            return;
        }
        underAttack = true;
        Play(hitAction > 0 ? "hit_" + hitAction : "hit");
        if (ismove)
        {
            BaseController bc = owner.GetReadyBc();
            if (bc != null && bc.CacheTrans != null)
            {
                // Turns to face the source on the horizontal plane, keeping its own height. The
                // tiny-distance check avoids LookAt toward its own position. The knockback then
                // moves to movepos over 0.2 seconds.
                Vector3 look = new Vector3(srcpos.x, bc.CacheTrans.position.y, srcpos.z);
                if ((look - bc.CacheTrans.position).sqrMagnitude > 0.0001f)
                {
                    bc.CacheTrans.LookAt(look);
                }
                StartShiftAttack(movepos, 0.2f, null);
            }
        }
    }

    public void PlayIdelAnim()
    {
        SetMoveSpeed(0);
        if (owner.readyState == eReadyState.Mount)
        {
            Play("ride_idle");
        }
        else if (hugNpc)
        {
            Play("hug_idle");
        }
        else
        {
            Play("idle");
        }
        // Arms the rest-idle timer: with the default 10 seconds, standing from t=50 plays
        // rest_idle at t=60 if the owner is still Idel.
        idleStateTime = Time.time + idleStateDelay;
    }

    public void PlayMoveAnim()
    {
        RemoveIdleStateTimer();
        // Without a locomotor the move animation runs at speed 1.
        float speed = owner.components != null && owner.components.locomotor != null ? owner.components.locomotor.Speed : 1f;
        SetMoveSpeed(speed);
        if (owner.readyState == eReadyState.Mount)
        {
            Play("ride_run");
        }
        else if (hugNpc)
        {
            Play("hug_run");
        }
        else
        {
            Play("run");
        }
    }

    public void PlayDie()
    {
        attacking = false;
        underAttack = false;
        RemoveIdleStateTimer();
        Play("die");
    }

    public void PlayBorn()
    {
        Play("born");
    }

    /// <summary>NPC 的休闲动作（站着时才播）</summary>
    public void NpcFunnyIdle()
    {
        if (owner.ObState == ObjectState.Idel && !underAttack && !attacking)
        {
            Play("funny_idle");
        }
    }

    public void RemoveIdleStateTimer()
    {
        idleStateTime = -1f;
    }

    public void PlayHugNpc(bool hug)
    {
        hugNpc = hug;
        if (animator != null)
        {
            animator.SetBool(ParamHug, hug);
        }
    }

    /// <summary>骑乘时左手装备挪到背上（toBack），下马时挪回来</summary>
    public void ChangeLeftHandEquip(bool toBack)
    {
        // Does nothing when already on the requested side or when the bind data is missing.
        // leftHandBack changes only once both bind points exist.
        if (leftHandBack == toBack || owner.characterGene == null || owner.characterGene.partBindTransform == null)
        {
            return;
        }
        PartBindTransform part = owner.characterGene.partBindTransform;
        GameObject from = part.GetPartObject(toBack ? "addon_lefthand" : "addon_lefthand_back");
        GameObject to = part.GetPartObject(toBack ? "addon_lefthand_back" : "addon_lefthand");
        if (from == null || to == null)
        {
            return;
        }
        leftHandBack = toBack;
        // Iterates backwards because reparenting removes each child from the source's list. Every
        // child is snapped to the new bind point.
        for (int i = from.transform.childCount - 1; i >= 0; i--)
        {
            Transform child = from.transform.GetChild(i);
            child.SetParent(to.transform);
            child.localPosition = Vector3.zero;
            child.localRotation = Quaternion.identity;
        }
    }

    /// <summary>冲向目标的位移技能能否直接移动（目标有效且不在原地）</summary>
    public bool CheckCanAnimatorMove(BaseController target)
    {
        if (animator == null || target == null || !target.IsValid() || owner.ObState == ObjectState.Jump || hugNpc)
        {
            return false;
        }
        BaseController me = owner.GetReadyBc();
        BaseController other = target.GetReadyBc();
        if (me.CacheTrans == null || other.CacheTrans == null)
        {
            return false;
        }
        // Requires more than 0.5 between the two ready controllers; the check also fails while
        // jumping or hugging an NPC.
        return Vector3.Distance(me.CacheTrans.position, other.CacheTrans.position) > 0.5f;
    }

    /// <summary>位移攻击：time 秒内移动到 pos，完成后回调</summary>
    public void StartShiftAttack(Vector3 pos, float time, Action done)
    {
        BaseController bc = owner.GetReadyBc();
        if (bc == null || bc.CacheTrans == null)
        {
            return;
        }
        shifting = true;
        shiftFrom = bc.CacheTrans.position;
        shiftTo = pos;
        shiftStart = Time.time;
        // The minimum of 0.01 seconds keeps the division by shiftTime in Update finite.
        shiftTime = Mathf.Max(0.01f, time);
        shiftDone = done;
    }

    /// <summary>切换地图：中断一切动作，回到站立</summary>
    public void OnChangeMapState()
    {
        shifting = false;
        shiftDone = null;
        attacking = false;
        underAttack = false;
        CanUpdateJumpMove = false;
        PlayIdelAnim();
    }

    public void Update()
    {
        if (shifting)
        {
            BaseController bc = owner.GetReadyBc();
            // t is the elapsed fraction. For a 0.2 second shift, 0.1 seconds in gives t 0.5 and a
            // point halfway, which RaycastPos then places on the terrain. Clamping keeps the last
            // frame exactly on shiftTo.
            float t = (Time.time - shiftStart) / shiftTime;
            if (bc == null || bc.CacheTrans == null)
            {
                shifting = false;
            }
            else
            {
                bc.CacheTrans.position = TerrainWorldManager.RaycastPos(Vector3.Lerp(shiftFrom, shiftTo, Mathf.Clamp01(t)));
                if (t >= 1f)
                {
                    shifting = false;
                    // The callback is cleared before it runs, so it can start another shift
                    // without that shift's callback being wiped afterwards.
                    Action done = shiftDone;
                    shiftDone = null;
                    if (done != null)
                    {
                        done();
                    }
                }
            }
        }

        // Once the attack clip is done, the owner moves from Attack to Run or Idel depending on
        // the locomotor. Nothing changes if something else has already moved the owner off Attack.
        if (attacking && CurrentStateDone())
        {
            attacking = false;
            if (owner.ObState == ObjectState.Attack)
            {
                owner.ObState = ObjectState.Idel;
                if (owner.components != null && owner.components.locomotor != null && owner.components.locomotor.IsMoving)
                {
                    owner.ObState = ObjectState.Run;
                    PlayMoveAnim();
                }
                else
                {
                    PlayIdelAnim();
                }
            }
        }
        if (underAttack && CurrentStateDone())
        {
            underAttack = false;
            // After a hit, the idle animation is restored only for a living character still in
            // Idel, so a run or attack started meanwhile keeps its animation.
            if (owner.ObState == ObjectState.Idel && !owner.isDead())
            {
                PlayIdelAnim();
            }
        }
        // Fires once per arming and then disarms. An attack, a move or death in between cancels
        // it, as does the owner leaving Idel.
        if (idleStateTime > 0 && Time.time >= idleStateTime && owner.ObState == ObjectState.Idel && !owner.isDead())
        {
            idleStateTime = -1f;
            Play("rest_idle");
        }
    }
}
