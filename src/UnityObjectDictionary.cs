using System.Collections.Generic;

/// <summary>
/// 界面上按名字存放的引擎对象（界面脚本、Lua 绑定按名字取用）
/// </summary>
[System.Serializable]
public class UnityObjectDictionary : Dictionary<string, UnityEngine.Object>
{
}
