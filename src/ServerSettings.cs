using System;

/// <summary>
/// 客户端访问的服务器地址（登录、进服、版本/资源、公告、校验、上报）：都来自这里的设置，默认指向本机的服务器替身
/// （stubs/GameServer）。环境变量 GAME_SERVER_HTTP 给出 HTTP 服务的 主机:端口（默认 127.0.0.1:8080）。
/// 游戏服务器的 TCP 地址由进服请求的应答给出。
/// </summary>
public static class ServerSettings
{
    public const string DefaultHttpHost = "127.0.0.1:8080";

    private static string _httpHost;

    /// <summary>HTTP 服务的 主机:端口</summary>
    public static string HttpHost
    {
        get
        {
            // Only null triggers the environment read, so assigning null makes the next get read
            // it again.
            if (_httpHost == null)
            {
                string env = Environment.GetEnvironmentVariable("GAME_SERVER_HTTP");
                _httpHost = string.IsNullOrEmpty(env) ? DefaultHttpHost : env.Trim();
            }
            return _httpHost;
        }
        set { _httpHost = value; }
    }

    /// <summary>HTTP 服务的主机名（不带端口）</summary>
    public static string Host
    {
        get
        {
            string h = HttpHost;
            int i = h.LastIndexOf(':');
            return i > 0 ? h.Substring(0, i) : h;
        }
    }

    /// <summary>HTTP 服务上的一个地址，path 以 / 开头</summary>
    public static string Url(string path)
    {
        return "http://" + HttpHost + path;
    }
}
