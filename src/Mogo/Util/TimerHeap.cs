/*
 * Runs callbacks at due times measured in milliseconds. Timers are kept in a list sorted by due
 * time, with a dictionary from id to timer so they can be removed by id. TimerHeap measures time
 * with a Stopwatch started when the class is first used. FrameTimerHeap uses the same Add, Remove
 * and Run logic with its own queue and dictionary, timed by Unity's Time.time. Nothing runs by
 * itself: callers must call Tick regularly, and handlers run on whichever thread calls Tick. Both
 * classes take ids from one shared counter.
 */
using System;
using System.Collections.Generic;

namespace Mogo.Util
{
    /// <summary>
    /// 定时器堆：按到期时间排序的定时器，Tick 时执行已到期的（毫秒计时）
    /// </summary>
    public class TimerHeap
    {
        protected class TimerData
        {
            public uint id;
            public ulong nextTick;
            public int interval;
            public Action handler;
            public long order;
        }

        /// <summary>
        /// The id counter starts at 1 and skips 0 when it wraps, because 0 is the value Add returns
        /// when no timer was created.
        /// </summary>
        private static uint s_nextId = 1;
        private static long s_order = 0;
        private static readonly List<TimerData> s_queue = new List<TimerData>();
        private static readonly Dictionary<uint, TimerData> s_timers = new Dictionary<uint, TimerData>();
        private static readonly System.Diagnostics.Stopwatch s_watch = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>当前时间（毫秒）</summary>
        protected static ulong Now
        {
            get { return (ulong)s_watch.ElapsedMilliseconds; }
        }

        /// <summary>
        /// 添加定时器：start 毫秒后第一次执行，interval 大于 0 时之后每 interval 毫秒执行一次
        /// </summary>
        public static uint AddTimer(uint start, int interval, Action handler)
        {
            // start is added to the current time. For example, AddTimer(500, 0, h) calls h once,
            // on the first Tick at least 500 ms later.
            return Add(s_queue, s_timers, Now + start, interval, handler);
        }

        public static void DelTimer(uint timerId)
        {
            Remove(s_queue, s_timers, timerId);
        }

        public static void Tick()
        {
            Run(s_queue, s_timers, Now);
        }

        protected static uint Add(List<TimerData> queue, Dictionary<uint, TimerData> timers, ulong due, int interval, Action handler)
        {
            if (handler == null)
            {
                // A null handler creates nothing and returns 0, and DelTimer(0) then finds nothing
                // to remove.
                return 0;
            }
            TimerData t = new TimerData();
            t.id = s_nextId++;
            if (s_nextId == 0)
            {
                s_nextId = 1;
            }
            t.nextTick = due;
            t.interval = interval;
            t.handler = handler;
            Insert(queue, t);
            timers[t.id] = t;
            return t.id;
        }

        protected static void Remove(List<TimerData> queue, Dictionary<uint, TimerData> timers, uint id)
        {
            TimerData t;
            if (timers.TryGetValue(id, out t))
            {
                timers.Remove(id);
                queue.Remove(t);
            }
        }

        private static void Insert(List<TimerData> queue, TimerData t)
        {
            t.order = s_order++;
            int i = queue.Count;
            // The scan runs from the end and stops at the first timer that is not later than the
            // new one. Timers with equal due times therefore run in the order they were added.
            // Each insert costs time in proportion to the queue length.
            while (i > 0 && (queue[i - 1].nextTick > t.nextTick))
            {
                i--;
            }
            queue.Insert(i, t);
        }

        protected static void Run(List<TimerData> queue, Dictionary<uint, TimerData> timers, ulong now)
        {
            // The head is checked again after each handler, so a repeating timer catches up within
            // one Tick. For example, a timer due at 100 with interval 100, ticked at 450, runs
            // four times (at 100, 200, 300 and 400) and is left due at 500.
            while (queue.Count > 0 && queue[0].nextTick <= now)
            {
                TimerData t = queue[0];
                queue.RemoveAt(0);
                // The timer is rescheduled or unregistered before its handler runs. This lets a
                // handler call DelTimer on its own id to stop a repeating timer.
                if (t.interval > 0)
                {
                    // The next due time counts from the previous due time, not from now, so the
                    // schedule does not drift when Tick runs late.
                    t.nextTick += (ulong)t.interval;
                    Insert(queue, t);
                }
                else
                {
                    timers.Remove(t.id);
                }
                try
                {
                    t.handler();
                }
                catch (Exception ex)
                {
                    // A handler that throws is logged, and the loop goes on to the next due timer.
                    LoggerHelper.Except(ex);
                }
            }
        }
    }

    /// <summary>
    /// 帧定时器：与 TimerHeap 相同，但以帧时间（Time.time）计时
    /// </summary>
    public class FrameTimerHeap : TimerHeap
    {
        private static readonly List<TimerData> s_frameQueue = new List<TimerData>();
        private static readonly Dictionary<uint, TimerData> s_frameTimers = new Dictionary<uint, TimerData>();

        private static ulong FrameNow
        {
            // Time.time in seconds is scaled to milliseconds and cut to a whole number; for
            // example, 2.3456 s becomes 2345.
            get { return (ulong)(UnityEngine.Time.time * 1000f); }
        }

        /// <summary>
        /// These methods hide the base statics, so the queue used depends on the class named at the
        /// call site. An id returned by FrameTimerHeap.AddTimer must be removed with
        /// FrameTimerHeap.DelTimer.
        /// </summary>
        public new static uint AddTimer(uint start, int interval, Action handler)
        {
            return Add(s_frameQueue, s_frameTimers, FrameNow + start, interval, handler);
        }

        public new static void DelTimer(uint timerId)
        {
            Remove(s_frameQueue, s_frameTimers, timerId);
        }

        public new static void Tick()
        {
            Run(s_frameQueue, s_frameTimers, FrameNow);
        }
    }
}
