/*
 * Shows a grave object where a dead boss stood and counts down to its respawn above it. Spawn
 * stores the boss data, sets the object ID by OR-ing 0x40000000 into the boss mid, and starts a
 * coroutine. The coroutine loads the grave model, parents it, registers a head display and shows
 * the first countdown. UpdateBossGraveData is called from outside and after UpdateBossInfo. It
 * rewrites the head title only when the shown second changes, and removes the grave once the
 * respawn time is reached. isRemoved stops a late model load from being attached and stops a
 * second removal.
 */
using System.Collections;
using Cross;
using UnityEngine;

/// <summary>
/// 野外 BOSS 的墓碑：BOSS 死后在它的位置上显示，头顶写着复活倒计时，复活后移除
/// </summary>
public class BossGraveController : BaseController
{
    /// <summary>{respawntm（复活时刻，秒）, mid, x, y, name, pos}</summary>
    public Variant bossData;
    public bool isRemoved;

    private int lastShownSecond = -1;

    void Awake()
    {
        ObType = ObjectType.Boss;
        InitMainObject();
    }

    public void Spawn(Variant data)
    {
        bossData = data;
        IID = 0x40000000u | data["mid"]._uint;
        components.attr.mBaseAttrib.name = data["name"]._str;
        StartCoroutine(_Spawn());
    }

    private IEnumerator _Spawn()
    {
        // With no manager or a model ID of 0 or less, no bundle is loaded and an empty "grave"
        // object is used instead.
        int modelId = BossGraveManager.Instance != null ? BossGraveManager.Instance.gravemodelID : 0;
        GameObject model = null;
        if (modelId > 0)
        {
            AssetBundles.ABLoadInfo abinfo = GameManager.assetBundleNew.CreateModelAB(modelId, false);
            if (abinfo != null)
            {
                while (!abinfo.IsDone)
                {
                    yield return null;
                }
                model = abinfo.objInst as GameObject;
            }
        }
        if (model == null)
        {
            model = new GameObject("grave");
        }
        // If the grave was removed while the model was loading, the loaded object is destroyed and
        // nothing is attached or registered.
        if (isRemoved)
        {
            Destroy(model);
            yield break;
        }
        CoreModel = model;
        CoreModel.transform.SetParent(transform);
        CoreModel.transform.localPosition = Vector3.zero;
        CoreModel.transform.localEulerAngles = Vector3.zero;
        CoreModel.SetActive(true);
        IsInitial = true;
        isModelSpawnedOver = true;
        ModelReadyInit(false);
        if (GUIManager.headsDisplay != null)
        {
            mHeadInfoIndex = GUIManager.headsDisplay.AddHeadInfo(CoreModel, (int)ObType, Name, null, false);
            GUIManager.headsDisplay.UpdateHeadDisplay(this, true, mHeadInfoIndex);
        }
        UpdateBossGraveData();
    }

    /// <summary>BOSS 信息变了（复活时间）</summary>
    public void UpdateBossInfo(Variant data)
    {
        bossData = data;
        // Resetting to -1 makes the next update rewrite the title even when the remaining second
        // has not changed.
        lastShownSecond = -1;
        UpdateBossGraveData();
    }

    /// <summary>剩余复活时间（秒）</summary>
    public int LeftSeconds
    {
        get
        {
            if (bossData == null)
            {
                return 0;
            }
            // cur_server_tm is divided by 1000 to get seconds for comparison with respawntm. For
            // example, respawntm 1000 and now 925 leave 75 seconds; anything past the respawn time
            // gives 0.
            long now = NetSocket.Connection.cur_server_tm / 1000;
            return (int)System.Math.Max(0, (long)bossData["respawntm"]._uint - now);
        }
    }

    /// <summary>每帧：刷新倒计时，到时移除</summary>
    public void UpdateBossGraveData()
    {
        if (isRemoved || bossData == null)
        {
            return;
        }
        int left = LeftSeconds;
        if (left <= 0)
        {
            RemoveGraveFromScene();
            return;
        }
        // The title is minutes:seconds with two digits each, so 75 seconds shows "01:15". 125
        // minutes or more shows three minute digits.
        if (left != lastShownSecond && IsCompInitialed_get && GUIManager.headsDisplay != null)
        {
            lastShownSecond = left;
            GUIManager.headsDisplay.UpdateTitles(this, true, string.Format("{0:D2}:{1:D2}", left / 60, left % 60));
        }
    }

    public void RemoveGraveFromScene()
    {
        if (isRemoved)
        {
            return;
        }
        // The flag is set before RemoveFromScene, so any re-entry during removal returns at once.
        isRemoved = true;
        RemoveFromScene();
    }
}
