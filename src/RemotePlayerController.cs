/*
 * Represents another player's character in the scene. Spawn copies the server data into the
 * attributes, places the object on the terrain and starts _Spawn. _Spawn builds the model
 * asynchronously, then parents it, sets its layer, and adds equipment, head info, shadow and
 * states before queueing waiting state and equipment with PlayerManager. Update runs cross_process
 * only after the components are initialised.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 其他玩家：按进入视野的数据生成模型，跟随服务器的移动
/// </summary>
public class RemotePlayerController : MovCharacterController
{
    void Awake()
    {
        ObType = ObjectType.RemoteCharacter;
        InitMainObject();
    }

    public void Spawn(RemotePlayerInfo info, RemotePlayerEnter enter)
    {
        IID = info.iid;
        info.FillAttr(components.attr.mBaseAttrib, enter);
        components.attr.RemotePlayerInfo = info;
        // The position is set through a terrain raycast before any model exists.
        CacheTrans.position = TerrainWorldManager.RaycastPos(info.pos);
        StartCoroutine(_Spawn(info, enter));
    }

    private IEnumerator _Spawn(RemotePlayerInfo info, RemotePlayerEnter enter)
    {
        characterGene = new CharacterGene(ObjectType.RemoteCharacter);
        characterGene.CreateCharByJobAndSex((int)info.carr, (int)info.sex + 1, false, false);
        while (!characterGene.isDone)
        {
            // If this object is removed while the model loads, the coroutine stops without
            // attaching anything.
            if (IsRemoved)
            {
                yield break;
            }
            yield return null;
        }
        // If removal happens just as loading finishes, the finished model is destroyed because it
        // will never be parented.
        if (IsRemoved)
        {
            characterGene.DestroyCha();
            yield break;
        }
        CoreModel = characterGene.characterRoot;
        CoreModel.transform.SetParent(transform);
        CoreModel.transform.localPosition = Vector3.zero;
        CoreModel.transform.localEulerAngles = Vector3.zero;
        CoreModel.SetActive(true);
        // Applies the RemotePlayer layer to this object's whole hierarchy, including the new
        // model.
        NGUITools.SetChildLayer(transform, LayerMask.NameToLayer("RemotePlayer"));

        // These flags and ModelReadyInit come before the equipment, head info and state calls
        // below.
        IsInitial = true;
        isModelSpawnedOver = true;
        ModelReadyInit(true);

        if (enter != null && enter.eqp != null)
        {
            for (int i = 0; i < enter.eqp.Count; i++)
            {
                // A non-zero ava is used instead of tpid, and the second argument says which of
                // the two was passed.
                AddShowEquip(enter.eqp[i].ava != 0 ? enter.eqp[i].ava : enter.eqp[i].tpid, enter.eqp[i].ava != 0, (int)enter.eqp[i].pos);
            }
        }
        // Head info and the vip and nobility names are set only when headsDisplay exists; the
        // nobility name shows only when nobshow is set and noblv is above 0.
        if (GUIManager.headsDisplay != null)
        {
            mHeadInfoIndex = GUIManager.headsDisplay.AddHeadInfo(CoreModel, (int)ObType, info.name, null, false);
            GUIManager.headsDisplay.UpdateHeadDisplay(this, true, mHeadInfoIndex);
            PlayerManager.Instance.SetVipName(this, info.vip, info.vip == 0);
            PlayerManager.Instance.SetnNobName(this, (int)info.noblv, (int)info.camp, info.nobshow && info.noblv > 0, false);
        }
        // shadow is assigned inside the callback, so it stays unset until CreateShadow calls it
        // back.
        SkillManager.CreateShadow(CoreModel, 1f, (go) =>
        {
            shadow = go.transform;
        });
        if (enter != null && enter.states != null)
        {
            AddStates(enter.states);
        }
        PlayerManager.Instance.AddWaitingState(this);
        PlayerManager.Instance.AddWaitingEquip(this);
        UpdateAllianceType();
    }

    public void StartChangeModelToTaitan(int taitanmodelid)
    {
        StartChangeModelToTaitan(taitanmodelid, null);
    }

    /// <summary>敌我变了：头顶名字颜色（敌方红色）</summary>
    public void UpdateAllianceType()
    {
        if (GUIManager.headsDisplay == null || !IsCompInitialed_get)
        {
            return;
        }
        // Enemy players get a red name and everyone else white, and nothing happens until the
        // components are initialised.
        string color = allianceType == AllianceType.EnemyPlayer ? "[ff0000]" : "[ffffff]";
        GUIManager.headsDisplay.HeadInfoShowModeChange(this, false, color + Name + "[-]");
    }

    protected override void Update()
    {
        base.Update();
        if (IsCompInitialed_get)
        {
            // Movement processing is skipped until the components are initialised.
            cross_process();
        }
    }
}
