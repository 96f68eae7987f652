/*
 * Keeps the list of claimed seven-day login reward days in step with the server, and sends claim
 * and refresh requests. Both requests go out through _send as c2s_ply_msg with tp 87. Replies
 * arrive in OnLoginAwdRes, which the constructor registers for s2c_ply_msg tp 87. Subtp 1 replaces
 * the whole list, subtp 2 adds one day, and either change tells the seven-days pad to refresh.
 */
using System.Collections.Generic;
using Cross;
using NetSocket.Request;

/// <summary>
/// 七天登录奖励：各天的奖励（svr_general 的 login_awd 表），已领过的天。
/// 服务器以 s2c_ply_msg tp=87 告知：subtp 1 retget 为已领的天（进游戏时推送，也是 subtp 1 请求的回包），
/// subtp 2 retday 为刚领到的天（res 小于0 为没领到）；领奖以 c2s_ply_msg tp=87 subtp 2 id=第几天
/// </summary>
public class AwardData
{
    public const int LOGIN_AWD_MSG_TP = 87;

    protected readonly List<uint> _hasAwdDays = new List<uint>();

    public AwardData()
    {
        MessageDispatch.Dispatcher.Register<s2c_ply_msg>(LOGIN_AWD_MSG_TP, OnLoginAwdRes);
    }

    /// <summary>各天的奖励配置</summary>
    public List<Variant> login_awards
    {
        get { return LoadConfigManager.svrGeneralConfig.GetLoginAwards(); }
    }

    /// <summary>已领过奖励的天</summary>
    public List<uint> GetHasAwdDays
    {
        get { return _hasAwdDays; }
    }

    /// <summary>领第 day 天的登录奖励（已领过的不再发）</summary>
    public void C2S_get_clogdawd(uint day)
    {
        // A day already recorded as claimed sends nothing. The claim itself is only recorded when
        // the server's subtp 2 reply arrives.
        if (_hasAwdDays.Contains(day))
        {
            return;
        }
        _send(2, day);
    }

    /// <summary>新的一天（签到重置）：向服务器重新要领取情况</summary>
    public void ResetAwardInfo()
    {
        _send(1, 0);
    }

    public void OnLoginAwdRes(s2c_ply_msg msg)
    {
        if (msg.subtp == 1)
        {
            _hasAwdDays.Clear();
            if (msg.retget != null)
            {
                // retget replaces the list wholesale, so days claimed elsewhere are picked up and
                // stale ones dropped.
                _hasAwdDays.AddRange(msg.retget);
            }
        }
        else if (msg.subtp == 2)
        {
            // Failed claims and duplicate days leave both the list and the pad unchanged.
            if (msg.res < 0 || _hasAwdDays.Contains(msg.retday))
            {
                return;
            }
            _hasAwdDays.Add(msg.retday);
        }
        else
        {
            return;
        }
        // Only reached after a subtp 1 or 2 change, and skipped while the pad does not exist.
        Pad_SevenDays pad = GUIManager.SevenDays;
        if (pad != null)
        {
            pad.setLoginGift(false);
        }
    }

    private void _send(uint subtp, uint day)
    {
        c2s_ply_msg msg = new c2s_ply_msg();
        msg.tp = LOGIN_AWD_MSG_TP;
        msg.subtp = subtp;
        msg.id = day;
        NetworkManager.ClientHandle.Send(msg);
    }
}
