/*
 * Turns a delay in seconds or a daily hour and minute into an absolute DateTime, with a
 * daily-repeat flag, and passes both to the private NotificationMessage.
 */
using System;
using UnityEngine;

public class PushMessage_IOS: IPushMessage
{
    public void InitState()
    {

    }

    public void NotificationMessageBySeconds(int int_id, string title, string content, int seconds)
    {
        // A delay in seconds becomes a single moment from now, with no daily repeat.
        NotificationMessage(int_id, title, content, DateTime.Now.AddSeconds(seconds), false);
    }

    /// <summary>
    /// 设定通知
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="content">内容</param>
    /// <param name="newDate">新定的时间</param>
    /// <param name="isRepeatDay">是否每天重复</param>
    private void NotificationMessage(int int_id, string title, string content, DateTime newDate, bool isRepeatDay)
    {
    }

    /// <summary>
    /// 每天的特定时间和分钟发送推送活动
    /// </summary>
    /// <param name="int_id">推送主键ID</param>
    /// <param name="title">推送标题</param>
    /// <param name="content">推送内容</param>
    /// <param name="hour">具体时间整点</param>
    /// <param name="minutes">具体时间分钟</param>
    public void NotificationMessageByHour(int int_id, string title, string content, int hour, int minutes)
    {
        int year;
        int month;
        int day;
        year = DateTime.Now.Year;
        month = DateTime.Now.Month;
        day = DateTime.Now.Day;

        // The time is built for today with zero seconds and moves to tomorrow if it has already
        // passed: at 21:00, a 20:30 request first fires at 20:30 the next day. Hour must be 0–23
        // and minutes 0–59, or the DateTime constructor throws.
        DateTime newDate = new DateTime(year, month, day, hour, minutes, 0);
        if (newDate < DateTime.Now)
        {
            newDate = newDate.AddDays(1);
        }
        NotificationMessage(int_id, title, content, newDate, true);
    }

    public void CleanPushMesById(int int_id)
    {
    }

    public void CleanAll()
    {
    }
}
