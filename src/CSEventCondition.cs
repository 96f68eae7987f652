/// <summary>
/// 过场/引导暂停时等待的条件：OnEnter 开始（参数为过场里配置的字符串），
/// 每帧 OnCheck，返回 true 即条件满足，随后 OnExit 收尾
/// </summary>
public abstract class CSEventCondition
{
    public abstract void OnEnter(object[] param);

    // true 退出
    public abstract bool OnCheck();

    public abstract void OnExit();
}
