/*
 * Drives the player's own character: it builds the model from role data, registers it with the
 * player manager, head display, shadow and camera, and reports movement to the server in
 * centimetres. Awake first fills the base attributes from PlayerManager.characterInfo. Spawn then
 * replaces them with the given RoleInfo and waits in a coroutine until the character generator
 * finishes. Locomotor start and stop events send c2s_move and c2s_stop, and Update periodically
 * asks NpcManager to spawn nearby NPCs.
 */
using System;
using System.Collections;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 主角：按角色数据生成模型，移动时通知服务器
/// </summary>
public class PlayController : MovCharacterController
{
    private static PlayController _instance;

    /// <summary>被禁锢（不能移动）</summary>
    public static bool isJinGu = false;

    public static PlayController Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        // Each new instance overwrites the static reference, so the last one to wake wins.
        // OnDestroy clears the reference only while it still points here.
        _instance = this;
        ObType = ObjectType.MajorCharacter;
        components.attr.mBaseAttrib = PlayerManager.characterInfo;
        InitMainObject();
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    public void Spawn(RoleInfo info)
    {
        StartCoroutine(_Spawn(info));
    }

    /// <summary>
    /// 按角色数据（职业、性别）加载主角模型并初始化
    /// </summary>
    public IEnumerator _Spawn(RoleInfo info)
    {
        IID = info.iid;
        ObType = ObjectType.MajorCharacter;
        components.attr.mBaseAttrib = info;
        InitMainObject();
        name = "MajorCharacter_" + info.cid;

        if (characterGene != null)
        {
            // Any previous model is destroyed before generating a new one, so spawning again does
            // not leave two models under this object.
            characterGene.DestroyCha();
        }
        characterGene = new CharacterGene(ObjectType.MajorCharacter);
        // The sex value is shifted by one before the call, so sex 0 is passed as 1.
        characterGene.CreateCharByJobAndSex(info.carr, (int)info.sex + 1, false, true);
        // Polls once per frame with no timeout. If the generator never sets isDone, the rest of
        // the spawn never runs.
        while (!characterGene.isDone)
        {
            yield return null;
        }

        CoreModel = characterGene.characterRoot;
        CoreModel.transform.SetParent(transform);
        CoreModel.transform.localPosition = Vector3.zero;
        CoreModel.transform.localEulerAngles = Vector3.zero;
        CoreModel.SetActive(true);
        gameObject.layer = LayerMask.NameToLayer("Player");
        NGUITools.SetChildLayer(transform, LayerMask.NameToLayer("Player"));

        // These flags are set only after the model is parented, reset and layered, so code that
        // checks them sees a finished model.
        IsInitial = true;
        isModelSpawnedOver = true;
        ModelReadyInit(true);
        UpdateEduShow();

        if (PlayerManager.Instance != null)
        {
            // Registers under IID, replacing any earlier entry with the same id.
            PlayerManager.Instance.Recipients[IID] = this;
            PlayerManager.Instance.PlayerController = this;
            PlayerManager.Instance.isSpawned = true;
        }
        if (GUIManager.headsDisplay != null)
        {
            mHeadInfoIndex = GUIManager.headsDisplay.AddHeadInfo(CoreModel, (int)ObType, info.name, null, false);
            GUIManager.headsDisplay.UpdateHeadDisplay(this, true, mHeadInfoIndex);
        }
        SkillManager.CreateShadow(CoreModel, 1f, (go) =>
        {
            shadow = go.transform;
        });
        if (FreeLookCam.Instance != null)
        {
            FreeLookCam.Instance.ChangeTarget(CacheTrans);
        }
    }

    public void StartChangeModelToTaitan(int taitanmodelid)
    {
        StartChangeModelToTaitan(taitanmodelid, null);
    }

    #region 移动

