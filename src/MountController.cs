/*
 * Spawns a mount for an owning controller. The owner's name and speed are copied into the mount's
 * own attributes, and the model is loaded in a coroutine and attached under this object. Mounts of
 * the main character or of a remote player get the shader PlayerManager provides for that case on
 * their skinned meshes. RemoveFromScene destroys the whole object.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 坐骑：骑乘时由它在场景里移动，骑手挂在它的骑乘点上
/// </summary>
public class MountController : BaseController
{
    public int modelId;
    /// <summary>
    /// Set only by SpawnMount; until then Master is null.
    /// </summary>
    private BaseController master;

    void Awake()
    {
        ObType = ObjectType.Mount;
        InitMainObject();
    }

    public BaseController Master
    {
        get { return master; }
    }

    public void SpawnMount(BaseController owner, int modelid)
    {
        master = owner;
        modelId = modelid;
        BaseAttrInfo attr = components.attr.mBaseAttrib;
        // If the owner or its attributes are null, the mount keeps its default name and speed.
        if (owner != null && owner.BaseAttr != null)
        {
            attr.name = owner.Name;
            attr._speed = owner.BaseAttr._speed;
        }
        // The coroutine runs on this component, so Unity stops it when this object is destroyed.
        StartCoroutine(_Spawn());
    }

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
        // Discards the loaded model if RemoveFromScene ran while it was loading.
        if (IsRemoved)
        {
            Destroy(model);
            yield break;
        }
        CoreModel = model;
        CoreModel.transform.SetParent(transform);
        CoreModel.transform.localPosition = Vector3.zero;
        CoreModel.transform.localEulerAngles = Vector3.zero;
        CoreModel.SetActive(true);
        if (master != null && master.ObType == ObjectType.MajorCharacter && PlayerManager.Instance != null && PlayerManager.Instance.mainRoleMountShader != null)
        {
            foreach (SkinnedMeshRenderer r in CoreModel.GetComponentsInChildren<SkinnedMeshRenderer>(true))
            {
                // Reading Renderer.material gives each renderer its own material instance, so the
                // shared material asset is not changed.
                r.material.shader = PlayerManager.Instance.mainRoleMountShader;
            }
        }
        else if (master != null && master.ObType == ObjectType.RemoteCharacter && PlayerManager.Instance != null && PlayerManager.Instance.remotePlayerMountShader != null)
        {
            foreach (SkinnedMeshRenderer r in CoreModel.GetComponentsInChildren<SkinnedMeshRenderer>(true))
            {
                r.material.shader = PlayerManager.Instance.remotePlayerMountShader;
            }
        }
        IsInitial = true;
        isModelSpawnedOver = true;
        ModelReadyInit(false);
    }

    public override void RemoveFromScene()
    {
        // Destroy only takes effect at the end of the frame; IsRemoved marks the removal at once
        // for code that checks it.
        IsRemoved = true;
        Destroy(gameObject);
    }
}
