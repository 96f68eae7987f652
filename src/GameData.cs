/// <summary>
/// Static, process-wide settings shared by login and connection code: SDK and update flags, asset
/// and game server addresses, account credentials, the check-server host and port, the whitelist
/// login mode, and a hint format string paired with a running message-length counter. CheckServerIP
/// and SnAddress are taken from ServerSettings when the class is first initialized.
/// </summary>
public class GameData
{
    public static bool fromSDK;	// 是否来自SDK
    public static bool fromUpdate;
    public static string AssetIp;	// 静态资源服务器
    public static string ServerName;	// 服务器名
    public static string ServerIp;	// 服务器IP
    public static int ServerPort;		// 服务器端口
    public static string AccountName;	// 账号(UID)
    public static string Password;	// 密码
    public static string CheckServerIP = ServerSettings.Host;
    public static string CheckServerPort = "8334";

    public static string Key = "YOUR_KEY_HERE";
    public static string[] CheckUserName = new string[] { };
    public static string SnAddress = ServerSettings.Url("/service/snv3.ashx");
    public static string SdkPayBackUrl = string.Empty;
    public static int CheckType = 1;//白名单登录方式

    public static string[] CheckUserIp = new string[] { };	//用于测试

    public static string HintContent = "消息处理长度:{0}.协议数量:{1},请至信息组查看完整日志";	//服务器{}字段,统计协议数量,定时清空
    public static int pushMsgLength = 0;	//消息累加长度
}
