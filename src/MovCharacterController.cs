/*
 * Drives a character's special movement: timed cross jumps sent by the server, scripted flights
 * along waypoints, carrying an NPC on the right-hand attach point, and swapping the visible model
 * for an alternate Taitan model and back. CrossCollisionToPos queues a cross record in _crossArr,
 * and cross_process advances the active flight and every active record, ending each one at the
 * raycast end point. UpdateJumpState picks actions through SetJumpAction and fills the shared
 * fields startTime, totaltime, startPos, MoveVector and verticleSpeed, which UpdateTransPos reads
 * to move the transform. A model swap loads the alternate model in a coroutine, parents it under
 * this object, then switches CoreModel and keeps the previous readyState in cacheReadyState so it
 * can be restored later.
 */
using System;
using System.Collections;
using Cross;
using System.Collections.Generic;
using UnityEngine;

public class MovCharacterController : BaseController
{

    /// <summary>
    /// Part-object name for the hugged NPC. AddGoToPartObj and RmvGoInPartObj both use it, so
    /// attaching and detaching must pass the same value.
    /// </summary>
    const string goname = "hugnpc";
    public FlyToEnd flyToEnd;
    /// <summary>
    /// Waypoint list handed to FlyToEnd. Both fly methods clear and refill it before starting a new
    /// FlyToEnd.
    /// </summary>
    public List<Vector3> endPoints = new List<Vector3>();
    public Vector3 testFlyEndPoints1 = new Vector3(42f, 0, 101f);
    /// <summary>
    /// Interpolation state. UpdateJumpState and InitialJumpParam write it, and UpdateTransPos reads
    /// it on each call.
    /// </summary>
    float startTime;
    float midtime;
    float totaltime;
    float verticleSpeed;
    Vector2 MoveVector = Vector2.zero;
    Vector2 endpos = Vector2.zero;
    Vector2 startPos = Vector2.zero;
    /// <summary>
    /// Phase of the current jump. For UpDown crosses, cross_process ends the record only when this
    /// reaches jumpOver.
    /// </summary>
    JumpingState currentJumpState;


    /// <summary>
    /// Chooses the branch of UpdateJumpState. With the default Normal, cross_process never calls
    /// UpdateJumpState or UpdateTransPos, so the character is only placed at the end point once the
    /// server time runs out.
    /// </summary>
    JumpType currentJumpType = JumpType.Normal;
    /// <summary>
    /// Current jump action config. Null means no action has been chosen yet; otherwise
    /// SetJumpAction uses its NextJumpActionid to look up the next action in the chain.
    /// </summary>
    private JumpActionConfig currenJumpAction = null;
    /// <summary>
    /// Time.time before which UpdateJumpState does nothing. SetJumpAction sets it to now plus
    /// CanMoveTime, so each action plays at least that long before the state machine moves on.
    /// </summary>
    private float CheckNextJumpTime = 0f;
    /// <summary>
    /// Queue of cross records. Each entry is a group whose "cross" key holds the config built in
    /// CrossCollisionToPos.
    /// </summary>
    private Cross.Variant _crossArr = new Cross.Variant();
    /// <summary>
    /// Builds a cross record from the server message and the client collision config for cross_id,
    /// queues it and sets the Jump state. If there is no config, it returns with nothing changed.
    /// Without midx/midy the mid point stays (0,0), and the Middle branch of UpdateJumpState treats
    /// that as no mid point.
    /// </summary>
    public void CrossCollisionToPos(cross data)
    {
        Cross.Variant config = (Cross.Variant)new Cross.Variant();
        Cross.Variant crossColliSionConf = LoadConfigManager.clientGeneralConfig.GetCrossCollisionConf((int)data.cross_id);

        if (crossColliSionConf == null)
        {
            return;
        }

        config["cross_conf"] = crossColliSionConf;
        int upheight = 0;
        Vector2 midPoint = Vector2.zero;
        if (crossColliSionConf.ContainsKey("up"))
        {
            upheight = (int)crossColliSionConf["up"];
        }
        if (crossColliSionConf.ContainsKey("midx") && crossColliSionConf.ContainsKey("midy"))
        {
            midPoint = new Vector2((float)crossColliSionConf["midx"], (float)crossColliSionConf["midy"]);
        }
        config["up_height"] = upheight;


        // Stops regular path movement so it does not compete with the jump positioning.
        components.locomotor.Stop();
        // Stored as a string of the current server time. cross_process reads it back through
        // _int64 and compares the elapsed time with total_tm.
        config["start_tm"] = NetSocket.Connection.cur_server_tm.ToString();
        config["total_tm"] = (data.tm);
        config["start_pos"] = new Point(CacheTrans.position.x, CacheTrans.position.z);
        config["mid_pos"] = new Point(midPoint.x, midPoint.y);
        Point end = new Point((float)data.to_x, (float)data.to_y);
        config["end_pos"] = end;
        // Turns to face the end point horizontally only, by keeping the current height in the
        // target.
        CacheTrans.LookAt(new Vector3(end.x, CacheTrans.position.y, (float)end.y));
        // cross_process skips any record whose crossing flag is false.
        config["crossing"] = true;
        this._crossArr.pushBack(APP.createGroup(new object[] {
            "cross",
            config
        }));

        // The mount is hidden for the jump. StopJump and cross_process show it again when
        // readyState is HideMount.
        if (readyState == eReadyState.Mount)
        {
            HideMount();
        }
        ObState = ObjectState.Jump;

    }

