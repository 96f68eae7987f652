/*
 * Caches the player's vip_info and hands it to callers. getVipData answers a plain query from the
 * cache when it can; otherwise it queues the callback and sends c2s_get_vip. OnGetVipRes stores
 * the reply, copies the VIP level to the character, runs and clears the queued callbacks, and
 * refreshes an open VIP panel. The reply handler is registered in the constructor.
 */
using System;
using System.Collections.Generic;
using NetSocket.Request;

/// <summary>
/// VIP 数据：VIP 等级、到期时间、各等级礼包的领取状态、VIP 可进副本的次数，来自服务器的 vip_info（s2c_get_vip_res）。
/// getVipData 取数据：已有则直接回调，没有则向服务器要（c2s_get_vip），回来后回调。
/// </summary>
public class VipInfoData
{
    private vip_info _vipInfo;
    private readonly List<Action<vip_info>> _waiting = new List<Action<vip_info>>();
    private bool _requesting;

    public VipInfoData()
    {
        MessageDispatch.Dispatcher.Register<s2c_get_vip_res>(OnGetVipRes);
    }

    public vip_info vipInfo
    {
        get { return _vipInfo; }
    }

    /// <summary>
    /// 取 VIP 数据：awdtp 为 0 是查询（已有数据时直接回调），否则为领奖类型 awdtp、等级 lvl，交给服务器后回调
    /// </summary>
    public void getVipData(int awdtp, int lvl, Action<vip_info> callback)
    {
        if (awdtp == 0 && _vipInfo != null)
        {
            if (callback != null)
            {
                callback(_vipInfo);
            }
            return;
        }
        // A delegate is queued only once, so repeated calls with the same callback run it once per
        // reply.
        if (callback != null && !_waiting.Contains(callback))
        {
            _waiting.Add(callback);
        }
        // Only plain queries share a pending request; a reward request (awdtp not 0) is sent even
        // while another request is in flight.
        if (awdtp == 0 && _requesting)
        {
            return;
        }
        _requesting = true;
        c2s_get_vip msg = new c2s_get_vip();
        msg.awdtp = awdtp;
        msg.lvl = lvl;
        NetworkManager.ClientHandle.Send(msg);
    }

    public void OnGetVipRes(s2c_get_vip_res msg)
    {
        _requesting = false;
        // A reply without data leaves the cache and the queued callbacks unchanged.
        if (msg.vip_data == null)
        {
            return;
        }
        _vipInfo = msg.vip_data;
        if (PlayerManager.characterInfo != null)
        {
            PlayerManager.characterInfo.vip = _vipInfo.vip;
        }
        Action<vip_info>[] calls = _waiting.ToArray();
        _waiting.Clear();
        for (int i = 0; i < calls.Length; i++)
        {
            calls[i](_vipInfo);
        }
        Pad_Vip pad = GUIManager.VipPanel;
        // Skips the refresh when refreshVipUI was among the callbacks just run; delegate equality
        // compares target and method, so a queued pad.refreshVipUI is found.
        if (pad != null && pad.IsShow() && Array.IndexOf(calls, (Action<vip_info>)pad.refreshVipUI) < 0)
        {
            pad.refreshVipUI(_vipInfo);
        }
    }

    /// <summary>是 VIP（有 VIP 等级且没有过期）</summary>
    public bool isVip()
    {
        if (PlayerManager.characterInfo == null || PlayerManager.characterInfo.vip == 0)
        {
            return false;
        }
        // A character with a VIP level counts as VIP when there is no cached data or no expiry
        // time.
        return _vipInfo == null || _vipInfo.expire == 0 || expireTime > 0;
    }

    /// <summary>VIP 剩余的秒数（没有到期时间或已过期为 0）</summary>
    public uint expireTime
    {
        get
        {
            if (_vipInfo == null || _vipInfo.expire == 0)
            {
                return 0;
            }
            long now = NetSocket.Connection.cur_server_tm / 1000;
            return _vipInfo.expire > now ? (uint)(_vipInfo.expire - now) : 0;
        }
    }

    /// <summary>VIP 剩余的天数（不足一天算一天）</summary>
    public int expireDay
    {
        // Rounds up: 90000 seconds gives 176399 / 86400 = 2 days, 86400 gives 1, and 0 gives 0.
        get { return (int)((expireTime + 86399) / 86400); }
    }

    /// <summary>VIP 在副本 ltpid 可进入的次数</summary>
    public int getLtpcntByID(int ltpid)
    {
        if (_vipInfo == null || _vipInfo.lvlcnt == null)
        {
            return 0;
        }
        for (int i = 0; i < _vipInfo.lvlcnt.Count; i++)
        {
            level_data d = _vipInfo.lvlcnt[i];
            if (d != null && d.ltpid == ltpid)
            {
                return d.cnt;
            }
        }
        return 0;
    }
}
