/// <summary>
/// 一件养成外观（披风、武器外观、坐骑……）的数据。热更（Lua）以它为返回值的方法所用，C# 代码里没有读它的成员
/// </summary>
public class CloakData
{
}

/// <summary>
/// 某一类养成外观的全部数据（热更按类型取）
/// </summary>
public class AllCloakData
{
}

/// <summary>
/// 养成外观商店里的一项（热更按外观取列表）
/// </summary>
public class CloakChildShop
{
}
