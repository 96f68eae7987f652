/// <summary>
/// 本地推送（手机的通知）：每个平台一个实现（PushMessage_Android、PushMessage_IOS），由 PushMessageFactory 创建
/// </summary>
public interface IPushMessage
{
    /// <summary>取得平台的通知服务</summary>
    void InitState();

    /// <summary>seconds 秒后推送一条通知（int_id 为推送主键）</summary>
    void NotificationMessageBySeconds(int int_id, string title, string content, int seconds);

    /// <summary>每天 hour 点 minutes 分推送一条通知</summary>
    void NotificationMessageByHour(int int_id, string title, string content, int hour, int minutes);

    /// <summary>取消主键为 int_id 的推送</summary>
    void CleanPushMesById(int int_id);
}
