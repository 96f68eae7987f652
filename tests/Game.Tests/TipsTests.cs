/*
 * Tests the tip manager's floating, scrolling and dialog tips, and runs a full client through a
 * server drop and reconnect. Each test instance subscribes to Unity's log and builds the managers'
 * object in its constructor; Dispose unsubscribes and destroys that object and any tip manager.
 * Frames advances the engine loop in fixed 1/30 s steps so Update drives the tips, and Click
 * delivers an OnClick message to a tip's button. Errors and exceptions logged during a test are
 * collected, and most tests assert that none were.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Tips and dialogs: UIToolTipManager creates each tip from its layout (assets/Resources/UI/Tips) and its Update drives the
    /// floating and scrolling notices, frame by frame, as in the game; clicks go to the tips' buttons as NGUI delivers them.
    /// The reconnect offer after the server drops the connection is run end to end (Player + server stand-in).
    /// </summary>
    public class TipsTests : IDisposable
    {
        /// <summary>
        /// Holds the text of each Error or Exception log entry received while this instance is
        /// subscribed; warnings and ordinary logs are not kept.
        /// </summary>
        readonly List<string> _errors = new List<string>();
        readonly GameObject _managers;

        public TipsTests()
        {
            // Subscribed before the managers are built, so errors logged while they start up are
            // collected too.
            Application.logMessageReceived += OnLog;
            // the managers' object of the game scene: the game manager with its audio (the tips' click sound)
            _managers = new GameObject("ManagerControl");
            // The object is inactive while both components are added, so neither component's Awake
            // runs until both are attached.
            _managers.SetActive(false);
            _managers.AddComponent<Audio.AudioManager>();
            _managers.AddComponent<GameManager>();
            _managers.SetActive(true);
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            // The tip manager is found by type rather than held in a field, so it is destroyed on
            // its own here along with the managers' object.
            UIToolTipManager tips = UnityEngine.Object.FindObjectOfType<UIToolTipManager>();
            if (tips != null) UnityEngine.Object.DestroyImmediate(tips.gameObject);
            UnityEngine.Object.DestroyImmediate(_managers);
        }

        void OnLog(string text, string stack, LogType type)
        {
            if (type == LogType.Error || type == LogType.Exception) _errors.Add(text);
        }

        static void Frames(int n)
        {
            // Each step is 1/30 s of game time, so Frames(30) advances about one second.
            for (int i = 0; i < n; i++) EngineLoop.Frame(1f / 30f);
        }

        static void Click(Component tip, string path)
        {
            // Find takes a slash-separated path under the tip; a missing child makes the
            // gameObject access throw and fails the test.
            GameObject button = tip.transform.Find(path).gameObject;
            // Only a shown button is clicked, as NGUI would not deliver a click to a hidden one;
            // the send must also report that it was delivered.
            Assert.True(button.activeInHierarchy, path + " is not shown");
            Assert.True(EngineLoop.SendMessage(button, "OnClick", null));
        }

        // login answers one role (cid 20001); select → begin change map; end change map → map 100.
        // 4 s after each login the server pushes an error code (the client's system notice), 1 s later it drops the connection.
        const string DropScript = @"{
          ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
          ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
          ""security"": { ""type"": 1, ""key"": ""abc123"" },
          ""requests"": [
            { ""type"": 10001, ""send"": [ { ""type"": 50050, ""fields"": [
              [""int"", 8, 0],
              [""present""], [""uint"", 4, 1],
                [""uint"", 32, 20001], [""str"", ""英雄""], [""uint"", 2, 1], [""uint"", 4, 1], [""uint"", 8, 30], [""uint"", 16, 1],
                [""uint"", 4, 1], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 8, 0], [""uint"", 32, 0],
                [""bool"", false], [""bool"", false], [""uint"", 5, 0],
              [""present""], [""now_s"", 32], [""now_ms"", 10] ] } ] },
            { ""type"": 10044, ""send"": [ { ""type"": 50057, ""fields"": [ [""int"", 16, 0] ] } ] },
            { ""type"": 10022, ""send"": [ { ""type"": 50058, ""fields"": [
              [""uint"", 12, 100], [""uint"", 12, 7], [""uint"", 4, 0], [""uint"", 15, 5000], [""uint"", 15, 4000],
              [""uint"", 10, 500], [""uint"", 32, 1000], [""uint"", 24, 500], [""bool"", false], [""absent"", 2] ] } ] }
          ],
          ""push"": [
            { ""after"": 4, ""send"": [ { ""type"": 50231, ""name"": ""s2c_err_msg"", ""fields"": [ [""int"", 16, -2022] ] } ] },
            { ""after"": 5, ""close"": true }
          ]
        }";

        [Fact]
        public void InGame_ServerNoticeShows_ADropOffersReconnect_ReconnectEntersAgain_CancelGoesBackToLogin()
        {
            // L and D are the hierarchy prefixes of the login panel and the dialog tip, used to
            // build the script's click and dump paths.
            const string L = "UI Root/Camera/LoginPanel", D = "UIToolTipManager/UIToolDialogTip";
            // Waits are in seconds of game time. Clicking queding on the first offer logs in
            // again, which brings a second notice and drop. Clicking quxiao on the second offer
            // cancels, and the last dump shows the screen after it.
            var run = ClientRun.Start(DropScript,
                "wait 2", "click " + L + "/sdklogin/btn_start", "wait 1",
                "type " + L + "/login/username test", "type " + L + "/login/password 123", "click " + L + "/login/btn_login", "wait 2",
                "click " + L + "/agreement_confirm/agree", "click " + L + "/notice/btn_close", "wait 1",
                "click " + L + "/waitPanel/btn_quick", "wait 3",
                "click UI Root/Camera/CharacterBuilder/choose/btn_enter", "wait 1.5",
                "dump UIToolTipManager/UIToolPopTip", "wait 1.5",
                "dump " + D, "click " + D + "/queding", "wait 2",
                "dump UIToolTipManager", "wait 4",
                "dump " + D, "click " + D + "/quxiao", "wait 3",
                "dump UI Root/Camera");
            const string Offer = "labTitle  [UILabel \"與伺服器的連接已斷開，是否重新連接？\"]";
            Assert.Contains("labInfo  [UILabel \"軍團名稱不能為空，且不能超過16個字\"]", run.Out);   // the pushed error code's text
            // The second search starts one character past the first match, so the same offer is
            // not counted twice.
            int first = run.Out.IndexOf(Offer), second = run.Out.IndexOf(Offer, first + 1);
            Assert.True(first >= 0 && second > first, "the reconnect offer was not shown after each drop:\n" + run.Out);
            Assert.Contains("Label  [UILabel \"重新連接\"]", run.Out);
            // Between the two offers no dump lists the dialog at the two-space child indent, so
            // the first dialog was closed after the reconnect.
            Assert.DoesNotContain("\n  UIToolDialogTip", run.Out.Substring(first, second - first));   // closed once reconnected
            Assert.Contains("Mapchange: from_id:100  to_id:100", run.Log);                  // reconnected and entered the map again
            // The text from the second offer onward holds the dump taken after cancel.
            string end = run.Out.Substring(second);
            Assert.Contains("LoginPanel", end);                                              // cancel: back to the login screen
            Assert.DoesNotContain("Pad_MainGUI", end);
        }

        [Fact]
        public void PopTips_ShowTheLastThreeInArrivalOrder_MoneyWithItsIcon_MsgBoxAsDialog()
        {
            // Instance is used without further setup here; Dispose removes whatever manager it
            // yields.
            UIToolTipManager tips = UIToolTipManager.Instance;
            // Four middle messages are sent, while the pop tip shows three lines.
            foreach (string m in new[] { "一", "二", "三", "四" }) tips.ShowPopTipMessage(m, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            // The third argument picks the money line's icon: 1 shows 铜钱 and 2 shows 元宝, as
            // asserted below. The third icon stays hidden because only two money lines exist.
            tips.ShowPopTipMessage("+500", PopTipMsgType.SYSMSG_TYPE_MIDMSG, 1);
            tips.ShowPopTipMessage("+20", PopTipMsgType.SYSMSG_TYPE_MIDMSG, 2);
            tips.ShowPopTipMessage("背包已滿", PopTipMsgType.SYSMSG_TYPE_MSGBOX);
            // One frame is run before checking, since the tips are laid out in Update.
            Frames(1);

            UIToolPopTip pop = tips.ToolPopTip;
            Assert.True(pop.gameObject.activeSelf);
            Assert.Equal("二\n三\n四", pop.labInfo.text);              // the oldest of four is dropped, order kept
            Assert.Equal("+500\n+20", pop.MoneyInfo.text);
            Assert.Equal("铜钱", pop.Icon[0].spriteName);
            Assert.Equal("元宝", pop.Icon[1].spriteName);
            Assert.False(pop.Icon[2].gameObject.activeSelf);
            Assert.DoesNotContain("背包已滿", pop.labInfo.text);        // a message-box message is a dialog, not a floating line
            Assert.True(tips.ToolDialogTip.gameObject.activeSelf);
            Assert.Equal("背包已滿", tips.ToolDialogTip.labTitle.text);
            tips.ShowPopTipMessage("{甲}", PopTipMsgType.SYSMSG_TYPE_MIDMSG);         // braces in a message are shown as they are
            tips.ShowPopTipMessage("五", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            Frames(1);
            // Two more lines push out 二 and 三: from 二, 三, 四 plus {甲} and 五, the last three are 四,
            // {甲}, 五.
            Assert.Equal("四\n{甲}\n五", pop.labInfo.text);
            Assert.Empty(_errors);
        }

        [Fact]
        public void RollTip_ScrollsItsTextTheGivenNumberOfTimesThenHides()
        {
            UIToolTipManager tips = UIToolTipManager.Instance;
            // The second argument is the number of times the text scrolls before the tip hides.
            tips.ShowRollTipMessage("今晚八點攻城戰", 2);
            UIToolRollTip roll = tips.ToolRollTip;
            int passes = 0;
            string last = string.Empty;
            // The loop runs at least one frame, then stops once the tip hides or after 2000 frames
            // (about 67 s), so a tip that never hides fails instead of hanging.
            for (int f = 0; f < 2000 && (f == 0 || roll.gameObject.activeSelf); f++)
            {
                Frames(1);
                // A pass is counted only on the frame the label changes to the full text. Two
                // passes are counted only if the label shows other text between them.
                if (roll.labInfo.text == "今晚八點攻城戰" && last != roll.labInfo.text) passes++;
                last = roll.labInfo.text;
            }
            Assert.Equal(2, passes);
            Assert.False(roll.gameObject.activeSelf);
            Assert.Empty(_errors);
        }

        [Fact]
        public void Dialogs_RunTheClickedButtonsCallbackOnly_AndForgetTheLastDialogsCallbacks()
        {
            UIToolTipManager tips = UIToolTipManager.Instance;
            var ran = new List<string>();
            // The escaped "\\n" is a backslash and n in the string; the title is expected to show
            // it as Environment.NewLine.
            tips.ShowDialogTip("連接已斷開\\n是否重新連接？", () => ran.Add("sure"), () => ran.Add("cancel"), true, "重新連接", "返回登錄");
            UIToolDialogTip dialog = tips.ToolDialogTip;
            Assert.Equal("連接已斷開" + Environment.NewLine + "是否重新連接？", dialog.labTitle.text);
            Assert.Equal("重新連接", dialog.sureLabel.text);
            Assert.Equal("返回登錄", dialog.cacelLabel.text);
            // With a cancel action given, the close button is hidden.
            Assert.False(dialog.guanbi.activeSelf);
            Click(dialog, "queding");
            Assert.Equal(new[] { "sure" }, ran);
            Assert.False(dialog.gameObject.activeSelf);

            // The same dialog object is reused, so clicking quxiao adds only cancel2. The first
            // dialog's cancel is not run again.
            tips.ShowDialogTip("確定退出？", () => ran.Add("sure2"), () => ran.Add("cancel2"), true);
            Click(dialog, "quxiao");
            Assert.Equal(new[] { "sure", "cancel2" }, ran);

            tips.ShowDialogTip("只有確定", () => ran.Add("sure3"), null);   // no cancel button: the close button, with nothing to run
            Assert.False(dialog.quxiao.activeSelf);
            // Closing runs neither sure3 nor any earlier callback.
            Click(dialog, "guanbi");
            Assert.Equal(new[] { "sure", "cancel2" }, ran);

            tips.ShowSystemTip("流暢度過低，是否切換到低設置？", () => ran.Add("sys-sure"), () => ran.Add("sys-cancel"));
            UIToolSystemTip system = tips.ToolSystemTip;
            Assert.Equal("流暢度過低，是否切換到低設置？", system.labTitle.text);
            // btnCancel runs the system tip's cancel action and hides the tip.
            Click(system, "btnCancel");
            Assert.Equal("sys-cancel", ran[ran.Count - 1]);
            Assert.False(system.gameObject.activeSelf);

            int count = ran.Count;
            tips.ShowSystemTip("切換到低設置？", () => ran.Add("sys-sure2"), null);   // no cancel action: the last one's is not run
            Click(system, "btnCancel");
            // The count is unchanged: neither the earlier sys-cancel nor sys-sure2 ran.
            Assert.Equal(count, ran.Count);
            Assert.Empty(_errors);
        }
    }
}
