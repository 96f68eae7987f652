// 只经由热修复桥（XLua.DelegateBridge）传递的消息片段：C# 侧不读它们的字段

/// <summary>删除的教化（称号/披风）</summary>
public class del_education
{
}

/// <summary>活动奖励的返回对象</summary>
public class re_obj_class
{
}

/// <summary>退出控制</summary>
public class exit_control
{
}
