/*
 * Puts a GameObject on the layer given by a SceneLayer value and ignores null objects.
 */
using UnityEngine;

/// <summary>
/// 场景对象的环境设置
/// </summary>
public static class CheckEnvironment
{
    /// <summary>把对象放到场景层 layer</summary>
    public static void SetLayer(GameObject go, SceneLayer layer)
    {
        if (go != null)
        {
            go.layer = (int)layer;
        }
    }
}
