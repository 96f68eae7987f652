/*
 * Loads and shows 3D models inside UI panels. SpawnNuiModel destroys the current model and starts
 * an asset bundle load on GameManager.assetBundleNew. A serial number lets only the latest request
 * place its model, which is then parented, posed, scaled and moved to the UI model layer.
 * ChangeCloth separately builds the player character once in modelParent and applies the newest
 * cloth id when it is ready.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 界面上展示的模型（NPC、坐骑、武器、主角）：加载到指定父节点下，按界面尺寸缩放、转向，可播放动作、换衣服
/// </summary>
public class GuiModelBag : MonoBehaviour
{
    /// <summary>界面模型所在的层</summary>
    public const int NGUI_MODEL_LAYER = 23;

    /// <summary>换衣服时主角模型放在这里</summary>
    public Transform modelParent;

    private GameObject model;
    private int modelId;
    private CharacterGene gene;
    private int pendingCloth;
    /// <summary>加载序号：后发起的加载作废先前的</summary>
    private int loadSerial;

    public GameObject Model
    {
        get { return model; }
    }

    /// <summary>
    /// 在 parent 下显示模型 id，缩放 scale、绕 Y 转 rotY，posY 为竖直偏移、rotX 为绕 X 的转角；加载完回调 done
    /// </summary>
    public void SpawnNuiModel(Transform parent, int id, float scale, float rotY, Action done = null, float posY = 0f, float rotX = 0f)
    {
        if (parent == null || GameManager.assetBundleNew == null)
        {
            return;
        }
        if (model != null)
        {
            Destroy(model);
            model = null;
        }
        modelId = id;
        loadSerial++;
        // The coroutine runs on the asset bundle manager, not on this component, so disabling this
        // object does not stop it.
        GameManager.assetBundleNew.StartCoroutine(Load(loadSerial, parent, id, scale, rotY, done, posY, rotX));
    }

    private IEnumerator Load(int serial, Transform parent, int id, float scale, float rotY, Action done, float posY, float rotX)
    {
        AssetBundles.ABLoadInfo abinfo = GameManager.assetBundleNew.CreateModelAB(id, false, true, false, true);
        if (abinfo == null)
        {
            yield break;
        }
        while (!abinfo.IsDone)
        {
            yield return null;
        }
        GameObject go = abinfo.objInst as GameObject;
        if (go == null)
        {
            yield break;
        }
        // If another spawn started meanwhile, or the parent was destroyed, the loaded object is
        // discarded. For example, spawns A then B before A finishes get serials 1 and 2, so A's
        // model is destroyed on arrival.
        if (serial != loadSerial || parent == null)
        {
            Destroy(go);
            yield break;
        }
        model = go;
        Transform t = go.transform;
        t.SetParent(parent);
        t.localPosition = new Vector3(0, posY, 0);
        t.localEulerAngles = new Vector3(rotX, rotY, 0);
        t.localScale = Vector3.one * scale;
        NGUITools.SetLayer(go, NGUI_MODEL_LAYER);
        go.SetActive(true);
        if (done != null)
        {
            done();
        }
    }

    /// <summary>展示模型播放动作</summary>
    public void SetAction(int actionId)
    {
        if (model == null)
        {
            return;
        }
        // The value goes to the integer parameter "Action" of the first Animator found under the
        // model.
        Animator animator = model.GetComponentInChildren<Animator>();
        if (animator != null)
        {
            animator.SetInteger("Action", actionId);
        }
    }

    /// <summary>主角模型换上衣服外观 clothId（没有主角模型时先在 modelParent 下生成）</summary>
    public void ChangeCloth(int clothId)
    {
        // Stored first so that, for calls made while the character is still loading, WaitGene
        // applies the latest id.
        pendingCloth = clothId;
        if (gene == null)
        {
            if (modelParent == null || GameManager.assetBundleNew == null)
            {
                return;
            }
            gene = new CharacterGene(ObjectType.MajorCharacter);
            // Sex is offset by one for CreateCharByJobAndSex.
            gene.CreateCharByJobAndSex(PlayerManager.characterInfo.carr, (int)PlayerManager.characterInfo.sex + 1, true, true);
            GameManager.assetBundleNew.StartCoroutine(WaitGene());
            return;
        }
        if (gene.isDone)
        {
            gene.ChangeBodyCloth(clothId, true);
        }
    }

    private IEnumerator WaitGene()
    {
        CharacterGene g = gene;
        while (g != null && !g.isDone)
        {
            yield return null;
        }
        // Stops if gene no longer refers to this one or if the parent is gone.
        if (g == null || g != gene || modelParent == null)
        {
            yield break;
        }
        Transform t = g.characterRoot.transform;
        t.SetParent(modelParent);
        t.localPosition = Vector3.zero;
        t.localEulerAngles = new Vector3(0, 180, 0);
        NGUITools.SetLayer(g.characterRoot, NGUI_MODEL_LAYER);
        g.characterRoot.SetActive(true);
        if (pendingCloth > 0)
        {
            g.ChangeBodyCloth(pendingCloth, true);
        }
    }
}
