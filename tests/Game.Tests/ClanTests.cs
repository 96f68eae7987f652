/*
 * Tests the clan screen two ways. The first runs the Player process against a scripted server,
 * feeding it click, dump and wait commands and checking that the printed dumps appear in order.
 * The script is built from the Ply, Applies and Log string helpers. The second works in-process:
 * it pushes encoded server messages through InGame and checks which requests SentRequests
 * captures. In both, messages must arrive in a set order: the screen exists and the clan state is
 * pushed before the window opens. The scripted server answers only requests whose "when" fields
 * match, so the clicks have to produce exactly those values.
 */
using System;
using System.Collections.Generic;
using NetSocket;
using NetSocket.Request;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Clan: the clan screen's list of clans, applications, donation, log and member actions, through the Player against the
    /// server stand-in, and the rules of the first commit's parts in-process (what they send read back from a loopback socket).
    /// </summary>
    public class ClanTests
    {
        /// <summary>
        /// Tip is dumped once, after the donations; Ok confirms the dialogs that the appoint and
        /// kick actions open.
        /// </summary>
        const string Clan = "UI Root/Camera/Pad_Clan", Tip = "UIToolTipManager/UIToolPopTip", Ok = "UIToolTipManager/UIToolDialogTip/queding";

        /// <summary>A clan member (s2c_get_clan_plys_res): cid, clanc, carr 2, level, contribution, online, name.</summary>
        static string Ply(uint cid, uint clanc, uint lvl, string name)
        {
            // Returns a comma-joined piece of a fields array, not a message; the caller places
            // several inside s2c_get_clan_plys_res after its three 10-bit counts. For example,
            // Ply(20009, 4, 50, "天機子") encodes cid 20009 in 24 bits, clanc 4 in 3 bits and level
            // 50 in 10 bits; the name is inserted as is.
            return "[\"uint\", 24, " + cid + "], [\"uint\", 3, " + clanc + "], [\"uint\", 4, 2], [\"uint\", 5, 0], [\"uint\", 10, " + lvl +
                "], [\"uint\", 32, 0], [\"absent\", 2], [\"uint\", 32, 0], [\"uint\", 32, 0], [\"str\", \"" + name + "\"]";
        }

        /// <summary>
        /// Builds a whole s2c_join_clan_req message; only cid and name vary, and the other fields
        /// match the layout the in-process test writes by hand.
        /// </summary>
        static string Applies(uint cid, string name)
        {
            return "{ \"type\": 50211, \"name\": \"s2c_join_clan_req\", \"fields\": [ [\"uint\", 24, " + cid +
                "], [\"uint\", 4, 2], [\"uint\", 5, 0], [\"uint\", 1, 1], [\"uint\", 10, 28], [\"str\", \"" + name + "\"], [\"uint\", 2, 1] ] }";
        }

        static string Log(params string[] lines)
        {
            // The 8-bit count is taken from lines.Length, so it always matches the number of
            // entries that follow.
            string f = "[\"uint\", 8, " + lines.Length + "]";
            // Each line is a pair: the same fixed 32-bit value, then its string. For example,
            // Log("a", "b") gives [uint 8 2], [uint 32 …], [str a], [uint 32 …], [str b].
            foreach (string l in lines) f += ", [\"uint\", 32, 1765000000], [\"str\", \"" + l + "\"]";
            // The refusal answer reuses this helper with three lines, so the log screen is
            // refilled from the newest list rather than appended to.
            return "{ \"type\": 50303, \"name\": \"s2c_clan_logs\", \"fields\": [ " + f + " ] }";
        }

        /// <summary>
        /// Entering the map brings 1 500 000 gold (auction money) and three clans to join (301 龍門 level 2, 302 凌霄閣 level 1,
        /// 303 天下會 level 3). Applying to 302 is approved; the clan's info (level 1) and members (leader 天機子, 英雄, 路人甲)
        /// come, 天機子 hands the lead to 英雄,
        /// 路人乙 and 路人丙 apply, and the log has two lines. Approving 路人乙 makes him a member; refusing 路人丙 adds a log line;
        /// a donation is answered with 100 contribution; appointing 路人甲 makes him 長老; kicking him removes him. A system
        /// chat line comes on entering; a private line "/天機子 " is echoed back; asking for 天機子's info answers it.
        /// </summary>
        static readonly string RunScript = @"{
          ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
          ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
          ""security"": { ""type"": 1, ""key"": ""abc123"" },
          ""requests"": [ " + ItemsTests.LoginAndRole + @"
            { ""type"": 10022, ""send"": [ " + ItemsTests.MapChange + @",
              { ""type"": 50204, ""name"": ""s2c_fetch_auc_money_res"", ""fields"": [ [""present""], [""uint"", 32, 1500000], [""absent""] ] },
              { ""type"": 50302, ""name"": ""s2c_get_clan_list_res"", ""fields"": [ [""uint"", 10, 3],
                [""uint"", 20, 301], [""uint"", 10, 2], [""uint"", 2, 1], [""uint"", 10, 12], [""str"", ""張三""], [""str"", ""龍門""],
                [""uint"", 20, 302], [""uint"", 10, 1], [""uint"", 2, 2], [""uint"", 10, 30], [""str"", ""天機子""], [""str"", ""凌霄閣""],
                [""uint"", 20, 303], [""uint"", 10, 3], [""uint"", 2, 1], [""uint"", 10, 45], [""str"", ""李四""], [""str"", ""天下會""] ] },
              { ""type"": 50160, ""name"": ""s2c_chat_msg"", ""fields"": [ [""uint"", 4, 6], [""absent"", 5], [""str"", ""歡迎來到墨香""] ] } ] },
            { ""type"": 10102, ""name"": ""c2s_join_clan"", ""when"": [ [""uint"", 20, 302] ], ""send"": [
              { ""type"": 50213, ""name"": ""s2c_join_clan"", ""fields"": [ [""uint"", 20, 302], [""str"", ""凌霄閣""] ] } ] },
            { ""type"": 10108, ""name"": ""c2s_get_clan_info"", ""send"": [
              { ""type"": 50216, ""name"": ""s2c_clan_info_change"", ""fields"": [ [""absent"", 2], [""present""], [""uint"", 10, 1], [""absent"", 24] ] } ] },
            { ""type"": 10109, ""name"": ""c2s_get_clan_plys"", ""send"": [
              { ""type"": 50301, ""name"": ""s2c_get_clan_plys_res"", ""fields"": [ [""uint"", 10, 3], [""uint"", 10, 0], [""uint"", 10, 3], " +
                Ply(20009, 4, 50, "天機子") + ", " + Ply(20001, 0, 60, "英雄") + ", " + Ply(20002, 0, 28, "路人甲") + @" ] },
              { ""type"": 50217, ""name"": ""s2c_change_ply_clanc"", ""fields"": [ [""uint"", 24, 20009], [""uint"", 3, 0], [""absent"", 2], [""str"", ""天機子""] ] },
              { ""type"": 50217, ""name"": ""s2c_change_ply_clanc"", ""fields"": [ [""uint"", 24, 20001], [""uint"", 3, 4], [""absent"", 2], [""str"", ""英雄""] ] },
              " + Applies(20003, "路人乙") + ", " + Applies(20004, "路人丙") + ", " + Log("天機子創建了軍團", "英雄加入了軍團") + @" ] },
            { ""type"": 10103, ""name"": ""c2s_aprov_join_clan"", ""when"": [ [""uint"", 24, 20003], [""bool"", true] ], ""send"": [
              { ""type"": 50212, ""name"": ""s2c_pl_join_clan"", ""fields"": [ [""uint"", 24, 20003], [""uint"", 3, 0], [""uint"", 4, 2], [""uint"", 5, 0],
                [""uint"", 10, 28], [""uint"", 32, 0], [""absent""], [""str"", ""路人乙""] ] } ] },
            { ""type"": 10103, ""name"": ""c2s_aprov_join_clan"", ""when"": [ [""uint"", 24, 20004], [""bool"", false] ], ""send"": [
              " + Log("英雄拒絕了路人丙的申請", "天機子創建了軍團", "英雄加入了軍團") + @" ] },
            { ""type"": 10107, ""name"": ""c2s_clan_donate"", ""when"": [ [""bool"", true], [""uint"", 32, 1000000] ], ""send"": [
              { ""type"": 50215, ""name"": ""s2c_clan_donate_res"", ""fields"": [ [""present""], [""uint"", 32, 1000000], [""absent"", 3],
                [""uint"", 4, 0], [""uint"", 5, 0], [""uint"", 32, 0], [""uint"", 32, 1000000], [""uint"", 32, 100], [""uint"", 32, 100] ] } ] },
            { ""type"": 10106, ""name"": ""c2s_change_ply_clanc"", ""when"": [ [""uint"", 24, 20002], [""uint"", 3, 1] ], ""send"": [
              { ""type"": 50217, ""name"": ""s2c_change_ply_clanc"", ""fields"": [ [""uint"", 24, 20002], [""uint"", 3, 1], [""absent"", 2], [""str"", ""路人甲""] ] } ] },
            { ""type"": 10104, ""name"": ""c2s_kick_clan_ply"", ""when"": [ [""uint"", 24, 20002] ], ""send"": [
              { ""type"": 50214, ""name"": ""s2c_pl_leave_clan"", ""fields"": [ [""uint"", 24, 20002], [""bool"", true], [""absent""] ] } ] },
            { ""type"": 10905, ""name"": ""c2s_query_ply_info"", ""when"": [ [""uint"", 32, 20009] ], ""send"": [
              { ""type"": 50072, ""name"": ""s2c_query_ply_info_res"", ""fields"": [ [""uint"", 32, 20009], [""str"", ""天機子""], [""uint"", 16, 50], [""uint"", 4, 2],
                [""uint"", 4, 2], [""uint"", 8, 0], [""uint"", 2, 0], [""uint"", 32, 8888], [""absent"", 4] ] } ] },
            { ""type"": 10013, ""name"": ""c2s_chat_msg"", ""when"": [ [""uint"", 4, 7], [""str"", ""/天機子 ""] ], ""send"": [
              { ""type"": 50160, ""name"": ""s2c_chat_msg"", ""fields"": [ [""uint"", 4, 7], [""present""], [""uint"", 24, 20001], [""uint"", 4, 1], [""uint"", 2, 1],
                [""uint"", 2, 1], [""uint"", 4, 1], [""absent"", 5], [""str"", ""英雄""], [""absent"", 4], [""str"", ""/天機子 ""] ] } ] }
          ]
        }";

        [Fact]
        public void Run_ApplyThenAsLeaderApproveRefuseDonateReadTheLogAppointKickThenChatToAndViewAMember()
        {
            // Path prefixes for the members page and its donate and action (fun) panels; Room is
            // the chat room the 私聊 action opens.
            const string M = Clan + "/members", D = M + "/donate", F = M + "/fun", Room = "UI Root/Camera/Pad_ChatRoom";
            // Every run starts with the shared login and map-entry commands, which the script's
            // LoginAndRole and MapChange entries answer.
            var commands = new List<string>(ItemsTests.EnterTheGame());
            // Row indexes follow the member list as it changes. The refusal clicks row 0 again
            // because approving 路人乙 removed him from the applications. Row 2 is 路人甲 both for the
            // appointment and the kick, and row 0 is 天機子 for the chat and the info check. The
            // chat's send is clicked with no typed text because the 私聊 action has already filled
            // in "/天機子 ", which is the exact message the script waits for.
            commands.AddRange(new[]
            {
                "click UI Root/Camera/Pad_MainGUI/top/btn_clan", "dump " + Clan + "/noClan/clans",
                "click " + Clan + "/noClan/clans/grid/1/btn_join", "wait 1", "dump " + M + "/scroll",
                "click " + M + "/tabs/ClanApply", "dump " + M + "/apply",
                "click " + M + "/apply/grid/0/agree", "wait 1", "dump " + M + "/apply",
                "click " + M + "/apply/grid/0/disagree", "wait 3",           // the earlier tips expire (3 s)
                "click " + M + "/tabs/ClanDonate", "dump " + D + "/leftGold", "click " + D + "/btn_gold300",
                "click " + D + "/btn_gold100", "wait 1", "dump " + Tip, "dump " + D + "/history",
                "click " + M + "/tabs/ClanLog", "dump " + M + "/log",
                "click " + M + "/tabs/ClanMember", "click " + M + "/scroll/grid/2/btn_fun", "dump " + F,
                "click " + F + "/leader/btn_job", "click " + F + "/appoint/btn_zhanglao", "click " + Ok, "wait 1", "dump " + M + "/scroll/grid/2",
                "click " + M + "/scroll/grid/2/btn_fun", "click " + F + "/leader/btn_kick", "click " + Ok, "wait 1", "dump " + M + "/scroll",
                "click " + M + "/scroll/grid/0/btn_fun", "click " + F + "/leader/btn_chat", "click " + Room + "/btn_send", "wait 1", "dump " + Room,
                "click " + Room + "/btn_close", "click UI Root/Camera/Pad_MainGUI/top/btn_clan", "click " + M + "/scroll/grid/0/btn_fun",
                "click " + F + "/leader/btn_check", "wait 1", "dump UI Root/Camera/Pad_RoleInfo", "click UI Root/Camera/Pad_RoleInfo/btn_close",
                "dump " + M + "/scroll",
            });
            // Blocks until the Player quits, and throws if either output stream shows an
            // exception, so the checks below only see runs that finished cleanly.
            var run = ClientRun.Start(RunScript, commands.ToArray());
            Assert.DoesNotContain("error:", run.Out);
            Assert.DoesNotContain("Exception", run.Log);
            // InOrder only needs each string to occur after the one before it, with anything in
            // between. The count colour follows fullness: 凌霄閣 at level 1 with 30 of 30 members
            // prints [ff0000], while 12/40 and 45/50 print [00ff00].
            ItemsTests.InOrder(run.Out,
                "name  [UILabel \"龍門\"]", "leader  [UILabel \"張三\"]", "count  [UILabel \"[00ff00]12/40\"]",     // three clans to join
                "name  [UILabel \"凌霄閣\"]", "leader  [UILabel \"天機子\"]", "count  [UILabel \"[ff0000]30/30\"]",
                "name  [UILabel \"天下會\"]", "leader  [UILabel \"李四\"]", "count  [UILabel \"[00ff00]45/50\"]",
                "job  [UILabel \"成員\"]", "name  [UILabel \"天機子\"]",                                          // joined 凌霄閣: lead handed over
                "job  [UILabel \"[ffd700]團長[-]\"]", "name  [UILabel \"英雄\"]", "name  [UILabel \"路人甲\"]",
                "name  [UILabel \"路人乙\"]", "agree", "name  [UILabel \"路人丙\"]", "agree",                      // two applications
                "name  [UILabel \"路人丙\"]",                                                                    // 路人乙 approved
                "leftGold  [UILabel \"今日還可捐獻100W\"]",
                "金幣不足300萬\\n捐獻成功，貢獻+100\"]", "history  [UILabel \"100\"]",     // 1.5M gold: 300萬 refused, 100萬 given
                "value  [UILabel \"英雄拒絕了路人丙的申請\"]", "value  [UILabel \"天機子創建了軍團\"]",            // the log
                "leader", "name  [UILabel \"路人甲\"]", "btn_job", "btn_kick",                                       // 路人甲's actions
                "job  [UILabel \"長老\"]", "name  [UILabel \"路人甲\"]",                                           // appointed
                "type  [UISprite sprite=私聊]", "我[-][/u]:[FFFFFF]/天機子 \"]", "privateName  [UILabel \"天機子\"]",   // 私聊: "/天機子 " sent on 7
                "name  [UILabel \"天機子\"]", "level  [UILabel \"50\"]", "combpt  [UILabel \"8888\"]");             // 查看: his info
            // The search starts at the chat room's dump. The system line that came on entering is
            // not shown there, only the echoed private line, so no line1 row exists; if the dump
            // were missing, IndexOf would give -1 and Substring would throw.
            Assert.DoesNotContain("line1", run.Out.Substring(run.Out.IndexOf("\nPad_ChatRoom\n", StringComparison.Ordinal)));   // the private tab only
            // The last "scroll" in the output belongs to the final members dump, taken after both
            // the approval and the kick.
            string members = run.Out.Substring(run.Out.LastIndexOf("scroll", StringComparison.Ordinal));
            Assert.Contains("路人乙", members);                                                                   // approved
            Assert.DoesNotContain("路人甲", members);                                                             // kicked
        }
        /// <summary>
        /// Unlike the run's clicks, this neither checks that the object is shown nor advances a
        /// frame; it only asserts that some handler took OnClick, and the path is the failure
        /// message.
        /// </summary>
        static void Click(Component screen, string path)
        {
            Assert.True(EngineLoop.SendMessage(screen.transform.Find(path).gameObject, "OnClick", null), path);
        }

        /// <summary>
        /// Pushes a donation answer in which gold fills both 32-bit donation fields and the last
        /// two fields are zero, so the screen takes gold as today's total without any contribution
        /// change.
        /// </summary>
        static void MyDonationToday(uint gold)
        {
            InGame.Push<s2c_clan_donate_res>(w =>
            {
                w.write_bool(true); w.write_uint(gold, 32); w.write_bool(false); w.write_bool(false); w.write_bool(false);
                w.write_uint(0, 4); w.write_uint(0, 5); w.write_uint(0, 32); w.write_uint(gold, 32); w.write_uint(0, 32); w.write_uint(0, 32);
            });
        }

        [Fact]
        public void Rules_AMemberWithoutAPostCannotApproveOrKick_AndGoldBeyondWhatIHaveOrTheDaysLimitIsNotSent()
        {
            using (var client = new InGame())
            using (var sent = new SentRequests())
            {
                ClanPanel clan = client.Screen<ClanPanel>("UI/Pad_Clan");
                InGame.Set(client.Gui, "_ClanPanel", clan);
                // Requests that the join itself sends go into this During call and are dropped, so
                // each later During sees only what its own clicks send.
                sent.During(() => InGame.Push<s2c_join_clan>(w => { w.write_uint(302, 20); w.write_str("凌霄閣"); }));   // approved: no post
                // Two false flags, then a present clan level of 1 in 10 bits, the same start as
                // the script's s2c_clan_info_change.
                InGame.Push<s2c_clan_info_change>(w => { w.write_bool(false); w.write_bool(false); w.write_bool(true); w.write_uint(1, 10); });
                InGame.Push<s2c_get_clan_plys_res>(w =>
                {
                    // Three 10-bit counts as in the script's member list; the first and third are
                    // the number of rows written below.
                    w.write_uint(2, 10); w.write_uint(0, 10); w.write_uint(2, 10);
                    // 天機子 has clanc 4, which the run shows as 團長; 英雄 has clanc 0, shown as 成員 and
                    // holding no post.
                    foreach (var p in new[] { Tuple.Create(20009u, 4u, "天機子"), Tuple.Create(20001u, 0u, "英雄") })
                    {
                        w.write_uint(p.Item1, 24); w.write_uint(p.Item2, 3); w.write_uint(2, 4); w.write_uint(0, 5); w.write_uint(50, 10);
                        w.write_uint(0, 32); w.write_bool(false); w.write_bool(false); w.write_uint(0, 32); w.write_uint(0, 32); w.write_str(p.Item3);
                    }
                });
                InGame.Push<s2c_join_clan_req>(w =>
                {
                    // Same field layout as Applies, written straight to the wire.
                    w.write_uint(20003, 24); w.write_uint(2, 4); w.write_uint(0, 5); w.write_uint(1, 1); w.write_uint(28, 10); w.write_str("路人乙"); w.write_uint(1, 2);
                });
                // Opened only after the clan state is in place, so the first drawing already holds
                // the members and the application.
                GUIManager.OpenWindow(open_window_type.ClanPanel, true);

                // Without a post, the application row shows the grey agree in place of the
                // clickable one.
                Click(clan, "members/tabs/ClanApply");                       // the application: greyed, nothing to click
                Transform row = clan.applyGrid.transform.GetChild(0);
                Assert.False(row.Find("agree").gameObject.activeSelf);
                Assert.True(row.Find("greyagree").gameObject.activeSelf);

                // Row 0 is the leader; the fun panel shows its member set, not the leader set with
                // job and kick.
                Click(clan, "members/tabs/ClanMember");                      // the leader's row: only friend, chat, info
                Click(clan, "members/scroll/grid/0/btn_fun");
                Transform fun = clan.transform.Find("members/fun");
                Assert.True(fun.Find("member").gameObject.activeSelf);
                Assert.Equal("天機子", fun.Find("member/name").GetComponent<UILabel>().text);
                Assert.False(fun.Find("leader").gameObject.activeSelf);

                // No auction money has been pushed yet, so the gold held is zero.
                Click(clan, "members/tabs/ClanDonate");                      // no gold: 100萬 refused, nothing chosen
                // Refused before sending: the tip uses the goldinsuff100_100 text.
                Assert.Empty(sent.During(() => Click(clan, "members/donate/btn_gold100")));
                Assert.EndsWith(client.Text("donategold", "goldinsuff100_100"), client.PopTip());
                // Raising the amount once and giving also sends nothing, with the cantdongold tip;
                // PopTip is checked with EndsWith because only the tip's end is compared.
                Assert.Empty(sent.During(() => { Click(clan, "members/donate/btn_goldPlus"); Click(clan, "members/donate/btn_gold"); }));
                Assert.EndsWith(client.Text("donategold", "cantdongold"), client.PopTip());

                // 1 500 000 gold now, in the same layout as the script's s2c_fetch_auc_money_res.
                InGame.Push<s2c_fetch_auc_money_res>(w => { w.write_bool(true); w.write_uint(1500000, 32); w.write_bool(false); });
                MyDonationToday(600000);                                     // 1.5M gold, 40萬 left of today's 100萬
                // With 600 000 already given, 400 000 of the 1 000 000 daily limit is left, so
                // 100萬 is refused with the goldinsuff100 tip even though the gold would cover it.
                Assert.Empty(sent.During(() => Click(clan, "members/donate/btn_gold100")));
                Assert.EndsWith(client.Text("donategold", "goldinsuff100"), client.PopTip());
                // One raise then give sends exactly one c2s_clan_donate; 100 000 fits within both
                // the 1 500 000 held and the 400 000 left today.
                c2s_clan_donate give = SentRequests.Single<c2s_clan_donate>(sent.During(() =>
                {
                    Click(clan, "members/donate/btn_goldPlus"); Click(clan, "members/donate/btn_gold");
                }));
                Assert.Equal(100000, give.gld);
                // Fails if the game logged any error during the whole sequence.
                client.NoErrors();
            }
        }
    }
}
