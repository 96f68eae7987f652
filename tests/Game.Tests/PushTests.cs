using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Push notifications: the day's activity reminders (PushMesManager) and boss revival reminders
    /// (BossPushMesMgr), scheduled on the phone's side (the Android stand-in records them) when the game is paused.</summary>
    public class PushTests
    {
        /// <summary>
        /// No accounts are needed, because this run never logs in.
        /// </summary>
        const string Script = @"{ ""accounts"": [], ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ] }";

        [Fact]
        public void PauseSchedulesTheDaysRemindersAndResumeClearsThem()
        {
            // the push table (assets/server/AssetBundles/PushMesConfig.txt) is fetched during the update step
            var run = ClientRun.Start(Script, "wait 2", "pause", "resume");
            string log = run.Log;
            // This index marks where scheduling happened; every StopAlarmById checked below must
            // appear after it in the log.
            int scheduled = log.IndexOf("currentActivity.NotificationMessageByHour(101, 墨香, 世界BOSS即将降临，少侠速来挑战！, 12, 0)");
            Assert.True(scheduled >= 0, log);
            Assert.Contains("NotificationMessageByHour(103, 墨香, 每日答题已开启，答对有好礼！, 18, 30)", log);
            Assert.Contains("NotificationMessageBySeconds(104, 墨香, 少侠离开一小时了，江湖还在等你回来！, 3600)", log);
            foreach (int id in new[] { 101, 102, 103, 104 })
                Assert.True(log.IndexOf("currentActivity.StopAlarmById(" + id + ")") > scheduled, "reminder " + id + " not cleared on resume");
        }

        [Fact]
        public void BossRevivalIsScheduledOnPauseWithItsLatestTimeOnly()
        {
            var go = new GameObject("BossPushMesMgr");
            try
            {
                var mgr = go.AddComponent<BossPushMesMgr>();
                mgr.InsertBossRelivePushMsgInfo("炎魔", "落日谷", 600);
                mgr.InsertBossRelivePushMsgInfo("炎魔", "落日谷", 1200);   // recorded again: the new time replaces the old
                mgr.InsertBossRelivePushMsgInfo("狼王", "落日谷", -30);    // already back: nothing to remind of
                // Only the calls made from here on count, so the Single below sees just this
                // pause's notifications.
                int before = AndroidJavaObject.Calls.Count;

                EngineLoop.SendApplicationPause(true);

                AndroidJavaCall call = Assert.Single(AndroidJavaObject.Calls.Skip(before), c => c.Method.StartsWith("Notification"));
                Assert.Equal("NotificationMessageBySeconds", call.Method);
                Assert.Equal("墨香", call.Args[1]);
                Assert.Equal("BOSS炎魔出现在落日谷速速来抢！", call.Args[2]);
                // The seconds left are counted at pause time, so a few seconds may already have
                // gone from the 1200.
                Assert.InRange((int)call.Args[3], 1195, 1200);
            }
            finally
            {
                // The destroy is in the finally so that a failed assertion does not leave the
                // manager in the scene for later tests.
                Object.DestroyImmediate(go);
            }
        }
    }
}
