/*
 * Runs one client connection as a process-wide singleton split across two threads. Connect starts
 * a background thread that opens the socket, sends c2s_login, flushes requests queued while
 * connecting, and then blocks in the receive loop. Connection state changes go into _events under
 * _lock, and received messages stay inside the Connection, so the main thread's Update drains
 * both: first the events as callbacks, then the messages through MsgProcesser. OnRetLogin,
 * registered in the constructor, syncs server time and runs the deferred reconnect action. Each
 * new Connect replaces _conn, and stale threads compare against _conn so they can tell they have
 * been superseded.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using NetSocket;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 客户端与游戏服务器的连接（NetworkManager.ClientHandle）：
/// Connect 在后台线程连上服务器并以 c2s_login(uid, token) 登录，收包也在该线程；
/// 收到的消息由主线程的 Update（SystemManager.Update 调用）解出并分发给 MessageDispatch 注册的处理函数。
/// </summary>
public class NetworkManager
{
    private static readonly NetworkManager _clientHandle = new NetworkManager();

    public static NetworkManager ClientHandle
    {
        get { return _clientHandle; }
    }

    /// <summary>发送方向的加密（LoginPanel 按 SystemManager.Securitytype/Securitykey 设置，为空则不加密）</summary>
    public Crypt encrypt;
    /// <summary>接收方向的解密</summary>
    public Crypt decrypt;

    /// <summary>断线后重新进服（DoEnter → Connect）时置位：下次登录结果到达时执行 EnterDo</summary>
    public bool needReConnect;
    /// <summary>重连发生在选角界面：登录结果中的角色列表替换 SystemManager 的角色列表</summary>
    public bool reChose;
    /// <summary>重连登录成功后要补做的操作（如删除/创建角色）</summary>
    public Action EnterDo;

    /// <summary>连接建立并已发出登录请求（主线程回调）</summary>
    public event ConnectionDelegate onConnected;
    /// <summary>连接失败或被服务器断开（主线程回调；主动 Disconnect 不回调）</summary>
    public event DisConnectionDelegate onDisconnected;

    /// <summary>
    /// Passed to Connection.Open on the background thread.
    /// </summary>
    public int connectTimeoutMs = 5000;

    /// <summary>
    /// The current connection; background threads compare their own conn against it to decide
    /// whether their events still count.
    /// </summary>
    private Connection _conn;
    private bool _connecting;
    private bool _closing;
    private readonly MsgProcesser _processer = new MsgProcesser();
    /// <summary>
    /// NetConst connection codes produced on the background thread and consumed by Update.
    /// </summary>
    private readonly Queue<int> _events = new Queue<int>();
    /// <summary>
    /// Requests sent while _connecting is true, held until the login request has been sent.
    /// </summary>
    private readonly List<Iclient_requst> _pending = new List<Iclient_requst>();
    /// <summary>
    /// Guards _conn, _connecting, _closing, _pending and _events across the two threads.
    /// </summary>
    private readonly object _lock = new object();

    public NetworkManager()
    {
        MessageDispatch.Dispatcher.Register<s2c_ret_login>(OnRetLogin);
    }

    public bool IsConnected
    {
        get
        {
            // Read once into a local so the null check and Connected apply to the same object.
            Connection c = _conn;
            return c != null && c.Connected;
        }
    }

    /// <summary>正在连接（后台线程尚未连上）</summary>
    public bool IsConnecting
    {
        get { return _connecting; }
    }

    public void Connect(string ip, int port, string token, uint uid)
    {
        // Drops any previous connection, together with its queued events and messages, before
        // starting a new one.
        Disconnect(true);
        if (encrypt != null)
        {
            encrypt.Reset();
        }
        if (decrypt != null)
        {
            decrypt.Reset();
        }
        Connection conn = new Connection();
        // The thread captures these crypts, so later changes to the fields do not affect this
        // connection.
        Crypt enc = encrypt;
        Crypt dec = decrypt;
        // _connecting is set under the lock before the thread starts, so a Send from now on queues
        // its request.
        lock (_lock)
        {
            _conn = conn;
            _connecting = true;
            _closing = false;
        }
        DebugTrace.Log("NetworkManager: connecting " + ip + ":" + port);
        Thread th = new Thread(() => _run(conn, ip, port, enc, dec, token, uid));
        th.IsBackground = true;
        th.Name = "NetworkManager.recv";
        th.Start();
    }

    private void _run(Connection conn, string ip, int port, Crypt enc, Crypt dec, string token, uint uid)
    {
        try
        {
            conn.Open(ip, port, enc, dec, connectTimeoutMs);
            c2s_login login = new c2s_login();
            login.uid = uid;
            login.token = token;
            lock (_lock)
            {
                // Login goes first, then the queued requests, all under the lock with _connecting
                // cleared last; a concurrent Send therefore either lands in _pending and is
                // flushed here, or sends directly after this block, and the order is kept.
                _send(conn, login);
                foreach (Iclient_requst req in _pending)
                {
                    _send(conn, req);
                }
                _pending.Clear();
                _connecting = false;
                _events.Enqueue(NetConst.CONNECT_OK);
            }
        }
        catch (Exception e)
        {
            lock (_lock)
            {
                _connecting = false;
                // A failure is reported only if this connection is still current; a connection
                // that a later Connect replaced fails silently.
                if (_conn == conn)
                {
                    _pending.Clear();
                    _events.Enqueue(NetConst.CONNECT_FAILED);
                }
            }
            Debug.LogWarning("NetworkManager: connect " + ip + ":" + port + " failed: " + e.Message);
            return;
        }
        // Blocks until the connection ends.
        conn.ReceiveLoop();
        lock (_lock)
        {
            // Loss is reported only when no Disconnect set _closing and this connection has not
            // been replaced.
            if (_conn == conn && !_closing)
            {
                _events.Enqueue(NetConst.CONNECT_LOST);
            }
        }
    }

    private static void _send(Connection conn, Iclient_requst req)
    {
        Protocol_base p = req as Protocol_base;
        // Requests that are not Protocol_base are sent with type 0.
        uint type = p != null ? p.getType() : 0;
        conn.Send(type, req.writebyte());
    }

    /// <summary>发一条请求；连接建立前的请求在连上后（登录请求之后）发出</summary>
    public void Send(Iclient_requst req)
    {
        if (req == null)
        {
            return;
        }
        lock (_lock)
        {
            if (_connecting)
            {
                // Held until _run sends it right after login.
                _pending.Add(req);
                return;
            }
        }
        // Read outside the lock; if Disconnect runs in between, the send may hit a closed
        // connection, and the catch below handles that.
        Connection conn = _conn;
        if (conn == null || !conn.Connected)
        {
            Debug.LogWarning("NetworkManager: not connected, " + req.GetType().Name + " dropped");
            return;
        }
        try
        {
            _send(conn, req);
        }
        catch (Exception e)
        {
            // A failed send is logged and the request is not retried.
            Debug.LogWarning("NetworkManager: send " + req.GetType().Name + " failed: " + e.Message);
        }
    }

    /// <summary>
    /// 主动断开。clearMessages 为 true 时丢弃已收到尚未分发的消息；为 false 时它们仍在之后的 Update 中分发。
    /// </summary>
    public void Disconnect(bool clearMessages = true)
    {
        Connection conn;
        lock (_lock)
        {
            conn = _conn;
            // Setting _closing keeps _run from reporting CONNECT_LOST after this deliberate close.
            _closing = true;
            _connecting = false;
            _pending.Clear();
            // With false, _conn is kept so Update can still drain messages the closed connection
            // already received; queued events also stay.
            if (clearMessages)
            {
                _conn = null;
                _events.Clear();
            }
        }
        if (conn != null)
        {
            conn.Close();
        }
    }

    /// <summary>主线程每帧调用：报告连接状态变化，分发收到的消息</summary>
    public void Update()
    {
        // Events are dequeued one at a time and the callbacks run outside the lock; any code other
        // than CONNECT_OK is treated as a disconnect.
        while (true)
        {
            int ev;
            lock (_lock)
            {
                if (_events.Count == 0)
                {
                    break;
                }
                ev = _events.Dequeue();
            }
            if (ev == NetConst.CONNECT_OK)
            {
                if (onConnected != null) onConnected();
            }
            else
            {
                DebugTrace.Log(ev == NetConst.CONNECT_LOST ? "NetworkManager: connection lost" : "NetworkManager: connect failed");
                if (onDisconnected != null) onDisconnected();
            }
        }
        Connection conn = _conn;
        if (conn == null)
        {
            return;
        }
        DoWorkObject work;
        // The conn == _conn check stops draining if a handler called Connect or Disconnect(true),
        // which replaces or clears _conn.
        while (conn == _conn && conn.TryReceive(out work))
        {
            // Entries without a structbuff are only logged, never dispatched.
            if (work.structbuff == null)
            {
                DebugTrace.Log("NetworkManager: signal " + work.mess_type);
                continue;
            }
            _processer.Process(work);
        }
    }

    private void OnRetLogin(s2c_ret_login msg)
    {
        // A zero svr_tm means the time block was absent; for example svr_tm 1000 and svr_ms 250
        // give 1000250 milliseconds.
        if (msg.svr_tm > 0)
        {
            Connection.SyncServerTime((long)msg.svr_tm * 1000 + msg.svr_ms);
        }
        if (!needReConnect)
        {
            return;
        }
        // The reconnect flags are one-shot and are cleared as soon as a login result arrives.
        needReConnect = false;
        if (reChose)
        {
            reChose = false;
            if (msg.chas != null && SystemManager.instance != null)
            {
                SystemManager.instance.mCharList = msg.chas;
            }
        }
        if (EnterDo != null)
        {
            // EnterDo is cleared before it is invoked, so the action can set a new EnterDo without
            // it being wiped out.
            Action todo = EnterDo;
            EnterDo = null;
            todo();
        }
    }
}