    /// <summary>
    /// Cancels every queued cross at once, clears the jump phase and action, shows the mount again
    /// if it was hidden, sets animation action 88 and returns to Idel. ChangeMapState calls this
    /// when the character is in Jump.
    /// </summary>
    public void StopJump()
    {
        this._crossArr._arr.Clear();
        this.currentJumpState = JumpingState.None;
        this.currenJumpAction = null;
        if (readyState == eReadyState.HideMount)
        {
            ShowMount();
        }
        AnimState.SetAction(88);
        ObState = ObjectState.Idel;

    }
    /// <summary>
    /// Starts a flight to a single point. When FlyToEnd finishes, the callback tells the AI manager
    /// the cross has ended and shows the mount again if it was hidden.
    /// </summary>
    public void FlyToPoint(Vector3 pos)
    {
        endPoints.Clear();
        endPoints.Add(pos);
        if (readyState == eReadyState.Mount)
        {
            HideMount();
        }
        flyToEnd = new FlyToEnd(endPoints, () =>
        {
            if (components.aiMgr != null)
            {
                components.aiMgr.SetCrossEnd();
            }
            if (readyState == eReadyState.HideMount)
            {
                ShowMount();
            }
        }, this);
    }
    /// <summary>
    /// Same as FlyToPoint but with several waypoints. The completion callback here only notifies
    /// the AI manager, so a mount hidden at the start stays hidden.
    /// </summary>
    public void FlyToPopints(List<Vector3> points)
    {
        endPoints.Clear();
        endPoints.AddRange(points);
        if (readyState == eReadyState.Mount)
        {
            HideMount();
        }
        flyToEnd = new FlyToEnd(endPoints, () =>
        {
            if (components.aiMgr != null)
            {
                components.aiMgr.SetCrossEnd();
            }
        }, this);
    }

