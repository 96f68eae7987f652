/*
 * Keeps a table of boss-respawn announcements, keyed by their message text, each mapped to the
 * absolute respawn moment as a Windows file time. Every insert rebuilds a flat list of push
 * entries from that table. When the app is paused, the entries whose moment is still in the future
 * are handed to the platform push object as delays in whole seconds. Awake publishes the instance
 * through the static field and creates the Android push implementation.
 */
using System;
using Mogo.Util;
using System.Collections.Generic;
using UnityEngine;

public class BossPushMesMgr : MonoBehaviour
{
    public static BossPushMesMgr Instance;
    private IPushMessage pushMessage;

    /// <summary>
    /// The key is the full message text, which is also the notification body, so the same boss on
    /// the same map replaces its earlier time instead of adding a second entry; the value counts
    /// 100-nanosecond ticks.
    /// </summary>
    public Dictionary<string, long> boss_reliveInfo = new Dictionary<string, long>();
    public List<PushBossMsgInfo> boss_reliveMsgInfo = new List<PushBossMsgInfo>();

    void Awake()
    {
        Instance = this;
        pushMessage = PushMessageFactory.CreatePushMessage("Android");
    }

    public void InsertBossRelivePushMsgInfo(string bossName,string mapName,int reliveTime)
    {
        string bossReliveMapTime = "BOSS" + bossName + "出现在" + mapName + "速速来抢！";
        if (!boss_reliveInfo.ContainsKey(bossReliveMapTime))
        {
            DateTime Date = DateTime.Now;
            DateTime newDate = new DateTime();
            // For example, a reliveTime of 90 stores the moment 90 seconds after now, converted to
            // file time.
            newDate = Date.AddSeconds(reliveTime);
            long value = newDate.ToFileTime();
            boss_reliveInfo.Add(bossReliveMapTime, value);
        }
        else
        {
            DateTime Date = DateTime.Now;
            DateTime newDate = new DateTime();
            newDate = Date.AddSeconds(reliveTime);
            long value = newDate.ToFileTime();
            // Remove then Add replaces the stored respawn moment for an announcement that is
            // already known.
            boss_reliveInfo.Remove(bossReliveMapTime);
            boss_reliveInfo.Add(bossReliveMapTime, value);
        }

        // Ids start one past GameData.pushMsgLength and follow the dictionary's enumeration order,
        // so every rebuild renumbers them.
        int id = GameData.pushMsgLength + 1;
        if (boss_reliveInfo == null)
        {
            return;
        }
        DateTime dateNow = DateTime.Now;

        // Rebuilding from scratch keeps the list matching every key in the table, including
        // entries whose moment has already passed.
        boss_reliveMsgInfo.Clear();
        foreach (string rinfo in boss_reliveInfo.Keys)
        {
            PushBossMsgInfo pbmi = new PushBossMsgInfo();
            pbmi.id = id;
            pbmi.title = "墨香";
            // Type 3 marks a boss entry, and BossRelivePushMessages schedules only this type.
            pbmi.type = 3;
            pbmi.content = rinfo;
            pbmi.deletaseconds = boss_reliveInfo[rinfo];
            boss_reliveMsgInfo.Add(pbmi);
            id++;
        }
    }

    public void BossRelivePushMessages()
    {
        LoggerHelper.Info("==>MyProject==>BossRelivePushMessages()");
        if (boss_reliveMsgInfo != null && boss_reliveMsgInfo.Count > 0)
        {
            LoggerHelper.Info("==>BossRelivePushMessages==>boss_reliveMsgInfo.Length:" + boss_reliveMsgInfo.Count);
            DateTime newDate = DateTime.Now;
            for (int i = 0; i < boss_reliveMsgInfo.Count; i++)
            {
                PushBossMsgInfo pbmi = new PushBossMsgInfo();
                pbmi = boss_reliveMsgInfo[i];
                if (pbmi.type == 3)
                {
                    // Both values are file times, so the difference is in 100-nanosecond units; an
                    // entry whose moment has passed gives zero or less and is skipped.
                    long deletaTime = pbmi.deletaseconds - newDate.ToFileTime();
                    if (deletaTime > 0)
                    {
                        // Dividing by 10,000,000 turns ticks into whole seconds, truncating:
                        // 905,000,000 ticks become 90 seconds.
                        int deletaSecondsTime = (int)(deletaTime / 10000000);
                        LoggerHelper.Info(" id => " + pbmi.id + "  title => " + pbmi.title + "  pbmi.content => " + pbmi.content + "  deletaSecondsTime => " + deletaSecondsTime);
                        if (pushMessage != null)
                        {
                            LoggerHelper.Info("==> BossRelivePushMessages Set Push Boss Msg ");
                            LoggerHelper.Info(" id => " + pbmi.id + "  title => " + pbmi.title + "  pbmi.content => " + pbmi.content + "  deletaSecondsTime => " + deletaSecondsTime);
                            pushMessage.NotificationMessageBySeconds(pbmi.id, pbmi.title, pbmi.content, deletaSecondsTime);
                        }
                        else
                        {
                            LoggerHelper.Error("==>BossRelivePushMessages == null");
                        }
                    }
                }
            }
        }
        else
        {
            LoggerHelper.Info("==>PushMessagesSystemManager.instance == null || SystemManager.instance.boss_reliveMsgInfo.Count == 0:");
        }
    }

    /// <summary>
    /// Unity calls this on both pause and resume; only the pause schedules the boss notifications,
    /// and resume does nothing here.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        LoggerHelper.Info("==>MyProject==>paused:" + paused);
        if (paused)
        {
            BossRelivePushMessages();
        }
    }
}
