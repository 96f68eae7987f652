/*
 * Indexes every transform under a model root by name, so callers can find bind points by name and
 * show, hide or destroy the objects attached to them. StartBindTransform must run first, because
 * it fills the name map that every other method reads. Only transforms indexed at that time count
 * as bind points, so anything attached later is treated as a removable part.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 模型上的绑点（骨骼、挂点）：按名字找，挂在上面的部件（武器、翅膀、特效）可显示、隐藏、销毁
/// </summary>
public class PartBindTransform
{
    private Transform root;
    private readonly Dictionary<string, Transform> binds = new Dictionary<string, Transform>();

    /// <summary>记下 root 下所有节点（同名取最浅的一个）</summary>
    public void StartBindTransform(Transform rootTrans)
    {
        root = rootTrans;
        binds.Clear();
        if (root == null)
        {
            return;
        }
        // Passing true also collects inactive children, so hidden bones are indexed too. The root
        // itself comes back in the array as well.
        Transform[] all = root.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < all.Length; i++)
        {
            // When names repeat, the first transform in hierarchy order is kept and later ones are
            // ignored, so a lookup by that name always returns the first one.
            if (!binds.ContainsKey(all[i].name))
            {
                binds.Add(all[i].name, all[i]);
            }
        }
    }

    public Transform GetBindParent(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        Transform t;
        // The extra null test also rejects an indexed transform that has since been destroyed,
        // because Unity's overloaded equality treats it as null.
        if (binds.TryGetValue(name, out t) && t != null)
        {
            return t;
        }
        return null;
    }

    public GameObject GetPartObject(string partName)
    {
        Transform t = GetBindParent(partName);
        return t != null ? t.gameObject : null;
    }

    /// <summary>销毁挂在绑点上的部件（绑点本身保留）</summary>
    public void DestroyPartObject(string bindpoint, string bundlename)
    {
        Transform t = GetBindParent(bindpoint);
        if (t == null)
        {
            return;
        }
        for (int i = t.childCount - 1; i >= 0; i--)
        {
            Transform child = t.GetChild(i);
            // Children that are themselves indexed bind points are skipped, so nested bones
            // survive and only attached parts are destroyed. ContainsValue scans the whole map
            // once for each child.
            if (binds.ContainsValue(child))
            {
                continue;
            }
            Object.Destroy(child.gameObject);
        }
        if (!string.IsNullOrEmpty(bundlename))
        {
            // The bundle is unloaded only when a name is given, so passing an empty name removes
            // the objects and leaves the bundle loaded.
            AssetBundles.AssetBundleManagerNew.UnloadAssetBundle(bundlename, false);
        }
    }

    /// <summary>绑点（连同上面的部件）显示/隐藏</summary>
    public void Show(string partName, bool flag)
    {
        GameObject go = GetPartObject(partName);
        // The activeSelf test skips SetActive when the object is already in the wanted state.
        if (go != null && go.activeSelf != flag)
        {
            go.SetActive(flag);
        }
    }

    /// <summary>绑点上挂的部件（不含骨骼）显示/隐藏</summary>
    public void ShowChild(string partName, bool flag)
    {
        Transform t = GetBindParent(partName);
        if (t == null)
        {
            return;
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            // Unlike Show, this leaves the bind point and any nested bones active and toggles only
            // the attached parts.
            if (!binds.ContainsValue(child))
            {
                child.gameObject.SetActive(flag);
            }
        }
    }

    /// <summary>整个模型显示/隐藏</summary>
    public void ShowAll(bool flag)
    {
        if (root != null && root.gameObject.activeSelf != flag)
        {
            root.gameObject.SetActive(flag);
        }
    }
}
