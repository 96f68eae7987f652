/*
 * Tests game screens in two ways. In process, the constructor builds the managers, config and a
 * level-50 role, then reaches the Player's non-public map-scene builder by reflection; tests
 * dispatch server messages, open windows, click nodes frame by frame and capture the requests
 * sent. End to end, a client run plays click, wait and dump commands against a JSON server script,
 * and the dumped UI trees are checked for fragments in order. Ply assembles the scripts'
 * s2c_ply_msg entries from a field-layout string. Dispose undoes the global state the constructor
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MessageDispatch;
using NetSocket.Request;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The screens bound into GUIManager by the map scene (stubs/Player MapScreens), reached from their callers:
    /// the money bar, pushed messages and chat links (UrlTrigger "openui_…") in the running client; the branches those runs
    /// do not take through GUIManager.OpenWindow on the map scene the Player builds.
    /// </summary>
    public class ScreensTests : IDisposable
    {
        /// <summary>
        /// Collects every Unity log entry during the test, so assertions can look for messages such
        /// as the boss reminder.
        /// </summary>
        readonly List<string> _log = new List<string>();
        /// <summary>
        /// Everything created here that Dispose must destroy.
        /// </summary>
        readonly List<GameObject> _objects = new List<GameObject>();

        /// <summary>The game's managers and data as after choosing a level-50 role, and the map scene's screens.</summary>
        public ScreensTests()
        {
            // Application.logMessageReceived is a static event. Dispose has to unsubscribe, or
            // each finished test instance would keep receiving logs and stay alive.
            Application.logMessageReceived += OnLog;
            // Points the data folder at the test output's assets/persistent before DataBase is
            // initialised.
            EnginePaths.DataFolder = System.IO.Path.Combine(AppContext.BaseDirectory, "assets", "persistent");
            GameObject dbObject = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("DataBase"));
            _objects.Add(dbObject);
            DataBase db = dbObject.GetComponent<DataBase>();
            db.Initial(true);
            // Components are added while the object is inactive. Unity runs their Awake only on
            // activation at the later line, which comes after SystemManager.m_database has been
            // set.
            var managers = new GameObject("ManagerControl");
            managers.SetActive(false);
            _objects.Add(managers);
            foreach (Type t in new[] { typeof(PlatformSdkManager), typeof(Audio.AudioManager), typeof(APP), typeof(LuaPanelManager),
                typeof(SystemManager), typeof(GUIManager), typeof(GameManager), typeof(PlayerManager), typeof(BossPushMesMgr) })
                managers.AddComponent(t);
            managers.GetComponent<SystemManager>().m_database = db;
            managers.SetActive(true);
            // Local config is loaded first, then the client config, before any role data is set.
            LoadConfigManager.Instance.LoadFromLocal();
            LoadConfigManager.LoadClientConfig();
            GameDataManager.Dispos();
            // Gives each test a fresh bag, so items from an earlier test do not carry over.
            PlayerManager.bagPacks = new BagPacks();
            // characterInfo is static. The fields below make the shared role id 20001, level 50
            // and camp 0 for every screen built afterwards.
            RoleInfo me = PlayerManager.characterInfo;
            me.cid = 20001;
            me.level = 50;
            me.camp = 0;
            me.edu_equip = null; me.edu_weapon = null; me.edu_monster = null; me.edu_pet = null; me.edu_baobao = null;   // no educations yet
            // "Program, Player" is an assembly-qualified name, so Program is looked up in the
            // Player assembly. BuildMapScene is static and non-public, so it can only be invoked
            // by reflection.
            Type player = Type.GetType("Program, Player");
            player.GetMethod("BuildMapScene", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            // Adding the root means Dispose destroys the whole scene UI, not just the pad.
            _objects.Add(GUIManager.GetTreasure.transform.root.gameObject);                 // the map scene's UI Root
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            foreach (GameObject go in _objects) UnityEngine.Object.DestroyImmediate(go);
            // activePadBaseList is static. Clearing it keeps pads destroyed here from being listed
            // during the next test.
            PadBase.activePadBaseList.Clear();
        }

        /// <summary>
        /// Type, text and stack are joined into one string, so a substring check matches any of
        /// them.
        /// </summary>
        void OnLog(string text, string stack, LogType type) { _log.Add(type + " " + text + " " + stack); }

        /// <summary>
        /// Each frame advances 1/30 s, so Frames(2) moves the engine on about 0.067 s.
        /// </summary>
        static void Frames(int n) { for (int i = 0; i < n; i++) EngineLoop.Frame(1f / 30f); }

        static Transform Node(Component pad, string path)
        {
            // Find takes a slash-separated path below the pad. A node counts as shown only if it
            // and all its parents are active.
            Transform t = pad.transform.Find(path);
            Assert.True(t != null && t.gameObject.activeInHierarchy, path + " is not shown on " + pad.name);
            return t;
        }

        static void Click(Component pad, string path)
        {
            // SendMessage reports whether any component took OnClick. False fails the test and
            // names the path.
            Assert.True(EngineLoop.SendMessage(Node(pad, path).gameObject, "OnClick", null), "nothing on " + path + " takes a click");
        }

        /// <summary>
        /// The node must carry a UILabel. Otherwise GetComponent returns null and reading .text
        /// throws.
        /// </summary>
        static string Text(Component pad, string path) { return Node(pad, path).GetComponent<UILabel>().text; }

        // ===================== 夺宝: the neutral page, a dead boss's reminder, entering =====================

        [Fact]
        public void GetTreasure_ABossPushShowsTheDeadBossWhoseAttentionSetsAReminderAndEnterAsksForTheLevel()
        {
            // Disposing SentRequests at the end of the using block stops the capture of outgoing
            // requests.
            using (var sent = new SentRequests())
            {
                // Dividing by 1000 puts the server clock in the same seconds unit as respawntm.
                uint now = (uint)(NetSocket.Connection.cur_server_tm / 1000);       // 山贼头目 killed: back in 10 minutes
                // The spawn list is dispatched before the window opens, so the neutral page has it
                // when it builds its rows.
                Dispatcher.Dispatch(new s2c_ply_msg { tp = 86, subtp = 1, boss_spawn = new List<boss_spawn> { new boss_spawn { mid = 3003, respawntm = now + 600 } } });
                // Opening runs inside During, so any requests the window sends when it opens are
                // captured and kept out of later checks.
                sent.During(() => { GUIManager.OpenWindow(open_window_type.Treasure, true); Frames(2); });
                Pad_GetTreasure pad = GUIManager.GetTreasure;
                // The killer push carries an empty list. One frame then lets the page refresh.
                Dispatcher.Dispatch(new s2c_ply_msg { tp = 86, subtp = 2, k_boss = new List<msg_k_boss>() });   // PlayerFunData.SetBossKiller
                Frames(1);
                // Row 0's name, area and drop text come from the config entry for mid 3003.
                Assert.Equal("山贼头目", Text(pad, "neutral/boss0/name"));
                Assert.Equal("山贼营寨", Text(pad, "neutral/boss0/area"));
                Assert.Equal("掉落：精铁、强化石", Text(pad, "neutral/boss0/drop"));
                // The spawn list holds one boss, so the second row stays hidden.
                Assert.False(pad.transform.Find("neutral/boss1").gameObject.activeSelf);
                // After the click, the sibling named after the boss becomes active (checked on the
                // next line). The pause below depends on that state.
                Click(pad, "neutral/boss0/3003");                                 // the attention button, named after the boss
                Assert.True(pad.transform.Find("neutral/boss0/山贼头目").gameObject.activeSelf);
                // The pause makes BossPushMesMgr schedule its reminders. The reminder text, built
                // from the boss's name and area, shows up in the captured log.
                EngineLoop.SendApplicationPause(true);
                Assert.Contains(_log, l => l.Contains("BOSS山贼头目出现在山贼营寨速速来抢！"));
                // Single requires exactly one c2s_check_in_lvl to be sent during the enter click.
                var enter = SentRequests.Single<c2s_check_in_lvl>(sent.During(() => Click(pad, "neutral/btn_enter")));
                Assert.Equal(2001u, enter.ltpid);
            }
        }

        // ===================== the copy map's enter =====================

        [Fact]
        public void CopyMap_EnterAsksForTheGroupsLevelThroughTheScriptEnter()
        {
            using (var sent = new SentRequests())
            {
                GUIManager.OpenWindow(open_window_type.CopyMapPanel, true);           // group 1, small group 1: singlelvl 1 → 2001
                // Single requires that the enter click sends exactly one level request. The next
                // lines check its level id and diff_lvl.
                var enter = SentRequests.Single<c2s_check_in_lvl>(sent.During(() => Click(GUIManager.pad_CopyMap, "story/btn_enter")));
                Assert.Equal(2001u, enter.ltpid);
                Assert.Equal(1u, enter.diff_lvl);
            }
        }

        /// <summary>The screens only chat links open (a level-60 role of camp 0, whose world boss is 山贼头目 and killer 孤鸿; the lines, the bag,
        /// the nobility and a refused divorce come on entering the map): each link, its screen, what the screen then shows (page, data), and a
        /// click on the screen before it is shown (| parts: in this order).</summary>
        static readonly string[][] Links =
        {
            new[] { "openui_compose_2", "Pad_Compose", "武勳裝備\"]\n    mount\n" },                   // the mount page
            new[] { "openui_lottery_2", "Pad_Lottery", "tab2\n    page2\n" },
            new[] { "openui_cloakConvert", "Pad_CloakConvert", "    btn_close" },                          // a bare shell: no data
            new[] { "openui_worldboss_3", "Pad_GetTreasure", "worldboss\n      list\n        0\n          name  [UILabel \"[ff3c3c]山贼头目[-]\"]\n          lvl  [UILabel \"20\"]\n" +
                "          map  [UILabel \"青竹林(1线)\"]\n          left  [UILabel \"已复活\"]\n          select\n" +
                "      killer  [UILabel \"[e9c793]上次擊殺：[e9c793]孤鸿\"]" },                                  // the first boss chosen
            new[] { "openui_worldboss_1", "Pad_GetTreasure", "trusteeship\n      0\n        item\n        name  [UILabel \"玄铁剑\"]\n        map  [UILabel \"青竹林\"]\n        lvl  [UILabel \"20級\"]" },   // camp 0's drop
            new[] { "openui_CopyMap_1_1", "Pad_CopyMap", "level  [UILabel \"山贼营寨\"]" },                   // group 1, small group 1
            new[] { "openui_smithy_1", "Pad_Forge", "title  [UILabel \"鑲嵌\"]" },                           // the inlay page
            new[] { "openui_smithy_4", "Pad_Forge", "title  [UILabel \"附魂\"]|bag\n        GuiBagItem(Clone)|sprite=20002]\n      material|sprite=60001]\n          Num  [UILabel \"12\"]|" +
                "sprite=60101]\n          Num  [UILabel \"3\"]" },                                       // the soul page: the bag's equipment (玄铁剑) and materials
            new[] { "openui_spiritAnmal_1", "Pad_Cloak", "item0\n        status  [UILabel \"[fffa64]已激活\"]\n        cont\n|item1\n        status  [UILabel \"[929292]未激活\"]\n" +
                "        frame\n        lock|item2\n        status  [UILabel \"[929292]未激活\"]\n        lock|\n    content\n",
                "Pad_Cloak/items/item1/cont/GuiBagItem" },                                                 // a row per education (1 owned, unworn; 4, 5); the chosen one's content
            new[] { "openui_wuxun", "Pad_wuxun", "level  [UILabel \"3\"]\n    point  [UILabel \"120\"]" },   // the pushed nobility
            new[] { "openui_xunshou", "Pad_Xunshou", "    btn_close" },                                     // a bare shell: no data
            new[] { "openui_chargeback_1", "Pad_NewServerActive", "type1\n      title  [UILabel \"開服活動\"]" },
            new[] { "openuii_level", "Pad_CopyMap", "level  [UILabel \"山贼营寨\"]" },
            new[] { "openui_marry", "Pad_Marry", "lvl  [UILabel \"\"]\n    mate  [UILabel \"\"]|divorce\n      state  [UILabel \"對方拒絕離婚，離婚失敗\"]" },   // divorced: no level, no mate; the pushed refusal
            new[] { "openui_CopyMap_2_2", "Pad_CopyGuide", "lvlName  [UILabel \"九重天关\"]", "Pad_CopyMap/tower/btn_enter" },   // the tower's enter: its level 2002 opens (the run ends in it)
        };

        /// <summary>s2c_marry_res tp 6: married at love level 3 with 100 points, no dialogues, to 20002.</summary>
        const string Marry = @"{ ""type"": 50167, ""name"": ""s2c_marry_res"", ""fields"": [ [""uint"", 5, 6], [""present""], [""int"", 8, 3], [""absent""], [""uint"", 24, 100], " +
            @"[""absent""], [""absent""], [""absent""], [""uint"", 4, 0], [""absent""], [""present""], [""bool"", false], [""uint"", 24, 20002], [""absent""] ] }";

        [Fact]
        public void Run_EachOpenuiLinkInTheChatRoomClosesItAndOpensItsScreen()
        {
            // Each Links row becomes one s2c_chat_msg that wraps its link id in a [url=…] tag.
            // They are sent in Links order, so chat line i is expected to hold Links[i].
            string lines = string.Join(", ", Links.Select(l => @"{ ""type"": 50160, ""name"": ""s2c_chat_msg"", ""fields"": [ [""uint"", 4, 6], [""absent"", 5], [""str"", ""[url=" + l[0] + @"]去看看[/url]""] ] }"));
            // The role data is edited with String.Replace, which changes nothing when a fragment
            // is missing, so the edits depend on the exact text of ItemsTests.LoginAndRole. The
            // two 10040 answers are told apart by their when lists (86/1 and 86/2). The 10050
            // answer sets an end time 1200 s from now and pushes the marriage results the tooltip
            // shows.
            string script = @"{ ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ], ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
              ""security"": { ""type"": 1, ""key"": ""abc123"" }, ""requests"": [ " + ItemsTests.LoginAndRole.Replace(@"[""uint"", 4, 1], [""uint"", 32, 0]", @"[""uint"", 4, 0], [""uint"", 32, 0]")
                .Replace(@"[""bool"", false], [""bool"", false]", @"[""bool"", true], [""uint"", 8, 1], [""uint"", 32, 1], [""bool"", false], [""bool"", false]") + @"   // owns look 1, unworn
              { ""type"": 10022, ""send"": [ " + ItemsTests.MapChange + ", " + ItemsTests.BagList((801, 60001, 12), (802, 60101, 3), (803, 20002, 1)) + ", " + Ply(("tp", 10), ("noblv", 3), ("nobpt", 120)) + @",
                " + Marry + @", { ""type"": 50167, ""name"": ""s2c_marry_res"", ""fields"": [ [""uint"", 5, 6], [""present""], [""int"", 8, 3], [""absent""], [""uint"", 24, 100],
                    [""present""], [""uint"", 10, 1], [""present""], [""uint"", 10, 1], [""absent""] ] },   // again, with no dialogue log at all
                { ""type"": 50167, ""name"": ""s2c_marry_res"", ""fields"": [ [""uint"", 5, 9], [""bool"", true], [""uint"", 24, 20002] ] },   // married, then divorced
                { ""type"": 50167, ""name"": ""s2c_marry_res"", ""fields"": [ [""uint"", 5, 9], [""bool"", false], [""uint"", 24, 20002] ] }, " + lines + @" ] },
              { ""type"": 10040, ""when"": [ [""int"", 8, 86], [""uint"", 8, 1] ], ""send"": [ " + Ply(("tp", 86), ("subtp", 1)).Replace(@"[""absent""], [""absent""] ]",
                @"[""present""], [""uint"", 16, 1], [""present""], [""uint"", 32, 3003], [""uint"", 32, 0], [""uint"", 8, 0], [""absent""] ]") + @" ] },   // 山贼头目 alive
              { ""type"": 10040, ""when"": [ [""int"", 8, 86], [""uint"", 8, 2] ], ""send"": [ " + Ply(("tp", 86), ("subtp", 2)).Replace(@"[""absent""] ]",
                @"[""present""], [""uint"", 16, 1], [""present""], [""uint"", 32, 3003], [""uint"", 32, 20009], [""str"", ""孤鸿""] ]") + @" ] },   // killed by 孤鸿
              { ""type"": 10049, ""when"": [ [""uint"", 32, 2002] ], ""send"": [ { ""type"": 50220, ""name"": ""s2c_create_lvl_res"", ""fields"": [ [""uint"", 14, 78],
                [""uint"", 12, 2002], [""uint"", 8, 1], [""uint"", 24, 20001], [""uint"", 4, 1], [""absent"", 3] ] } ] },
              { ""type"": 10050, ""send"": [ { ""type"": 50221, ""name"": ""s2c_enter_lvl_res"", ""fields"": [ [""absent"", 2], [""uint"", 14, 78], [""uint"", 12, 2002],
                [""uint"", 8, 1], [""uint"", 32, " + (DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 1200) + @"] ] }, " + Marry + ", " + Marry.Replace("100], [\"absent\"], [\"absent\"], [\"absent\"], [\"uint\", 4, 0]",
                    "150], [\"absent\"], [\"absent\"], [\"absent\"], [\"uint\", 4, 1], [\"uint\", 4, 1], [\"uint\", 32, 0], [\"uint\", 22, 50], [\"uint\", 22, 50], [\"bool\", false]") + @",   // 50 points gained
                { ""type"": 50167, ""name"": ""s2c_marry_res"", ""fields"": [ [""uint"", 5, 5], [""uint"", 24, 20001], [""absent""], [""present""], [""bool"", false], [""absent"", 3] ] } ] } ] }";   // a proposal refused
            // Prefix of every screen path under the UI root's camera.
            const string C = "UI Root/Camera";
            var commands = new List<string>(ItemsTests.EnterTheGame());
            for (int i = 0; i < Links.Length; i++)
            {
                // For each link: open chat from the main bar, click line i's text, and give the
                // screen half a second to open.
                commands.AddRange(new[] { "click " + C + "/Pad_MainGUI/bottom/btn_chat", "click " + C + "/Pad_ChatRoom/scroll/grid/line" + i + "/text", "wait 0.5" });
                // Only the rows with a fourth entry (the cloak item and the tower's enter) get an
                // extra click, with a second's wait.
                if (Links[i].Length > 3) commands.AddRange(new[] { "click " + C + "/" + Links[i][3], "wait 1" });
                commands.Add("dump " + C);
                // Every screen except the last is closed. The last one stays open, so the run ends
                // inside it.
                if (i < Links.Length - 1) commands.Add("click " + C + "/" + Links[i][1] + "/btn_close");
            }
            // This dump is not rooted at Camera, so it ends up in the last piece of the split
            // below, which is why the tooltip text is checked there.
            commands.Add("dump UIToolTipManager/UIToolPopTip");
            var run = ClientRun.Start(script, commands.ToArray());
            Assert.DoesNotContain("error:", run.Out);                              // each screen was open to be closed
            // Every Camera dump starts with a "Camera" line. With 15 links, the split gives 16
            // pieces: piece 0 is the output before the first dump, and piece i+1 belongs to
            // Links[i].
            string[] dumps = run.Out.Split("\nCamera\n");
            Assert.Equal(Links.Length + 1, dumps.Length);
            // Piece 1 is the first link's dump, taken right after entering the game.
            Assert.Contains("btn_sheild", dumps[1]);                                 // level 60: the 結界 icon from entering on
            for (int i = 0; i < Links.Length; i++)
            {
                // The pad must appear at indent 2, followed in order by each |-separated fragment
                // of the row's expected text.
                ItemsTests.InOrder(dumps[i + 1], new[] { "\n  " + Links[i][1] + "\n" }.Concat(Links[i][2].Split('|')).ToArray());
                // The link click must have closed the chat room.
                Assert.DoesNotContain("\n  Pad_ChatRoom\n", dumps[i + 1]);
            }
            // The last piece also holds the tooltip dump taken after the loop.
            Assert.Contains("labInfo  [UILabel \"獲得情緣值50\\n情緣積分增加50\\n對方拒絕了您的求婚\"]", dumps[Links.Length]);   // pushed points, refusal
            Assert.DoesNotContain("Exception", run.Log);                            // nor a handler's failure
        }

        /// <summary>s2c_ply_msg in wire order (u: uint, i: int, b: bool, [x]: optional, absent unless given).</summary>
        const string PlyDoc = "tp:u8 subtp:u8 cid:u32 res:i16 noblv:u8 nobpt:u32 nobshow:b [sell] [bndsell] [clan] [hsell] [market_data] [itm] " +
            "[cross] frm_iid:u32 [misacept] is_reset_signday:b is_reset_dmis:b [lvlshare] is_reset_level:b is_reset_rmis:b month_yb:u32 " +
            "yb:u32 bndyb:u32 retcnt:u16 addret_isget:u16 uplvl_invest_yb:u32 [logs] start_time:u32 [retget] retday:u16 [noretbndyb] " +
            "offline_time:i32 lvl:i16 [chessawd] [chess_awds] step:u8 tcnt:u16 add_chess_cnt:u16 pos:u8 [answer_list] [sec_answer_list] " +
            "start_tm:u32 awd_flag:u8 id:u32 flag:u8 exp:i32 answertype:u8 cur_gate:u8 cur_step:u8 mov_to_step:u8 next_throw_tm:u32 " +
            "bndyb_buy_cnt:u16 richman_leftcnt:u16 [richmanlog] isgot:b [ques] [ques_itm] need_marry_trans:b [app_act_data] [hf_act_data] " +
            "[doubleexp] [dropitm] [add_probability] line:u8 line_lvl:u16 is_active:b [data_lst] exp_tp:u8 cost_tp:u8 " +
            "[offline_robot_start_data] [boss_spawn] [k_boss]";

        /// <summary>An s2c_ply_msg in the server script's form: the named fields given, everything else zero or absent.</summary>
        internal static string Ply(params (string name, long value)[] given)
        {
            // Walks PlyDoc in wire order. Every [x] token becomes absent, even if a value with its
            // name is given.
            var parts = new List<string>();
            foreach (string f in PlyDoc.Split(' '))
            {
                if (f.StartsWith("[")) { parts.Add(@"[""absent""]"); continue; }
                // Every other token is name:kind+width, e.g. "noblv:u8" splits into "noblv" and
                // "u8".
                string[] nk = f.Split(':');
                // A name that is not given makes FirstOrDefault return the default tuple, whose
                // value is 0. If a name is given twice, the first one wins.
                long v = given.FirstOrDefault(g => g.name == nk[0]).value;
                // Example: ("noblv", 3) gives ["uint", 8, 3], an unlisted "res:i16" gives ["int",
                // 16, 0], and "nobshow:b" gives ["bool", false].
                parts.Add(nk[1] == "b" ? @"[""bool"", " + (v != 0 ? "true" : "false") + "]"
                    : @"[""" + (nk[1][0] == 'u' ? "uint" : "int") + @""", " + nk[1].Substring(1) + ", " + v + "]");
            }
            // Callers edit this text afterwards, e.g. replacing the trailing absent entries to
            // supply boss_spawn or k_boss.
            return @"{ ""type"": 50070, ""name"": ""s2c_ply_msg"", ""fields"": [ " + string.Join(", ", parts) + " ] }";
        }

        /// <summary>
        /// A level-25 role; at 14 s a level-up to 56 with the offline-robot time (1 h), the taiji board (step 3), the
        /// merged-server activities and a nobility point change; at 21 s a proposal from role 20002.
        /// </summary>
        static readonly string RunScript = @"{
          ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
          ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
          ""security"": { ""type"": 1, ""key"": ""abc123"" },
          ""requests"": [ " + ItemsTests.LoginAndRole.Replace(@"[""uint"", 8, 60]", @"[""uint"", 8, 25]") + @"
            { ""type"": 10022, ""send"": [ " + ItemsTests.MapChange + @" ] } ],
          ""push"": [
            { ""after"": 14, ""send"": [ { ""type"": 50060, ""name"": ""s2c_lvl_up"", ""fields"": [ [""uint"", 12, 7], [""uint"", 10, 56], [""absent"", 2] ] },
              " + Ply(("tp", 14), ("subtp", 1), ("offline_time", 3600)) + ", " + Ply(("tp", 48), ("subtp", 1), ("step", 3)) + @",
              " + Ply(("tp", 78), ("subtp", 2)) + ", " + Ply(("tp", 10), ("nobpt", 100)) + @" ] },
            { ""after"": 21, ""send"": [ { ""type"": 50167, ""name"": ""s2c_marry_res"", ""fields"": [ [""uint"", 5, 4], [""int"", 16, 1], [""uint"", 24, 20002], [""absent"", 2] ] } ] }
          ]
        }";

        [Fact]
        public void Run_MoneyBarOpensNewServerActiveAndTheExchangeAndPushesReachTheirScreens()
        {
            // M is the bag button. Each money "add" click comes after it.
            const string C = "UI Root/Camera", M = C + "/Pad_MainGUI/bottom/btn_bag";
            var commands = new List<string>(ItemsTests.EnterTheGame())
            {
                "wait 3",                                                          // the map's name shown, then hidden
                "click " + M, "click " + C + "/TitleShow/bndyb/add", "wait 0.5", "dump " + C + "/Pad_NewServerActive",
                "click " + C + "/Pad_NewServerActive/btn_close", "wait 5",         // level 56 now
                "click " + M, "click " + C + "/TitleShow/gold/add", "wait 0.5", "dump " + C,
                "click " + C + "/Pad_PlayerShop/btn_close",
                "dump " + C + "/Pad_System", "dump " + C + "/Pad_TaijiPan", "dump " + C + "/Pad_wuxun", "wait 8",
                "dump " + C + "/Pad_Marry",
            };
            var run = ClientRun.Start(RunScript, commands.ToArray());
            // An "error:" line would mean a command's path was not found.
            Assert.DoesNotContain("error:", run.Out);                              // every click reached an open screen
            // The fragments must appear in this order across all dumps, following the order of the
            // dump commands.
            ItemsTests.InOrder(run.Out,
                "  type2\n    title  [UILabel \"投資計劃\"]",                          // 绑元 +: open type 2
                "\n  Pad_PlayerShop\n    tab_buy",                                 // 铜钱 + at level 56: the exchange
                "offline\n    time  [UILabel \"01:00:00\"]",                     // pushes: offline robot time, taiji step, nobility
                "step  [UILabel \"3\"]", "point  [UILabel \"100\"]",
                "ask\n    who  [UILabel \"20002\"]");                               // the proposal asks
            Assert.DoesNotContain("MarryS2cBack failed", run.Log);
            // Looks for a null-reference exception whose top stack frame starts with any of these
            // four type prefixes.
            foreach (string type in new[] { "Pad_", "PlayerFunData", "MarryData", "TitleShow" })
                Assert.DoesNotContain("Exception] NullReferenceException: Object reference not set to an instance of an object.\n   at " + type, run.Log);
        }
    }
}