    public override void OnStartMove()
    {
        base.OnStartMove();
        // A move message is sent only if the locomotor really is moving, using its destination.
        if (components.locomotor.IsMoving)
        {
            Vector3 dest = components.locomotor.Destination;
            SendMove(dest);
        }
    }

    public override void OnStopMove()
    {
        base.OnStopMove();
        BaseController bc = GetReadyBc();
        // While disconnected the stop is simply dropped, not queued. World x and z become message
        // x and y.
        if (bc.CacheTrans != null && NetworkManager.ClientHandle.IsConnected)
        {
            c2s_stop msg = new c2s_stop();
            msg.x = ToCm(bc.CacheTrans.position.x);
            msg.y = ToCm(bc.CacheTrans.position.z);
            NetworkManager.ClientHandle.Send(msg);
        }
    }

    private static uint ToCm(float v)
    {
        // Converts metres to unsigned centimetres. Zero and negative values become 0; for example,
        // 12.34 gives 1234 and -3 gives 0.
        return v <= 0 ? 0u : (uint)Mathf.RoundToInt(v * 100f);
    }

    private void SendMove(Vector3 pos)
    {
        if (!NetworkManager.ClientHandle.IsConnected)
        {
            return;
        }
        c2s_move msg = new c2s_move();
        msg.x = ToCm(pos.x);
        msg.y = ToCm(pos.z);
        // The server clock in milliseconds is cast to uint and sent as the move's start time.
        msg.start_tm = (uint)NetSocket.Connection.cur_server_ms_tm;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>
    /// 通知服务器主角移动到 pos。stopCurrent：先停下当前的移动；immediately：不走路，
    /// 直接位移过去（冲刺类技能）；faceTo：朝向目标点
    /// </summary>
    public void SendMoveMsg(Vector3 pos, bool stopCurrent, bool immediately, bool faceTo)
    {
        // While the character is held in place, neither a message nor local movement happens.
        if (isJinGu)
        {
            return;
        }
        BaseController bc = GetReadyBc();
        if (stopCurrent)
        {
            components.locomotor.StopWithoutDone();
        }
        if (faceTo && bc.CacheTrans != null)
        {
            Vector3 look = new Vector3(pos.x, bc.CacheTrans.position.y, pos.z);
            // LookAt is skipped when the target is within 1 cm horizontally (squared 0.0001),
            // avoiding a turn toward a zero-length direction.
            if ((look - bc.CacheTrans.position).sqrMagnitude > 0.0001f)
            {
                bc.CacheTrans.LookAt(look);
            }
        }
        // The server is told before the local movement starts, in both branches.
        SendMove(pos);
        if (immediately)
        {
            // An instant move is a 0.2 second shift attack to pos instead of walking.
            AnimState.StartShiftAttack(pos, 0.2f, null);
        }
        else
        {
            components.locomotor.moveToPoint(pos);
        }
    }

    #endregion

    /// <summary>请求复活：tp 复活方式（1 原地），cnt 消耗道具数</summary>
    public void SendRespawnMessage(uint tp, int cnt)
    {
        c2s_respawn msg = new c2s_respawn();
        msg.tp = tp;
        // Negative counts are clamped to 0 before the unsigned cast.
        msg.cnt = cnt < 0 ? 0u : (uint)cnt;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>每隔多久检查一次身边要生成的NPC（秒）</summary>
    public float npcCheckTick = 0.5f;
    private float nextNpcCheck;

    protected override void Update()
    {
        base.Update();
        // Nothing below runs until the components are initialised.
        if (!IsCompInitialed_get)
        {
            return;
        }
        cross_process();
        // 走近了才生成的NPC
        if (Time.time >= nextNpcCheck && NpcManager.Instance != null)
        {
            // With the default tick of 0.5, NPC checks run at most twice a second. Because
            // nextNpcCheck starts at 0, the first check runs on the first initialised frame.
            nextNpcCheck = Time.time + npcCheckTick;
            NpcManager.Instance.CheckSapwnNpc();
        }
    }
}