    /// <summary>
    /// The flight is advanced first, and FlyToEnd.Update returning true drops it. Then each active
    /// record ends when the elapsed server time exceeds total_tm (non-UpDown types) or when the
    /// state machine reaches jumpOver (UpDown). Example: start_tm 1000, total_tm 800, current time
    /// 1900 gives 900 &gt; 800, so the character is placed at the end.
    /// </summary>
    public void cross_process()
    {
        if (flyToEnd != null)
        {
            if (flyToEnd.Update())
            {
                flyToEnd = null;
            }
        }

        if (_crossArr == null || _crossArr.Count == 0)
        {
            return;
        }
        for (int i = 0; i < _crossArr.Count; i++)
        {
            Variant data = null;
            data = _crossArr[i];
            if (!data["cross"]["crossing"])
            {
                continue;
            }
            long time = NetSocket.Connection.cur_server_tm - data["cross"]["start_tm"]._int64;

            if ((time > data["cross"]["total_tm"]._int64 && currentJumpType != JumpType.UpDown) || (currentJumpType == JumpType.UpDown && currentJumpState == JumpingState.jumpOver))
            {
                // Places the character at the JumpRayCast result for the end x/z. This can be a
                // large jump for Normal types, which do not move along the way.
                CacheTrans.position = TerrainWorldManager.JumpRayCast(new Vector3((float)data["cross"]["end_pos"]._point.x, 0, (float)data["cross"]["end_pos"]._point.y));
                data["cross"]["crossing"] = false;

                this.currentJumpState = JumpingState.None;
                this.currenJumpAction = null;
                ObState = ObjectState.Idel;
                if (readyState == eReadyState.HideMount)
                {
                    ShowMount();
                }

                // Removing shifts the next record down into index i. Decrementing i keeps that
                // record from being skipped.
                _crossArr._arr.RemoveAt(i);
                i--;

            }
            else
            {
                // A total_tm of zero or less returns from the whole method, so later records wait
                // until the next call.
                if (data["cross"]["total_tm"]._int64 <= 0)
                {
                    return;
                }
                ObState = ObjectState.Jump;

                // Normal crosses rely only on the time check above. Only Middle and UpDown crosses
                // get per-call state updates and interpolated movement.
                if (currentJumpType != JumpType.Normal)
                {
                    UpdateJumpState(data);

                    this.UpdateTransPos();
                }
            }
        }

    }

    /// <summary>
    /// Sets the interpolation fields directly, bypassing UpdateJumpState. UpdateTransPos then moves
    /// the character with these values.
    /// </summary>
    public void InitialJumpParam(JumpingState state, float _starttime, float _totalTime, float _midtime, Vector2 _startPos, Vector2 _endPos, Vector2 _movevec, float _verticlespeed)
    {
        currentJumpState = state;
        startTime = _starttime;
        totaltime = _totalTime;
        midtime = _midtime;
        startPos = _startPos;
        endpos = _endPos;
        MoveVector = _movevec;
        verticleSpeed = _verticlespeed;
    }

