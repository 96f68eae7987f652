/*
 * Keeps one character model per class and sex, keyed carr * 10 + sex, so returning to a
 * combination seen before reuses its model. SpawnCharModel hides every other model, records the
 * requested key and creates the model if it is new. A coroutine then waits for loading, places the
 * model under the parent turned 180 degrees and scaled, and sets both hand attachments. shownKey
 * lets a newer request stop an older one that is still loading from being placed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 选角界面上站着的角色模型：按职业、性别生成（带武器外观），切换角色时只显示选中的，进游戏前卸掉其余的
/// </summary>
public class CharBuilderModelBag : MonoBehaviour
{
    private readonly Dictionary<int, CharacterGene> genes = new Dictionary<int, CharacterGene>();
    private int shownKey = -1;

    private static int Key(int carr, int sex)
    {
        // For example, carr 2 and sex 1 give 21. Keys stay distinct only while sex is below 10.
        return carr * 10 + sex;
    }

    /// <summary>
    /// 在 parent 下显示 carr/sex 的角色（scale 缩放），右手、左手挂 rightModel/leftModel（为0不挂）；
    /// rightIsBody/leftIsBody 表示该外观来自养成（已是完整模型），否则是装备外观
    /// </summary>
    public void SpawnCharModel(Transform parent, int carr, int sex, int rightModel, int leftModel, float scale, bool rightIsBody, bool leftIsBody)
    {
        int key = Key(carr, sex);
        foreach (KeyValuePair<int, CharacterGene> kv in genes)
        {
            if (kv.Key != key && kv.Value.characterRoot != null)
            {
                kv.Value.characterRoot.SetActive(false);
            }
        }
        shownKey = key;
        CharacterGene gene;
        if (!genes.TryGetValue(key, out gene))
        {
            gene = new CharacterGene(ObjectType.MajorCharacter);
            genes[key] = gene;
            // The gene is given sex + 1, while the key uses sex as passed in.
            gene.CreateCharByJobAndSex(carr, sex + 1, false, true);
        }
        StartCoroutine(Show(gene, key, parent, rightModel, leftModel, scale, rightIsBody, leftIsBody));
    }

    private IEnumerator Show(CharacterGene gene, int key, Transform parent, int rightModel, int leftModel, float scale, bool rightIsBody, bool leftIsBody)
    {
        while (!gene.isDone)
        {
            yield return null;
        }
        // If another combination was requested in the meantime, this model stays hidden and is not
        // placed.
        if (shownKey != key || gene.characterRoot == null)
        {
            yield break;
        }
        Transform root = gene.characterRoot.transform;
        root.SetParent(parent);
        root.localPosition = Vector3.zero;
        root.localEulerAngles = new Vector3(0, 180, 0);
        root.localScale = Vector3.one * scale;
        gene.characterRoot.SetActive(true);
        SetHand(gene, "addon_righthand", rightModel, rightIsBody);
        SetHand(gene, "addon_lefthand", leftModel, leftIsBody);
    }

    private static void SetHand(CharacterGene gene, string bind, int model, bool isBody)
    {
        // A model ID of 0 or less removes whatever is on that bind point.
        if (model <= 0)
        {
            gene.DestroyPartObject(bind);
            return;
        }
        // The last argument is true for an equipment look and false for a look that is already a
        // full model.
        gene.ChangePart(model, false, null, !isBody);
    }

    /// <summary>卸掉选角界面的模型：all 为 true 时全部卸掉，否则保留 carr/sex 的那个</summary>
    public void UnloadModelAssetExcepSelected(bool all, int carr, int sex)
    {
        // -1 matches no key, so with all set every model is destroyed.
        int keep = all ? -1 : Key(carr, sex);
        List<int> keys = new List<int>(genes.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            if (keys[i] == keep)
            {
                continue;
            }
            genes[keys[i]].DestroyCha(true);
            genes.Remove(keys[i]);
        }
        // If the shown model was destroyed, shownKey is cleared so a pending Show coroutine stops
        // when it checks the key.
        if (shownKey != keep)
        {
            shownKey = -1;
        }
    }
}
