/*
 * Forwards scheduling and cancelling to same-named methods of the current Unity Android activity
 * through AndroidJavaObject calls. The activity is fetched once in InitState. Each call logs a
 * warning instead when no activity was obtained, and CleanAll does nothing.
 */
using Mogo.Util;
using UnityEngine;

public class PushMessage_Android : IPushMessage
{
    private AndroidJavaObject installObj;

    public void InitState()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        installObj = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public void NotificationMessageBySeconds(int int_id, string title, string content, int seconds)
    {
        if (installObj != null)
        {
            LoggerHelper.Info("==>MyProject==>int_id:" + int_id);
            // The activity must expose NotificationMessageBySeconds taking an int id, two strings
            // and an int delay in seconds.
            installObj.Call("NotificationMessageBySeconds", int_id, title, content, seconds);
        }
        else
        {
            LoggerHelper.Warning("installObj == null");
        }
    }

    public void NotificationMessageByHour(int int_id, string title, string content, int hour, int minutes)
    {
        if (installObj != null)
        {
            LoggerHelper.Info("==>MyProject==>int_id:" + int_id);
            installObj.Call("NotificationMessageByHour", int_id, title, content, hour, minutes);
        }
        else
        {
            LoggerHelper.Warning("==>MyProjectinstallObj == null");
        }
    }

    public void CleanPushMesById(int int_id)
    {
        if (installObj != null)
        {
            // Cancelling by id calls StopAlarmById on the activity.
            installObj.Call("StopAlarmById", int_id);
        }
        else
        {
            LoggerHelper.Warning("installObj == null");
        }
    }

    public void CleanAll()
    {

    }
}