    /// <summary>
    /// Jump state machine, gated by CheckNextJumpTime. The Normal branch sets up once per cross,
    /// because it returns as soon as an action exists. Example for Normal: total_tm 1500 gives
    /// totaltime 1.5 s; with the character at y 5 and the terrain at the end at y 2, the height is
    /// 3 and verticleSpeed is -2 per second.
    /// </summary>
    void UpdateJumpState(Variant cross)
    {
        if (CheckNextJumpTime > Time.time)
        {
            return;
        }
        if (currentJumpType == JumpType.Normal)
        {
            if (currenJumpAction != null)
            {
                return;
            }
            CacheTrans.LookAt(new Vector3(cross["cross"]["end_pos"]._point.x, CacheTrans.position.y, (float)cross["cross"]["end_pos"]._point.y));
            if (currenJumpAction == null)
            {
                //普通跳跃
                SetJumpAction(JumpActionType.normal);
            }

            currentJumpState = JumpingState.JumpNormal;
            startTime = Time.time;
            // total_tm is in milliseconds and is divided down to seconds here.
            totaltime = cross["cross"]["total_tm"]._int64 / 1000f;
            midtime = totaltime * 0.5f + Time.time;
            startPos = new Vector2((float)cross["cross"]["start_pos"]._point.x, (float)cross["cross"]["start_pos"]._point.y);
            endpos = new Vector2((float)cross["cross"]["end_pos"]._point.x, (float)cross["cross"]["end_pos"]._point.y);
            MoveVector = endpos - startPos;
            CacheTrans.LookAt(new Vector3(endpos.x, CacheTrans.position.y, endpos.y));

            //下落速度 = 高度/时间
            Vector3 endpointpos = TerrainWorldManager.JumpRayCast(new Vector3(endpos.x, 10f, endpos.y));
            float verticalHeight = CacheTrans.position.y - endpointpos.y;

            verticleSpeed = -verticalHeight / totaltime;
        }
        else if (currentJumpType == JumpType.Middle)
        {
            // The first eligible call rises from start to mid at up_height / totaltime. A later
            // call chains to jumpfrommiddle and descends from mid to end at the negated speed.
            // Example: up_height 3 and an action time of 0.5 s give +6, then -6.
            if (currenJumpAction == null)
            {
                //向上跳跃
                SetJumpAction(JumpActionType.jumptomiddle);
                if (currenJumpAction == null)
                {
                    return;
                }
                // A (0,0) mid point returns here after the action has already been set, so the
                // next eligible call goes to the else branch.
                if (cross["cross"]["mid_pos"]._point.x == 0 && cross["cross"]["mid_pos"]._point.y == 0)
                {
                    return;
                }
                currentJumpState = JumpingState.JumpToMiddle;
                AnimState.CanUpdateJumpMove = true;
                startTime = Time.time;
                totaltime = currenJumpAction.JumpActionTotalTime;
                startPos = new Vector2((float)cross["cross"]["start_pos"]._point.x, (float)cross["cross"]["start_pos"]._point.y);
                endpos = new Vector2((float)cross["cross"]["mid_pos"]._point.x, (float)cross["cross"]["mid_pos"]._point.y);
                MoveVector = endpos - startPos;
                CacheTrans.LookAt(new Vector3(endpos.x, CacheTrans.position.y, endpos.y));
                verticleSpeed = (float)cross["cross"]["up_height"]._int / totaltime;

            }
            else
            {
                SetJumpAction(JumpActionType.jumpfrommiddle);
                if (currenJumpAction == null)
                {
                    return;
                }
                // SetJumpAction above runs on every eligible call, but the motion is set up only
                // on the switch out of JumpToMiddle.
                if (currentJumpState == JumpingState.JumpToMiddle)
                {
                    currentJumpState = JumpingState.JumpFromMiddle;
                    AnimState.CanUpdateJumpMove = true;
                    startTime = Time.time;
                    totaltime = currenJumpAction.JumpActionTotalTime;
                    startPos = new Vector2((float)cross["cross"]["mid_pos"]._point.x, (float)cross["cross"]["mid_pos"]._point.y);
                    endpos = new Vector2((float)cross["cross"]["end_pos"]._point.x, (float)cross["cross"]["end_pos"]._point.y);
                    MoveVector = endpos - startPos;
                    CacheTrans.LookAt(new Vector3(endpos.x, CacheTrans.position.y, endpos.y));
                    verticleSpeed = (float)cross["cross"]["up_height"]._int / totaltime;
                    verticleSpeed = -verticleSpeed;
                }
            }
        }
        else if (currentJumpType == JumpType.UpDown)
        {
            // First UpDown call: plays Up with no horizontal or vertical speed, holding x/z in
            // place.
            if (currenJumpAction == null)
            {
                SetJumpAction(JumpActionType.Up);
                if (currenJumpAction == null)
                {
                    return;
                }
                currentJumpState = JumpingState.JumpUp;
                AnimState.CanUpdateJumpMove = true;
                startTime = Time.time;
                totaltime = currenJumpAction.JumpActionTotalTime;


                startPos = new Vector2(CacheTrans.position.x, CacheTrans.position.z);
                MoveVector = Vector2.zero;
                verticleSpeed = 0f;


            }
            else if (currentJumpState == JumpingState.JumpUp)
            {
                // up_height is divided by 1000 here. Example: 4000 means Up repeats until y
                // reaches 4.
                if (CacheTrans.position.y < (float)cross["cross"]["up_height"]._int / 1000f)
                {
                    SetJumpAction(JumpActionType.Up);
                    currentJumpState = JumpingState.JumpUp;
                    AnimState.CanUpdateJumpMove = true;
                    startTime = Time.time;
                    totaltime = currenJumpAction.JumpActionTotalTime;


                    startPos = new Vector2(CacheTrans.position.x, CacheTrans.position.z);
                    MoveVector = Vector2.zero;
                    verticleSpeed = 0f;
                }
                else
                {
                    // Flies toward the end but stops one unit short when the distance is over 1. A
                    // distance of 6 gives a MoveVector of length 5; a distance of 0.8 keeps 0.8.
                    SetJumpAction(JumpActionType.fly);
                    currentJumpState = JumpingState.JumpMove;
                    AnimState.CanUpdateJumpMove = true;
                    startTime = Time.time;
                    totaltime = currenJumpAction.JumpActionTotalTime;

                    startPos = new Vector2(CacheTrans.position.x, CacheTrans.position.z);

                    endpos = new Vector2((float)cross["cross"]["end_pos"]._point.x, (float)cross["cross"]["end_pos"]._point.y);

                    float distance = Vector2.Distance(startPos, endpos);
                    MoveVector = (endpos - startPos).normalized * (distance - 1 > 0f ? distance - 1 : distance);

                    verticleSpeed = 0f;
                }
            }
            else if (currentJumpState == JumpingState.JumpMove)
            {
                // Descends while moving one unit along the current facing. The landing height
                // comes from terrain at the end point plus that unit, and the action's VerticleDis
                // is subtracted from the drop before it is divided by totaltime.
                SetJumpAction(JumpActionType.down);
                currentJumpState = JumpingState.JumpDown;
                AnimState.CanUpdateJumpMove = true;
                startTime = Time.time;
                totaltime = currenJumpAction.JumpActionTotalTime;
                startPos = new Vector2(CacheTrans.position.x, CacheTrans.position.z);

                MoveVector = new Vector2(CacheTrans.forward.x, CacheTrans.forward.z) * 1f;

                endpos = new Vector2((float)cross["cross"]["end_pos"]._point.x, (float)cross["cross"]["end_pos"]._point.y) + MoveVector;

                //下落速度 = 高度/时间
                Vector3 endpointpos = TerrainWorldManager.JumpRayCast(new Vector3(endpos.x, 10f, endpos.y));

                float verticalHeight = CacheTrans.position.y - endpointpos.y;

                verticleSpeed = -(verticalHeight - currenJumpAction.VerticleDis) / totaltime;


            }
            else if (currentJumpState == JumpingState.JumpDown)
            {
                // Landing check at the character's own x/z. Being within 0.1 of the terrain ends
                // the jump with jumpOver.
                Vector3 endpointpos = TerrainWorldManager.JumpRayCast(new Vector3(CacheTrans.position.x, 10f, CacheTrans.position.z));
                if (CacheTrans.position.y - endpointpos.y < 0.1f)
                {
                    currentJumpState = JumpingState.jumpOver;
                    AnimState.CanUpdateJumpMove = true;
                }
            }
        }
    }

