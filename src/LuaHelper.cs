/*
 * Static helpers that let UI and Lua code load textures and atlases by name through coroutines on
 * the LuaPanelManager singleton, unload them, and drop Lua-cached message listeners. When the
 * manager does not exist, each load calls its callback with null, so callers still receive a
 * result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 给界面（和 Lua）用的资源快捷方法：按名字加载贴图、图集，卸载；清掉 Lua 缓存的消息监听
/// </summary>
public static class LuaHelper
{
    /// <summary>Lua 注册的消息监听（消息类型 → 回调）</summary>
    private static readonly Dictionary<uint, List<Delegate>> cachedListenMessage = new Dictionary<uint, List<Delegate>>();

    public static void LoadTexture(string name, Action<Texture2D> completed)
    {
        // Without a manager no coroutine can run, so a non-null callback receives null
        // synchronously.
        if (LuaPanelManager.Instance == null)
        {
            if (completed != null)
            {
                completed(null);
            }
            return;
        }
        LuaPanelManager.Instance.StartCoroutine(LuaPanelManager.Instance.LoadTexture2D(name, completed));
    }

    public static void LoadUIAtlas(string name, Action<UIAtlas> completed)
    {
        if (LuaPanelManager.Instance == null)
        {
            if (completed != null)
            {
                completed(null);
            }
            return;
        }
        LuaPanelManager.Instance.StartCoroutine(LuaPanelManager.Instance.LoadAtlas<UIAtlas>(name, completed));
    }

    /// <summary>卸载按名字加载的贴图/图集（force 为 false 时动态界面还在用的保留）</summary>
    public static void UnloadObject(string name, bool force = true)
    {
        if (LuaPanelManager.Instance == null || string.IsNullOrEmpty(name))
        {
            return;
        }
        // Only names that GetAtlas knows about are unloaded. Unknown names are ignored.
        LuaPanelManager.AtlasDownloadInfo info = LuaPanelManager.Instance.GetAtlas(name);
        if (info != null)
        {
            info.Unload(force);
        }
    }

    /// <summary>
    /// Only empties this dictionary. No other registration is touched.
    /// </summary>
    public static void RemoveAllCachedListenMessage()
    {
        cachedListenMessage.Clear();
    }
}
