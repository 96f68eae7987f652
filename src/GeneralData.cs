/*
 * Keeps two pieces of per-player client state in sync with the server: the PK mode and the
 * quickbar layout. The constructor registers the two handlers, so it must run before the server
 * sends s2c_get_conf_res or a type-85 s2c_ply_msg. The quickbar flow starts when OnGetConfRes
 * stores the server copy in _savedConf and gives the client a separate copy. SendSaveQuickbar then
 * compares an edited layout with _savedConf and sends it only when it differs.
 */
using System.Collections.Generic;
using NetSocket.Request;

/// <summary>
/// 通用数据：PK 模式的切换（c2s_ply_msg / s2c_ply_msg tp=85），客户端配置（快捷栏）：
/// 进游戏时服务器以 s2c_get_conf_res 送来存着的快捷栏，改了以后以 c2s_set_conf 存回
/// </summary>
public class GeneralData
{
    /// <summary>PK 模式消息的 tp：c2s 的 flag 为要切换到的模式，s2c 的 flag 为切换后的模式（res 小于0为失败）</summary>
    public const int PK_MSG_TP = 85;

    /// <summary>客户端当前的快捷栏</summary>
    protected List<msg_quickbar> _clientConf;
    /// <summary>服务器上存着的快捷栏</summary>
    protected List<msg_quickbar> _savedConf;

    public GeneralData()
    {
        MessageDispatch.Dispatcher.Register<s2c_get_conf_res>(OnGetConfRes);
        // Registered under PK_MSG_TP, so only s2c_ply_msg messages with tp 85 reach OnPKStateRes.
        MessageDispatch.Dispatcher.Register<s2c_ply_msg>(PK_MSG_TP, OnPKStateRes);
    }

    public List<msg_quickbar> clientConf
    {
        get { return _clientConf; }
    }

    /// <summary>切换 PK 模式：pk_state 为模式，tp 为操作（1 为切换）</summary>
    public void SendPKState(uint pk_state, int tp)
    {
        c2s_ply_msg msg = new c2s_ply_msg();
        msg.tp = PK_MSG_TP;
        msg.subtp = (uint)tp;
        msg.flag = pk_state;
        NetworkManager.ClientHandle.Send(msg);
    }

    public void OnPKStateRes(s2c_ply_msg msg)
    {
        // A negative res, or no character loaded yet, leaves pk_state unchanged.
        if (msg.res < 0 || PlayerManager.characterInfo == null)
        {
            return;
        }
        // A cid of 0 is treated the same as the local character's own cid.
        if (msg.cid == 0 || msg.cid == PlayerManager.characterInfo.cid)
        {
            PlayerManager.characterInfo.pk_state = msg.flag;
        }
    }

    /// <summary>记下客户端当前的快捷栏</summary>
    public void SetClientConf(List<msg_quickbar> conf)
    {
        _clientConf = conf;
    }

    /// <summary>把快捷栏存到服务器（与服务器上的相同时不发）</summary>
    public void SendSaveQuickbar(List<msg_quickbar> conf)
    {
        // A null list is never sent. A list equal to the last saved one is not sent either, which
        // avoids repeat saves.
        if (conf == null || _same(conf, _savedConf))
        {
            return;
        }
        c2s_set_conf msg = new c2s_set_conf();
        msg.quickbar = new List<msg_quickbar>(conf);
        NetworkManager.ClientHandle.Send(msg);
        // The list just sent becomes the new comparison base. A second call with an equal layout
        // is then skipped.
        _savedConf = msg.quickbar;
    }

    /// <summary>服务器送来存着的快捷栏</summary>
    public void OnGetConfRes(s2c_get_conf_res msg)
    {
        // A missing quickbar becomes an empty list. The client copy is a separate list, so adding
        // or removing client entries does not change _savedConf.
        _savedConf = msg.quickbar ?? new List<msg_quickbar>();
        SetClientConf(new List<msg_quickbar>(_savedConf));
        if (PlayerManager.Instance != null)
        {
            PlayerManager.Instance.setClientConfig(_clientConf);
        }
    }

    /// <summary>
    /// Compares element by element in order, on pos, linktp, id and tpid. The same slots in a
    /// different order count as different, and null on either side counts as different, so the
    /// layout is sent.
    /// </summary>
    private static bool _same(List<msg_quickbar> a, List<msg_quickbar> b)
    {
        if (a == null || b == null || a.Count != b.Count)
        {
            return false;
        }
        for (int i = 0; i < a.Count; i++)
        {
            if (a[i].pos != b[i].pos || a[i].linktp != b[i].linktp || a[i].id != b[i].id || a[i].tpid != b[i].tpid)
            {
                return false;
            }
        }
        return true;
    }
}