    /// <summary>
    /// x/z = startPos + MoveVector * elapsed/totaltime. Example: startPos (0,0), MoveVector (4,2),
    /// 1 s of 2 s elapsed gives (2,1). Past 100% nothing moves, except that JumpDown becomes
    /// jumpOver.
    /// </summary>
    void UpdateTransPos()
    {
        float curjumpTime = Time.time - startTime;
        float percent = curjumpTime / totaltime;

        //x,z位置
        Vector2 endpoint = startPos + MoveVector * (percent);

        if (percent > 1f)
        {
            if (currentJumpState == JumpingState.JumpDown)
            {
                currentJumpState = JumpingState.jumpOver;
                AnimState.CanUpdateJumpMove = true;
            }
            return;
        }
        // y changes by verticleSpeed * deltaTime but is clamped so it never goes below the terrain
        // height at the new x/z.
        Vector3 endpointpos = TerrainWorldManager.JumpRayCast(new Vector3(endpoint.x, 10f, endpoint.y));

        //y位置

        float y = (CacheTrans.position.y + (verticleSpeed * Time.deltaTime) < endpointpos.y) ? endpointpos.y : CacheTrans.position.y + (verticleSpeed * Time.deltaTime);

        CacheTrans.position = new Vector3(endpoint.x, y, endpoint.y);
    }



