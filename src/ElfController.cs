/*
 * Drives a companion that follows its master. SpawnElf copies the master's identity and speed and
 * starts an async model load. Each Update then keeps the companion near the master by teleporting
 * or walking.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 跟随主人的宠物（精灵、宝宝）
/// </summary>
public class ElfController : BaseController
{
    public enum ElfType
    {
        Elf,
        BaoBao,
    }

    public ElfType elfType;
    public int modelId;
    private BaseController master;

    /// <summary>离主人多远开始跟随、跟到多近停下（米）</summary>
    public float followDistance = 3f;
    public float stopDistance = 1.5f;
    /// <summary>离主人太远时直接闪现过去（米）</summary>
    public float teleportDistance = 15f;

    void Awake()
    {
        InitMainObject();
    }

    public void SpawnElf(ObjectType type, BaseController owner, int modelid, ElfType etype)
    {
        ObType = type;
        elfType = etype;
        modelId = modelid;
        SetMaster(owner);
        IID = owner != null ? owner.IID : 0;
        if (owner != null && owner.CacheTrans != null)
        {
            // Starts stopDistance behind the master: a master at (10,0,10) facing +z with 1.5
            // gives (10,0,8.5).
            CacheTrans.position = owner.GetReadyBc().CacheTrans.position - owner.GetReadyBc().CacheTrans.forward * stopDistance;
        }
        BaseAttrInfo attr = components.attr.mBaseAttrib;
        attr.name = owner != null ? owner.Name : string.Empty;
        if (owner != null && owner.BaseAttr != null)
        {
            attr._speed = owner.BaseAttr._speed;
        }
        StartCoroutine(_Spawn());
    }

    /// <summary>
    /// Waits for the asset bundle and falls back to an empty object named after the model id, so
    /// the companion still gets a model. If it was removed while loading, the model is destroyed
    /// and setup stops.
    /// </summary>
    private IEnumerator _Spawn()
    {
        GameObject model = null;
        AssetBundles.ABLoadInfo abinfo = GameManager.assetBundleNew.CreateModelAB(modelId, false);
        if (abinfo != null)
        {
            while (!abinfo.IsDone)
            {
                yield return null;
            }
            model = abinfo.objInst as GameObject;
        }
        if (model == null)
        {
            model = new GameObject("model_" + modelId);
        }
        if (IsRemoved)
        {
            Destroy(model);
            yield break;
        }
        // The model is parented with a zeroed local transform before the ready flags are set and
        // ModelReadyInit runs.
        CoreModel = model;
        CoreModel.transform.SetParent(transform);
        CoreModel.transform.localPosition = Vector3.zero;
        CoreModel.transform.localEulerAngles = Vector3.zero;
        CoreModel.SetActive(true);
        IsInitial = true;
        isModelSpawnedOver = true;
        ModelReadyInit(false);
    }

    public void SetMaster(BaseController owner)
    {
        master = owner;
    }

    public BaseController Master
    {
        get { return master; }
    }

    public void ShowHide(bool show)
    {
        if (MainObject != null)
        {
            MainObject.SetActive(show);
        }
        if (show && master != null && master.CacheTrans != null)
        {
            // Showing again snaps the companion onto the master's position.
            SetEntityPosition(master.GetReadyBc().CacheTrans.position);
        }
    }

    public override void RemoveFromScene()
    {
        // 宠物与主人同 iid，不从 Recipients 里移除主人
        IsRemoved = true;
        if (components != null)
        {
            components.locomotor.StopWithoutDone();
        }
        Destroy(gameObject);
    }

    protected override void Update()
    {
        base.Update();
        if (!IsCompInitialed_get || master == null || master.IsRemoved || master.CacheTrans == null)
        {
            return;
        }
        Vector3 target = master.GetReadyBc().CacheTrans.position;
        float dis = Vector3.Distance(CacheTrans.position, target);
        // Three zones: beyond teleportDistance it jumps stopDistance behind the master; between
        // followDistance and teleportDistance it walks, but only when not already moving; within
        // followDistance it stays.
        if (dis > teleportDistance)
        {
            components.locomotor.StopWithoutDone();
            SetEntityPosition(target - master.GetReadyBc().CacheTrans.forward * stopDistance);
        }
        else if (dis > followDistance && !components.locomotor.IsMoving)
        {
            Vector3 dir = (CacheTrans.position - target).normalized;
            // The goal is on the companion's side of the master: at 6 m away with stopDistance 1.5
            // it walks 4.5 m. A walk already running is not retargeted.
            components.locomotor.moveToPoint(target + dir * stopDistance);
        }
    }
}
