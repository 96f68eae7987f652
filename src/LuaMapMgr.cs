using UnityEngine;

/// <summary>
/// 地图的 Lua 逻辑挂点：按需加到 GameManager 对象上，由 Lua 脚本驱动
/// </summary>
public class LuaMapMgr : MonoBehaviour
{
}