    /// <summary>
    /// Looks up the jump config for Carr and the action type. The first lookup uses next id 0;
    /// later ones use the previous action's NextJumpActionid. Carr 0 leaves the action unchanged,
    /// while a failed lookup sets it to null, which callers check. On success it sets the move
    /// gate, plays the animation, and shakes the camera or plays the effect when the config asks
    /// for it.
    /// </summary>
    public void SetJumpAction(JumpActionType ActionType)
    {
        if (Carr == 0)
        {
            Debug.LogError("carr is 0");
            return;
        }
        if (currenJumpAction == null)
        {
            currenJumpAction = SystemManager.database.GetJumpConfig(Carr, (int)ActionType, 0, 0, null);
        }
        else
        {
            currenJumpAction = SystemManager.database.GetJumpConfig(Carr, (int)ActionType, currenJumpAction.NextJumpActionid, 0, null);
        }
        if (currenJumpAction == null)
        {
            Debug.LogError(Carr + " is null");
            return;
        }
        CheckNextJumpTime = Time.time + currenJumpAction.CanMoveTime;
        AnimState.SetAction(currenJumpAction.ActionID);
        if (currenJumpAction.shaketype != 0)
        {
            SkillManager.ShakeCamera(currenJumpAction.shaketype);
        }
        if (!string.IsNullOrEmpty(currenJumpAction.effectname) && !string.IsNullOrEmpty(currenJumpAction.effectbindparent))
        {
            SkillManager.PlayEffectWithName(currenJumpAction.effectname, currenJumpAction.effectbindparent, this, 0);
        }
    }

    /// <summary>
    /// Pose of a real NPC saved when it is hugged, so releasing it puts it back under NpcManager
    /// where it stood.
    /// </summary>
    Vector3 npcinitialPos;
    Vector3 npcinitialAngle;

    ///Hug这个npc，进入或退出NPC状态，隐藏坐骑，播放抱NPC动作
    NPCController fakenpc;

    /// <summary>
    /// Both controllers must be initialized or nothing happens. Entering attaches the NPC to the
    /// right-hand part under goname, hides the right-hand equipment, plays the hug animation on
    /// both and sets HugNpc. Leaving detaches a real NPC to its saved pose, or removes the fakenpc
    /// field from the scene for a fake one. It then restores the equipment and sets Normal, which
    /// does not show a mount hidden on entry.
    /// </summary>
    public void HugNpc(NPCController npcbc, bool isEnterState)
    {

        DebugTrace.Log("hugnpc-npc:" + npcbc);
        if (npcbc == null || npcbc.IsCompInitialed_get == false)
        {
            return;
        }

        if (IsCompInitialed_get == false)
        {
            return;
        }

        if (isEnterState)
        {
            npcbc.MainObject.SetActive(false);
            if (readyState == eReadyState.Mount)
            {
                HideMount();
            }
            components.equipModelMgr.HideOrShowEquip("addon_righthand", false);
            npcinitialPos = npcbc.CacheTrans.position;
            npcinitialAngle = npcbc.CacheTrans.eulerAngles;
            if (characterGene != null)
            {
                characterGene.AddGoToPartObj(npcbc.CacheTrans, "addon_righthand", goname);
            }
            npcbc.MainObject.SetActive(true);
            npcbc.AnimState.PlayHugNpc(true);
            AnimState.PlayHugNpc(true);
            readyState = eReadyState.HugNpc;
            if (ObState == ObjectState.Idel)
            {
                AnimState.PlayIdelAnim();
            }
            else if (ObState == ObjectState.Run)
            {
                AnimState.PlayMoveAnim();
            }


        }
        else
        {
            if (npcbc.IsFakeNpc == false)
            {
                npcbc.MainObject.SetActive(false);
                if (characterGene != null)
                {
                    characterGene.RmvGoInPartObj("addon_righthand", goname, false, NpcManager.Instance.transform, npcinitialPos, npcinitialAngle);
                }
                npcbc.MainObject.SetActive(true);
                npcbc.AnimState.PlayHugNpc(false);
            }
            else
            {
                fakenpc.RemoveFromScene();
            }

            components.equipModelMgr.HideOrShowEquip("addon_righthand", true);
            AnimState.PlayHugNpc(false);
            readyState = eReadyState.Normal;
            if (ObState == ObjectState.Idel)
            {
                AnimState.PlayIdelAnim();
            }
            else if (ObState == ObjectState.Run)
            {
                AnimState.PlayMoveAnim();
            }
        }
    }

