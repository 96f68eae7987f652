/*
 * Holds a list of atlases set in the inspector. StartPreloadUI loads each one that is still
 * missing from its asset bundle, one after another in a coroutine, and stores the UIAtlas back in
 * its entry. Instance is set in Awake and cleared when this object is destroyed.
 */
using System;
using System.Collections;
using UnityEngine;
using AssetBundles;

/// <summary>
/// 预下载的界面图集：进入创建角色时先加载，界面用名字取（GUIManager.GetPreloadedAtlas）
/// </summary>
public class PreLoadUIManager : MonoBehaviour
{
    [Serializable]
    public class PreloadAtlas
    {
        /// <summary>图集名（小写）</summary>
        public string Name;
        public UIAtlas atlas;
    }

    public static PreLoadUIManager Instance;

    public PreloadAtlas[] predownloadatlas = new PreloadAtlas[0];

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        // The check keeps a newer instance registered in its own Awake from being cleared.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void StartPreloadUI()
    {
        StartCoroutine(Preload());
    }

    private IEnumerator Preload()
    {
        for (int i = 0; i < predownloadatlas.Length; i++)
        {
            PreloadAtlas entry = predownloadatlas[i];
            // Skips null entries, entries without a name and atlases already loaded, so a second
            // call only loads what is still missing.
            if (entry == null || entry.atlas != null || string.IsNullOrEmpty(entry.Name))
            {
                continue;
            }
            ABLoadInfo ab = GameManager.assetBundleNew.CreatUIAB(entry.Name, true, true);
            // Waits frame by frame until this bundle is done, so bundles load in sequence.
            while (!ab.IsDone)
            {
                yield return null;
            }
            GameObject go = ab.objInst as GameObject;
            // When the bundle gives no GameObject the atlas stays null, and a later call tries
            // that entry again.
            entry.atlas = go != null ? go.GetComponent<UIAtlas>() : null;
        }
    }
}
