/*
 * Moves a character through a list of waypoints one flight leg at a time, and Update must be
 * called every frame. FlyToEnd puts the controller into the jump state and builds a FlyStateBase
 * for each point, using the jump config for the controller's class. Each leg interpolates from its
 * start to its landing point over a time set by horizontal speed, adding a parabolic rise. When
 * the last leg lands, it sets the controller idle, breaks the animation and calls the end
 * callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 一段飞行（跳跃动作表里的一个动作）：在动作时长内从起点飞到终点，中途按抛物线升高
/// </summary>
public class FlyStateBase
{
    public JumpActionConfig jumpAction;
    public BaseController controller;
    protected Vector3 from;
    protected Vector3 to;
    protected float startTime;
    protected float totalTime;
    /// <summary>最高点高出起终点连线的高度</summary>
    public float arcHeight = 3f;

    public FlyStateBase(JumpActionConfig action, BaseController bc)
    {
        jumpAction = action;
        controller = bc;
    }

    /// <summary>从当前位置飞向 target（米），速度取动作的水平速度</summary>
    public virtual void Start(Vector3 target)
    {
        Transform trans = controller.GetReadyBc().CacheTrans;
        from = trans.position;
        // The target is passed through TerrainWorldManager.JumpRayCast to get the landing point.
        to = TerrainWorldManager.JumpRayCast(target);
        startTime = Time.time;
        float speed = jumpAction != null && jumpAction.HorizontalSpeed > 0 ? jumpAction.HorizontalSpeed : 10f;
        // Duration is horizontal distance divided by speed, with a floor of 0.1 s: 25 m at the
        // default 10 m/s takes 2.5 s.
        totalTime = Mathf.Max(0.1f, Vector2.Distance(new Vector2(from.x, from.z), new Vector2(to.x, to.z)) / speed);
        if (jumpAction != null && jumpAction.VerticleDis > 0)
        {
            arcHeight = jumpAction.VerticleDis;
        }
        if (jumpAction != null && controller.AnimState != null)
        {
            controller.AnimState.SetAction(jumpAction.ActionID);
        }
        // Turns to face the landing point at the character's own height; this is skipped when the
        // two points nearly coincide, since there is then no direction.
        Vector3 look = new Vector3(to.x, from.y, to.z);
        if ((look - from).sqrMagnitude > 0.0001f)
        {
            trans.LookAt(look);
        }
    }

    /// <summary>每帧，返回 true 表示到了</summary>
    public virtual bool Update()
    {
        Transform trans = controller.GetReadyBc().CacheTrans;
        if (trans == null)
        {
            return true;
        }
        float t = Mathf.Clamp01((Time.time - startTime) / totalTime);
        Vector3 pos = Vector3.Lerp(from, to, t);
        // 4t(1-t) is 0 at both ends and 1 at t = 0.5, so the character is lifted exactly arcHeight
        // at mid-flight.
        pos.y += arcHeight * 4f * t * (1f - t);
        trans.position = pos;
        return t >= 1f;
    }
}

/// <summary>
/// 按路点依次飞过去（跨越点的飞行），全部飞完后回调
/// </summary>
public class FlyToEnd
{
    private readonly List<Vector3> points;
    private readonly Action onEnd;
    private readonly BaseController controller;
    private FlyStateBase state;
    private int index;

    public FlyToEnd(List<Vector3> endPoints, Action done, BaseController bc)
    {
        points = new List<Vector3>(endPoints);
        onEnd = done;
        controller = bc;
        controller.ObState = ObjectState.Jump;
        if (controller.components != null)
        {
            controller.components.locomotor.StopWithoutDone();
        }
        // The first leg starts at once; an empty point list leaves no leg, so the first Update
        // finishes.
        NextPoint();
    }

    private void NextPoint()
    {
        if (index >= points.Count)
        {
            state = null;
            return;
        }
        JumpActionConfig action = controller.Carr > 0 && SystemManager.database != null
            ? SystemManager.database.GetJumpConfig(controller.Carr, (int)JumpActionType.fly, 0, 0, null)
            : null;
        state = new FlyStateBase(action, controller);
        state.Start(points[index]);
        index++;
    }

    /// <summary>每帧，返回 true 表示全部飞完</summary>
    public bool Update()
    {
        // A removed controller ends the flight without setting the idle state or calling the
        // callback.
        if (controller == null || controller.IsRemoved)
        {
            return true;
        }
        if (state != null && !state.Update())
        {
            return false;
        }
        NextPoint();
        if (state != null)
        {
            return false;
        }
        controller.ObState = ObjectState.Idel;
        if (controller.AnimState != null)
        {
            controller.AnimState.SetAction(AnimStateCtrl.ACTION_BREAK);
        }
        if (onEnd != null)
        {
            onEnd();
        }
        return true;
    }
}