    ///孵化一个假的npc
    public void SpawnFakeNpc()
    {
        // An existing fake NPC is hugged again rather than spawned anew.
        if (fakenpc != null)
        {
            HugNpc(fakenpc, true);
            return;
        }
        NPCInfo info = new NPCInfo();
        info.nid = 99999;
        // The int overload of Random.Range excludes its maximum, so the offset is (2,0,2) or
        // (3,0,3).
        info.pos = CacheTrans.position + UnityEngine.Random.Range(2, 4) * new Vector3(1, 0, 1);
        // Converts the facing into 45-degree steps, truncated. Example: yaw 90 gives 270 / 45 = 6,
        // and NPCController rotates by 6 * 45 = 270.
        info.nr = (uint)((360 - CacheTrans.eulerAngles.y) / 45);
        NpcManager.Instance.Spawn(info, (npc) =>
        {
            fakenpc = npc;
            HugNpc(npc, true);
        },true);
    }

    ///释放假的npc
    public void DisposFakeNpc()
    {
        // Releases the fake NPC through HugNpc, which returns at once if fakenpc is null, then
        // forgets it.
        HugNpc(fakenpc, false);
        fakenpc = null;
    }

    /// <summary>
    /// Builder for the alternate model. Non-null and done means a loaded model that can be reused.
    /// </summary>
    protected CharacterGene charGenNew;

    /// <summary>
    /// Model id loaded into charGenNew. StartChangeModelToTaitan compares it to avoid loading the
    /// same model again.
    /// </summary>
    protected int curTaitanModelID;

    public void ChangeMapState()
    {
        if (ObState == ObjectState.Jump)
        {
            StopJump();
        }
        AnimState.OnChangeMapState();
    }
    /// <summary>
    /// Switches back to characterGene's root and restores the readyState saved by
    /// ChangeModelToTaitan, then resets the saved value to Normal. Animation, the head display
    /// owner and the skill cache are refreshed for the new model.
    /// </summary>
    public void ChangeModelToNormal()
    {
        CoreModel.SetActive(false);
        CoreModel = this.characterGene.characterRoot;
        CoreModel.SetActive(true);
        InitialCoreModel();
        readyState = cacheReadyState;
        cacheReadyState = eReadyState.Normal;
        if (ObState == ObjectState.Idel)
        {
            AnimState.PlayIdelAnim();
        }
        else if (ObState == ObjectState.Run)
        {
            AnimState.PlayMoveAnim();
        }
        GUIManager.headsDisplay.UpdateHeadinfoOwner(this);
		if(components!=null && components.skillmgr!=null)
            components.skillmgr.ClearSkillCacheInfo();
    }

    /// <summary>
    /// Saves readyState before overwriting it with Taitan. This needs charGenNew to be loaded,
    /// since its root becomes CoreModel.
    /// </summary>
    public void ChangeModelToTaitan()
    {
        this.HideMount();
        this.cacheReadyState = this.readyState;
        CoreModel.SetActive(false);
        CoreModel = this.charGenNew.characterRoot;
        CoreModel.SetActive(true);
        InitialCoreModel();
        readyState = eReadyState.Taitan;
        if (ObState == ObjectState.Idel)
        {
            AnimState.PlayIdelAnim();
        }
        else if (ObState == ObjectState.Run)
        {
            AnimState.PlayMoveAnim();
        }
        GUIManager.headsDisplay.UpdateHeadinfoOwner(this);
		if(components!=null && components.skillmgr!=null)
            components.skillmgr.ClearSkillCacheInfo();
    }

    /// <summary>
    /// Refuses while hugging, jumping, for id 0, or while a load is still running. The same id
    /// swaps immediately without calling doneAction. Example: with model 5 loaded, a request for 5
    /// swaps at once; a request for 7 switches to normal, destroys 5, then loads 7.
    /// </summary>
    public void StartChangeModelToTaitan(int taitanmodelid, Action doneAction)
    {
        if (readyState == eReadyState.HugNpc || ObState == ObjectState.Jump)
        {
            return;
        }
        if (taitanmodelid == 0)
        {
            Debug.LogError("no such taitan model" + taitanmodelid);
            return;
        }

        if (charGenNew != null)
        {
            if (!charGenNew.isDone)
            {
                Debug.LogError("Is CHanging Model");
                return;
            }

            if (curTaitanModelID == taitanmodelid)
            {
                ChangeModelToTaitan();
                return;
            }
            // Runs before DestroyTaitanModel so that CoreModel no longer points at the root about
            // to be despawned.
            this.ChangeModelToNormal(

            );
            DestroyTaitanModel();


        }
        curTaitanModelID = taitanmodelid;

        StartCoroutine(ChangeModelCorotine(taitanmodelid, doneAction));
    }

