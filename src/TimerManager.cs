/*
 * Runs delayed and repeating callbacks against a stopwatch started when the manager is built. It
 * also converts between Unix seconds, local time and day/hour/minute/second text. doOnce and
 * doLoop create a TimerItem, and that object is the handle later passed to clearTimer. update must
 * be called regularly; it fires every item whose due time has passed. Removal both drops an item
 * from the list and sets its removed flag, so an item cleared during an update pass is still
 * skipped.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 应用层定时器（APP.Instance.timer）：由 APP.Update 每帧驱动，执行到期的单次/循环回调
/// </summary>
public class TimerManager
{
    private class TimerItem
    {
        public long due;
        public long interval;
        public Action action;
        public bool loop;
        /// <summary>
        /// Set whenever an item is cleared, so a snapshot taken by update skips the item even after
        /// it has left the list.
        /// </summary>
        public bool removed;
    }

    private readonly List<TimerItem> _timers = new List<TimerItem>();
    private readonly System.Diagnostics.Stopwatch _watch = System.Diagnostics.Stopwatch.StartNew();

    private static readonly DateTime s_epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>启动以来的毫秒数</summary>
    public int getTimer()
    {
        return (int)_watch.ElapsedMilliseconds;
    }

    /// <summary>启动以来的毫秒数（长整型）</summary>
    public long getTime()
    {
        return _watch.ElapsedMilliseconds;
    }

    /// <summary>
    /// delay 之后执行一次；isMs 为 false 时 delay 按秒计
    /// </summary>
    public object doOnce(int delay, Action action, bool isMs = true)
    {
        return Add(delay, action, false, isMs);
    }

    /// <summary>
    /// 每隔 delay 执行一次，直到 clearTimer；isMs 为 false 时 delay 按秒计
    /// </summary>
    public object doLoop(int delay, Action action, bool isMs = true)
    {
        return Add(delay, action, true, isMs);
    }

    private object Add(int delay, Action action, bool loop, bool isMs)
    {
        if (action == null)
        {
            return null;
        }
        TimerItem item = new TimerItem();
        // When isMs is false, delay is in seconds: doOnce(2, a, false) gives an interval of 2000,
        // and at stopwatch time 500 a due time of 2500.
        item.interval = isMs ? delay : delay * 1000L;
        item.due = getTime() + item.interval;
        item.action = action;
        item.loop = loop;
        _timers.Add(item);
        return item;
    }

    public void clearTimer(object handle)
    {
        TimerItem item = handle as TimerItem;
        if (item != null)
        {
            item.removed = true;
            _timers.Remove(item);
        }
    }

    public void ClearAll()
    {
        for (int i = 0; i < _timers.Count; i++)
        {
            _timers[i].removed = true;
        }
        _timers.Clear();
    }

    public void update()
    {
        long now = getTime();
        // Iterates a snapshot so callbacks may add or clear timers; timers added by a callback
        // first run in a later update.
        TimerItem[] current = _timers.ToArray();
        for (int i = 0; i < current.Length; i++)
        {
            TimerItem item = current[i];
            if (item.removed || item.due > now)
            {
                continue;
            }
            if (item.loop)
            {
                // Loops reschedule from now, not from the old due time, so a late update pushes
                // later firings back. The 1 ms minimum keeps a zero delay from firing again within
                // the same millisecond.
                item.due = now + Math.Max(1L, item.interval);
            }
            else
            {
                // One-shot items leave the list before their callback runs, so clearing that
                // handle inside the callback does nothing.
                item.removed = true;
                _timers.Remove(item);
            }
            try
            {
                item.action();
            }
            catch (Exception ex)
            {
                // A throwing callback is logged and the loop goes on with the remaining items.
                Mogo.Util.LoggerHelper.Except(ex);
            }
        }
    }

    /// <summary>
    /// unix 时间戳（秒）转本地时间
    /// </summary>
    public DateTime ConvertIntDateTime(double timeStamp)
    {
        return s_epoch.AddSeconds(timeStamp).ToLocalTime();
    }

    /// <summary>
    /// 本地时间转 unix 时间戳（秒）
    /// </summary>
    public static double ConvertDateTimeInt(DateTime time)
    {
        return (time.ToUniversalTime() - s_epoch).TotalSeconds;
    }

    /// <summary>
    /// 秒数转 “X天X時X分X秒”；showZero 为 false 时省略为 0 的高位
    /// </summary>
    public static string get_time_ydms(uint seconds, bool showZero)
    {
        // For 3725 seconds d is 0, h 1, m 2 and s 5, so showZero false gives 1時2分5秒. Once a higher
        // unit is shown every lower one is too, so 86400 gives 1天0時0分0秒.
        uint d = seconds / 86400;
        uint h = seconds % 86400 / 3600;
        uint m = seconds % 3600 / 60;
        uint s = seconds % 60;
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        if (showZero || d > 0)
        {
            sb.Append(d).Append("天");
        }
        if (showZero || d > 0 || h > 0)
        {
            sb.Append(h).Append("時");
        }
        if (showZero || d > 0 || h > 0 || m > 0)
        {
            sb.Append(m).Append("分");
        }
        sb.Append(s).Append("秒");
        return sb.ToString();
    }
}
