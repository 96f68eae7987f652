/*
 * Keeps the server open time, turns activity config into start and end timestamps plus a display
 * range, and sends arena challenge purchases. The constructor registers OnGetFirstRactTm for
 * s2c_get_ract_res with tag 0, which fills firstracttmt. Offsets in set_time_str that count from
 * the open day are only meaningful after that reply arrives; before it they count from 0.
 */
using System;
using Cross;
using NetSocket.Request;

/// <summary>
/// 活动数据：开服时间（活动按开服天数开启）、活动的起止时间、竞技场挑战次数购买
/// </summary>
public class ActivityData
{
    /// <summary>开服（首个运营活动开始）的服务器时间，秒；c2s_get_ract tp=0 的回包给出</summary>
    public long firstracttmt;

    public ActivityData()
    {
        MessageDispatch.Dispatcher.Register<s2c_get_ract_res>(0, OnGetFirstRactTm);
    }

    /// <summary>
    /// 开服时间回包（s2c_get_ract_res tp=0：expire_tm 为开服时间）
    /// </summary>
    public void OnGetFirstRactTm(s2c_get_ract_res data)
    {
        firstracttmt = data.expire_tm;
    }

    /// <summary>
    /// 活动的起止时间（毫秒）：conf 的 tmchk 第一条，
    /// tb/te 为绝对时间 "y-m-d h:m:s"，optm/cltm 为开服第几天开启/第几天结束（开服第1天即开服后的头24小时）
    /// 没有时间配置时为null
    /// </summary>
    public act_tm_str set_time_str(Variant conf)
    {
        if (conf == null || !conf.ContainsKey("tmchk") || conf["tmchk"][0] == null)
        {
            return null;
        }
        Variant tmchk = conf["tmchk"][0];
        act_tm_str d = new act_tm_str();
        if (tmchk.ContainsKey("tb"))
        {
            d.act_startm = _absTimeMs(tmchk["tb"]._str);
        }
        else if (tmchk.ContainsKey("optm"))
        {
            // Days count from 1, so optm 1 starts at the open time. With an open time of 1000 s
            // and optm 3, the start is (1000 + 2*86400)*1000 = 173800000 ms.
            d.act_startm = (firstracttmt + (tmchk["optm"]._int - 1) * 86400L) * 1000L;
        }
        if (tmchk.ContainsKey("te"))
        {
            d.act_endtm = _absTimeMs(tmchk["te"]._str);
        }
        else if (tmchk.ContainsKey("cltm"))
        {
            // cltm is not reduced by one, so the end falls at the close of day cltm. For example,
            // cltm 3 gives the open time + 259200 s, in ms.
            d.act_endtm = (firstracttmt + tmchk["cltm"]._int * 86400L) * 1000L;
        }
        // A side with no config stays 0 and prints as an empty string, so the text can read " - "
        // followed by only the end time.
        d.act_tm = _tmStr(d.act_startm) + " - " + _tmStr(d.act_endtm);
        return d;
    }

    /// <summary>
    /// 购买竞技场挑战次数（回包 s2c_olarena_ladder tp=8 刷新次数）
    /// </summary>
    public void SendChargeTimes(uint count)
    {
        c2s_olarena_ladder msg = new c2s_olarena_ladder();
        msg.tp = 8;
        msg.cnt = count;
        NetworkManager.ClientHandle.Send(msg);
    }

    private static long _absTimeMs(string date)
    {
        Variant t = APP.GetTmchkAbs(date);
        // When GetTmchkAbs returns null the time is 0, which _tmStr later shows as empty.
        if (t == null)
        {
            return 0;
        }
        DateTime dt = new DateTime(t["y"]._int, t["mon"]._int, t["d"]._int, t["h"]._int, t["min"]._int, t["s"]._int, DateTimeKind.Local);
        // The fields are read as local time, converted to seconds by TimerManager, then to
        // milliseconds to match the open-day branches.
        return (long)TimerManager.ConvertDateTimeInt(dt) * 1000L;
    }

    private static string _tmStr(long ms)
    {
        if (ms == 0)
        {
            return string.Empty;
        }
        // Divides back to seconds before converting and formatting.
        return APP.Instance.timer.ConvertIntDateTime(ms / 1000).ToString("yyyy-MM-dd HH:mm");
    }
}
