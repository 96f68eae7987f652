/// <summary>
/// Lua 绑定管理（由 Lua 脚本使用，C# 侧只持有引用）
/// </summary>
public class LuaBindingManager
{
}
