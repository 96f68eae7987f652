using System;

/// <summary>
/// 标记不导出到 Lua 的成员
/// </summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
public class DoNotToLuaAttribute : Attribute
{
}