    /// <summary>
    /// Works only on a fully loaded model. The shadow is taitanShadow if set, otherwise the first
    /// child whose name contains "shadow". Each object is despawned to its cache, or added to the
    /// pool when despawning fails. The model root is pooled under curTaitanModelID before the
    /// builder is destroyed and cleared.
    /// </summary>
    public void DestroyTaitanModel()
    {
        if (charGenNew != null && charGenNew.isDone)
        {
            if (this.taitanShadow != null)
            {
                if (!GameManager.objectCacheMgr.DeSpawnGameobject(CacheType.ResName_Particle, taitanShadow.gameObject, false))
                {
                    GameManager.objectCacheMgr.CacheExsistGOToCachePool(5, 0, "shadow", taitanShadow.gameObject, true, true);
                }
            }
            else
            {
                for (int i = 0, icnt = charGenNew.characterRoot.transform.childCount; i < icnt; i++)
                {
                    Transform trans = charGenNew.characterRoot.transform.GetChild(i);
                    if (trans.name.Contains("shadow"))
                    {
                        if (!GameManager.objectCacheMgr.DeSpawnGameobject(CacheType.ResName_Particle, trans.gameObject, false))
                        {
                            GameManager.objectCacheMgr.CacheExsistGOToCachePool(20, 0, "shadow", trans.gameObject, true, true);
                        }
                        break;
                    }
                }


            }
            if (!GameManager.objectCacheMgr.DeSpawnGameobject(CacheType.ResName_Model, charGenNew.characterRoot, false))
            {
                GameManager.objectCacheMgr.CacheExsistGOToCachePool(2, curTaitanModelID, string.Empty, charGenNew.characterRoot, false, false);
            }
            this.charGenNew.DestroyCha(false);
            this.charGenNew = null;
        }

    }

    /// <summary>
    /// A builder is created only when none exists, and the coroutine waits one frame at a time
    /// until it is done. It then parents and swaps the model, and doneAction runs last.
    /// </summary>
    IEnumerator ChangeModelCorotine(int _modelid, Action doneAction)
    {
        if (this.charGenNew == null)
        {
            this.charGenNew = new CharacterGene(ObType);
            this.charGenNew.CreateCharByModelID(_modelid, false, ObType == ObjectType.MajorCharacter);
            while (!charGenNew.isDone)
            {
                yield return null;
            }
        }

        ChangeControllerCoreModel();

        ChangeModelToTaitan();

        if (doneAction != null)
        {
            doneAction();
        }
    }

    /// <summary>
    /// Parents the new root under this object at zero local position and rotation, and puts the
    /// tree on the Player or RemotePlayer layer by object type. The created shadow is kept in
    /// taitanShadow so DestroyTaitanModel can pool it.
    /// </summary>
    public void ChangeControllerCoreModel()
    {
        Transform trans = charGenNew.characterRoot.transform;

        trans.parent = this.gameObject.transform;
        trans.localPosition = Vector3.zero;
        trans.localEulerAngles = Vector3.zero;

        if (this.ObType == ObjectType.MajorCharacter)
        {
            NGUITools.SetChildLayer(MainObject.transform, LayerMask.NameToLayer("Player"));
        }
        else if (this.ObType == ObjectType.RemoteCharacter)
        {
            NGUITools.SetChildLayer(MainObject.transform, LayerMask.NameToLayer("RemotePlayer"));
        }
        SkillManager.CreateShadow(charGenNew.characterRoot, 2f, (go) =>
        {
            taitanShadow = go.transform;
        });
    }
}
