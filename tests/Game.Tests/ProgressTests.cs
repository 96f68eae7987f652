/*
 * Tests the game's data modules and screens by writing server messages in their bit-level wire
 * form, decoding them through Dispatcher and dispatching them to the registered handlers, then
 * checking module state and the UI layouts wired into GUIManager. Each test gets a new instance:
 * the constructor subscribes to Unity's log, loads config and resets the data modules, and Dispose
 * destroys every GameObject collected along the way. Logged errors fail a test through
 * Assert.Empty(_errors), and warnings that name a client request such as c2s_enter_lvl are how the
 * tests see that a request went out. The two run tests build a JSON script for ClientRun out of
 * encoded messages plus a list of UI commands, then search the printed output in order with a
 * cursor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MessageDispatch;
using NetSocket;
using NetSocket.Request;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Missions, activities, dungeons and the player's growth: server messages decoded from their wire form and handed
    /// to the data modules by the dispatcher, as the network layer does; the modules' state and the screens they drive
    /// afterwards (the game's layouts, set on GUIManager as the scene does). Then one run of the client as a user plays it.
    /// </summary>
    public class ProgressTests : IDisposable
    {
        /// <summary>
        /// Error and Exception log texts; most tests end by asserting this is empty, so any logged
        /// error anywhere in a step fails the test.
        /// </summary>
        readonly List<string> _errors = new List<string>();
        /// <summary>
        /// Warning texts; tests search these for the name of a client request (c2s_ply_msg,
        /// c2s_enter_lvl, c2s_get_lvl_info) to show that a handler or a click sent it.
        /// </summary>
        readonly List<string> _warnings = new List<string>();
        /// <summary>
        /// Every GameObject a test creates or finds; Dispose destroys them all so one test's
        /// managers and screens do not leak into the next.
        /// </summary>
        readonly List<GameObject> _objects = new List<GameObject>();

        /// <summary>
        /// Static, so the client tables load once per process even though xUnit builds a new
        /// instance for every test.
        /// </summary>
        static bool s_ClientConfig;

        /// <summary>
        /// Runs before each test; the config loading is guarded by s_ClientConfig, while the local
        /// config, the data modules and the camp are reset every time.
        /// </summary>
        public ProgressTests()
        {
            // Subscribed first so errors raised by the setup below are collected too.
            Application.logMessageReceived += OnLog;
            // Persistent data is read from assets/persistent under the test output directory.
            EnginePaths.DataFolder = System.IO.Path.Combine(AppContext.BaseDirectory, "assets", "persistent");
            if (!s_ClientConfig)
            {
                // the client tables (activity lists…) load with the DataBase, as at start
                GameObject db = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("DataBase"));
                db.GetComponent<DataBase>().Initial(true);
                LoadConfigManager.LoadClientConfig();
                UnityEngine.Object.DestroyImmediate(db);
                // Set only after loading succeeds; if any step above throws, the next test tries
                // again.
                s_ClientConfig = true;
            }
            LoadConfigManager.Instance.LoadFromLocal();
            GameDataManager.Dispos();   // a fresh set of data modules, as after choosing a role
            // characterInfo is static and shared across tests, so the camp is set afresh each
            // time; other fields a test changes, such as level or crttm, carry over unless that
            // test sets them.
            PlayerManager.characterInfo.camp = 1;
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            // The tooltip manager can be created during a test outside Gui (the buff test reaches
            // UIToolTipManager.Instance), so it is looked up here to be destroyed with the rest.
            UIToolTipManager tips = UnityEngine.Object.FindObjectOfType<UIToolTipManager>();
            if (tips != null) _objects.Add(tips.gameObject);
            // DestroyImmediate removes the objects at once, so the next test's FindObjectOfType
            // and GUIManager lookups do not see them.
            foreach (GameObject go in _objects) UnityEngine.Object.DestroyImmediate(go);
        }

        void OnLog(string text, string stack, LogType type)
        {
            // Exceptions count as errors as well.
            if (type == LogType.Error || type == LogType.Exception) _errors.Add(text);
            if (type == LogType.Warning) _warnings.Add(text);
        }

        /// <summary>The message as the server stand-in sends it (its wire form), decoded and dispatched.</summary>
        static int Push(Protocol_base msg)
        {
            // A round trip: writebyte serialises the fields, GetMessageType maps the class to its
            // numeric id, and Decode rebuilds a message from id and bytes, so encoder and decoder
            // are exercised together.
            Protocol_base decoded = Dispatcher.Decode(Dispatcher.GetMessageType(msg.GetType()), msg.writebyte());
            // Fails if the id maps back to a different class than the one sent.
            Assert.IsType(msg.GetType(), decoded);
            // The dispatcher's return value is passed through; no test here uses it.
            return Dispatcher.Dispatch(decoded);
        }

        /// <summary>
        /// The managers the main scene holds (system with the config database, app, GUI manager, player) and the screens
        /// the handlers refresh, hidden, set on the GUI manager as the scene does: "field" a bare component of the field's
        /// type, "field=UI/Layout" the game's layout.
        /// </summary>
        GUIManager Gui(params string[] screens)
        {
            // Kept inactive while components are added, so Unity defers their Awake until
            // SetActive(true), by which time SystemManager already has its m_database.
            var go = new GameObject("ManagerControl");
            go.SetActive(false);
            _objects.Add(go);
            SystemManager sys = go.AddComponent<SystemManager>();
            // The test's own DataBase, destroyed in Dispose along with the manager object.
            GameObject db = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("DataBase"));
            _objects.Add(db);
            db.GetComponent<DataBase>().Initial(true);
            sys.m_database = db.GetComponent<DataBase>();
            go.AddComponent<APP>();
            GUIManager gui = go.AddComponent<GUIManager>();
            go.AddComponent<PlayerManager>();
            // Activation runs Awake for all four managers with the database already assigned.
            go.SetActive(true);
            foreach (string spec in screens)
            {
                // A spec is "field" or "field=path": parts[0] names the GUIManager field and
                // parts[1], if present, is a Resources path to a layout.
                string[] parts = spec.Split('=');
                // Public and non-public instance fields are both searched; an unknown name leaves
                // f null and the lines below throw a NullReferenceException.
                System.Reflection.FieldInfo f = typeof(GUIManager).GetField(parts[0], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                GameObject screen;
                if (parts.Length > 1)
                {
                    // The game's layout, instantiated with whatever active state its prefab has.
                    screen = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(parts[1]));
                }
                else
                {
                    // A bare, inactive object carrying only a component of the field's type, so
                    // handlers that reach the field find a non-null target.
                    screen = new GameObject(f.FieldType.Name);
                    screen.SetActive(false);
                    screen.AddComponent(f.FieldType);
                }
                _objects.Add(screen);
                // The field gets the component of its own type from the screen's root; a layout
                // without that component at its root sets the field to null.
                f.SetValue(gui, screen.GetComponent(f.FieldType));
            }
            return gui;
        }

        /// <summary>A message of type T decoded from the bits the writer puts, dispatched; the handlers it reached.</summary>
        static int Push<T>(Action<BitsArray> fields) where T : Protocol_base
        {
            // The lambda writes each field in wire order with its bit width; the line-state
            // message, for example, writes 8 + 8 + 15 = 31 bits.
            var w = new BitsArray();
            fields(w);
            // Only the first get_byte_size() bytes of byte_ary are copied, so Decode sees exactly
            // the encoded message.
            var bytes = new byte[w.get_byte_size()];
            Buffer.BlockCopy(w.byte_ary, 0, bytes, 0, bytes.Length);
            Protocol_base msg = Dispatcher.Decode(Dispatcher.GetMessageType(typeof(T)), bytes);
            // Checks that the id for T decodes back to T and not to another message class.
            Assert.IsType<T>(msg);
            return Dispatcher.Dispatch(msg);
        }

        /// <summary>The player object the commit handler reports to (its mission track left out: no screens here).</summary>
        PlayerManager Player()
        {
            // The commit handler reports to a PlayerManager, so one is created and destroyed with
            // the test.
            var go = new GameObject("PlayerManager");
            _objects.Add(go);
            PlayerManager pm = go.AddComponent<PlayerManager>();
            // With mission set to null the handler has no track object to refresh.
            pm.mission = null;
            return pm;
        }

        // ===================== missions =====================

        [Fact]
        public void Mission_GoesFromAcceptableToAcceptedToCompleteToDone()
        {
            // The data modules were reset by the constructor, so all mission state below starts
            // from config alone.
            MissionData md = GameDataManager.missionData;
            Player();
            // 1001 is acceptable before any message arrives, which the abandon test relies on as
            // well.
            Assert.Equal(MissionData.MIS_STATE_ACCEPTABLE, md.get_mis_state(1001));
            Assert.Equal(MissionData.MIS_STATE_NONE, md.get_mis_state(1002));      // its premis 1001 is not done

            // the main line is at 1002: 1001 (before it on the line) is done, 1002 can be taken
            Push<s2c_get_mis_line_state_res>(w => { w.write_uint(1, 8); w.write_uint(1, 8); w.write_uint(1002, 15); });
            // One line-state message marks every earlier mission on the line as done and makes the
            // current one acceptable.
            Assert.Equal(MissionData.MIS_STATE_HAS_COMPLETE, md.get_mis_state(1001));
            Assert.Equal(MissionData.MIS_STATE_ACCEPTABLE, md.get_mis_state(1002));

            // accepted with 0 of 5 wolves killed
            Push<s2c_accept_mis_res>(w => { w.write_int(1, 16); w.write_uint(1002, 15); w.write_bool(false); w.write_bool(false); });
            // Accepting moves the mission out of acceptable_mis and into the accepted set.
            Assert.Equal(MissionData.MIS_STATE_ACCEPTED, md.get_mis_state(1002));
            Assert.DoesNotContain(md.acceptable_mis, c => c["id"]._uint == 1002);

            // progress 4 then 5 of 5
            Push<s2c_mis_data_modify>(w => { w.write_uint(1002, 15); w.write_bool(true); w.write_uint(3001, 16); w.write_uint(4, 9); });
            // 4 of 5 is not enough; the state changes only when the goal count is reached.
            Assert.Equal(MissionData.MIS_STATE_ACCEPTED, md.get_mis_state(1002));
            Push<s2c_mis_data_modify>(w => { w.write_uint(1002, 15); w.write_bool(true); w.write_uint(3001, 16); w.write_uint(5, 9); });
            Assert.Equal(MissionData.MIS_STATE_COMPLETE, md.get_mis_state(1002));
            // Reports true once every goal is met, which is what allows a commit.
            Assert.True(md.is_attchk_commit_mis(1002));

            // committed: done, the next one on the line opens
            Push<s2c_comit_mis_res>(w => { w.write_int(1, 16); w.write_uint(1002, 15); w.write_bool(false); });
            // The false flag in the commit means no extra fields follow; GrowthScript sends true
            // followed by two more fields.
            Assert.Equal(MissionData.MIS_STATE_HAS_COMPLETE, md.get_mis_state(1002));
            Assert.False(md.is_accepted_mis(1002));
            // The commit alone does not open the next mission; only a new line-state message does.
            Assert.Equal(MissionData.MIS_STATE_NONE, md.get_mis_state(1003));      // until the line moves on
            Push<s2c_get_mis_line_state_res>(w => { w.write_uint(1, 8); w.write_uint(1, 8); w.write_uint(1003, 15); });
            Assert.Equal(MissionData.MIS_STATE_ACCEPTABLE, md.get_mis_state(1003));
            Assert.Empty(_errors);
        }

        /// <summary>
        /// The same mission steps as above, checked on the main screen's track label and on the
        /// task screen.
        /// </summary>
        [Fact]
        public void MissionTrack_ShowsWhereToAcceptTheProgressAndWhereToCommit()
        {
            // Every screen the mission handlers refresh is given a layout, so none of them meets a
            // null field.
            Gui("_MainGUIPanel=UI/Pad_MainGUI", "_TaskPanel=UI/Pad_Task", "_CopyGuidePanel=UI/Pad_CopyGuide", "_ClanPanel=UI/Pad_Clan", "_festivalPanel=UI/Pad_FestivalActive");
            PlayerManager.characterInfo.level = 10;
            // One label holds the whole track, one line per entry.
            UILabel track = GUIManager.MainGUIPanel.taskTrackLabel;

            Push<s2c_get_mis_line_state_res>(w => { w.write_uint(1, 8); w.write_uint(1, 8); w.write_uint(1002, 15); });
            Assert.Contains("村外狼患", track.text);
            // The url tag carries the mission id and wraps the NPC's name, which is what makes the
            // name a link on the track.
            Assert.Contains("[url=AutoMis_1002]王老汉[/url]", track.text);                // accept it from the village head

            Push<s2c_accept_mis_res>(w => { w.write_int(1, 16); w.write_uint(1002, 15); w.write_bool(false); w.write_bool(false); });
            Assert.Contains("灰狼(0/5)", track.text);
            Push<s2c_mis_data_modify>(w => { w.write_uint(1002, 15); w.write_bool(true); w.write_uint(3001, 16); w.write_uint(3, 9); });
            Assert.Contains("灰狼(3/5)", track.text);
            TaskPanel pad = GUIManager.TaskPanel;                                             // the mission screen lists the same, a row each
            // The track's text equals the task screen's visible rows joined by newlines, so hidden
            // rows do not count.
            Assert.Equal(track.text, string.Join("\n", pad.rows.FindAll(r => r.gameObject.activeSelf).ConvertAll(r => r.desc.text)));
            Assert.Equal("村外狼患", pad.titleLabel.text);                                   // the first row shown
            Assert.Equal("击杀灰狼5只", pad.goalLabel.text);
            Assert.Equal("经验 500\n金币 800", pad.awardLabel.text);

            Push<s2c_mis_data_modify>(w => { w.write_uint(1002, 15); w.write_bool(true); w.write_uint(3001, 16); w.write_uint(5, 9); });
            // At 5 of 5 the kill count leaves the track and a talk entry with the NPC link takes
            // its place.
            Assert.DoesNotContain("灰狼(", track.text);
            Assert.Contains("对话", track.text);
            Assert.Contains("[url=AutoMis_1002]王老汉[/url]", track.text);                // hand it in to him

            Push<s2c_comit_mis_res>(w => { w.write_int(1, 16); w.write_uint(1002, 15); w.write_bool(false); });
            // After the commit the mission leaves the track; nothing was taken in its place
            // because no new line-state message came.
            Assert.DoesNotContain("村外狼患", track.text);
            Assert.Empty(_errors);
        }

        [Fact]
        public void Mission_AbandonedGoesBackToTheTrackAsAcceptable()
        {
            // No line-state message is sent; 1001 can be accepted because it is acceptable from
            // the start.
            Gui("_MainGUIPanel=UI/Pad_MainGUI", "_TaskPanel=UI/Pad_Task", "_CopyGuidePanel=UI/Pad_CopyGuide", "_ClanPanel=UI/Pad_Clan", "_festivalPanel=UI/Pad_FestivalActive");
            MissionData md = GameDataManager.missionData;
            UILabel track = GUIManager.MainGUIPanel.taskTrackLabel;
            Push<s2c_accept_mis_res>(w => { w.write_int(1, 16); w.write_uint(1001, 15); w.write_bool(false); w.write_bool(false); });
            Assert.True(md.is_accepted_mis(1001));

            // The abandon message writes the mission id in 16 bits, not the 15 used by the other
            // mission messages; the decoder reads the widths in this order, so each one must
            // match.
            Push<s2c_abord_mis_res>(w => { w.write_uint(1001, 16); w.write_bool(false); w.write_bool(false); });
            Assert.False(md.is_accepted_mis(1001));
            // After an abandon the mission is acceptable again and its NPC link returns to the
            // track.
            Assert.Equal(MissionData.MIS_STATE_ACCEPTABLE, md.get_mis_state(1001));
            Assert.Contains("[url=AutoMis_1001]柳如烟[/url]", track.text);
            Assert.Empty(_errors);
        }

        // ===================== activities =====================

        static s2c_get_ract_res Ract(uint tp, params awdacts[] acts)
        {
            // With no acts given, awdacts is null rather than an empty list; type is always the
            // empty string here.
            return new s2c_get_ract_res { tp = tp, type = "", awdacts = acts.Length > 0 ? new List<awdacts>(acts) : null };
        }

        /// <summary>
        /// Reward counting depends on how long ago the server opened, taken from the tp 0 message's
        /// expire_tm.
        /// </summary>
        [Fact]
        public void ActivityRewards_CountOnlyInsideTheActivitysDays()
        {
            Gui("_festivalPanel=UI/Pad_FestivalActive", "_MainGUIPanel=UI/Pad_MainGUI");
            GameObject remind = GUIManager.MainGUIPanel.remindIcon;
            // Level 25 falls between the level rush's two targets, so exactly one of them is met.
            PlayerManager.characterInfo.level = 25;
            NewActivityData act = GameDataManager.newActivityData;
            LGUINewKfActivityData screen = GameDataManager.lguiNewKfActivityData;
            var levelRush = new awdacts { id = 1, tar = new List<tar> { new tar { tid = 1, leftcnt = 50 }, new tar { tid = 2, leftcnt = 50 } } };
            // cur_server_tm is in milliseconds; dividing by 1000 gives the seconds that the
            // activity fields and firstracttmt use.
            long now = Connection.cur_server_tm / 1000;

            // server opened 2 days ago: the level rush (days 1-7) runs, its level-20 target is reached, level-30 not
            Push(new s2c_get_ract_res { tp = 0, type = "", expire_tm = (uint)(now - 2 * 86400) });
            // The tp 0 message's expire_tm becomes firstracttmt; here that is now minus 172800
            // seconds.
            Assert.Equal(now - 2 * 86400, GameDataManager.activityData.firstracttmt);
            // The open-activity list is rebuilt on demand, so the assertion below sees the new
            // open time.
            screen.RefreshActivityInfo();
            Assert.Contains(screen.openActs, a => a["type"]._str == "awdact" && a["id"]._int == 1);
            Push(Ract(6, levelRush));
            // Of the two targets only the first counts, so one reward is available.
            Assert.Equal(1, act.cntKfCanGets[0]);
            // The main screen's remind icon follows the reward count: shown at 1, hidden at 0.
            Assert.True(remind.activeSelf);                                                   // a reward to take: the icon says so
            screen._curSelectActId = 1;
            screen.OnGetAwdInfo();
            // firModeInfo has one entry per target, in the order the awdacts lists them.
            Assert.Equal(new[] { true, false }, screen.firModeInfo.ConvertAll(m => m.canGet).ToArray());

            // opened 40 days ago: the level rush (and the month-long activity too) is over, nothing to get
            Push(new s2c_get_ract_res { tp = 0, type = "", expire_tm = (uint)(now - 40 * 86400) });
            // The open time is now 3,456,000 seconds back, and the list is rebuilt from it.
            screen.RefreshActivityInfo();
            Assert.DoesNotContain(screen.openActs, a => a["type"]._str == "awdact" && a["id"]._int == 1);
            Push(Ract(6, levelRush));
            // The same awdacts message now gives no rewards, so the count depends on the open
            // time, not only on the target list.
            Assert.Equal(0, act.cntKfCanGets[0]);
            Assert.False(remind.activeSelf);
            Assert.Empty(_errors);
        }

        [Fact]
        public void SevenDayLogin_ScreenMarksTheDaysTakenAndIgnoresARefusedClaim()
        {
            // The seven-day screen is the only layout this test needs.
            Gui("_sevenDays=UI/Pad_SevenDays");
            Pad_SevenDays pad = GUIManager.SevenDays;
            // Showing the pad builds its seven day rows, which the Find calls below search by
            // path.
            pad.ShowPad(true);
            Transform days = pad.logGiftPanent;
            // The seven awards come from the client tables loaded in the constructor.
            Assert.Equal(7, GameDataManager.awardData.login_awards.Count);
            Assert.True(days.Find("7/items/item2").gameObject.activeSelf);                  // day 7: an item and a piece of gear
            Assert.False(days.Find("6/items/item2").gameObject.activeSelf);

            // Subtype 1 lists the days already taken; each listed day shows "have" and hides
            // "mask".
            Push(new s2c_ply_msg { tp = AwardData.LOGIN_AWD_MSG_TP, subtp = 1, retget = new List<uint> { 1, 2 } });
            Assert.True(days.Find("2/base/have").gameObject.activeSelf);
            Assert.False(days.Find("2/base/mask").gameObject.activeSelf);
            Assert.False(days.Find("3/base/have").gameObject.activeSelf);

            // created three days ago: day 3 can be claimed (the claim goes to the server), the server grants it
            PlayerManager.characterInfo.crttm = (uint)(Connection.cur_server_tm / 1000 - 3 * 86400);
            // The claim takes the day's row object and sends c2s_ply_msg, which shows up among the
            // warnings.
            pad.getLoginGift(days.Find("3").gameObject);
            Assert.Contains(_warnings, t => t.Contains("c2s_ply_msg"));
            // Subtype 2 with res 1 grants day 3; the next message, with res -1 for day 4, must
            // change nothing.
            Push(new s2c_ply_msg { tp = AwardData.LOGIN_AWD_MSG_TP, subtp = 2, res = 1, retday = 3 });
            Push(new s2c_ply_msg { tp = AwardData.LOGIN_AWD_MSG_TP, subtp = 2, res = -1, retday = 4 });
            // Taken days are kept in the order they were granted, and the refused day 4 is absent.
            Assert.Equal(new uint[] { 1, 2, 3 }, GameDataManager.awardData.GetHasAwdDays.ToArray());
            Assert.True(days.Find("3/base/have").gameObject.activeSelf);
            Assert.False(days.Find("4/base/have").gameObject.activeSelf);
            Assert.Empty(_errors);
        }

        // ===================== dungeons =====================

        [Fact]
        public void Dungeon_TodaysEntriesThenEnterKillAndLeave()
        {
            // Levels, instances and kill counts all live on LevelData, and the test follows one
            // level from its daily entries to leaving.
            LevelData levels = GameDataManager.levelData;
            // today's entries: 2001 has 1 left; 2002 was not in the answer, so its daily count from the config
            Push<s2c_get_lvl_info_res>(w =>
            {
                // Every field below must match the decoder's order and width, since one wrong
                // width misaligns every field after it.
                w.write_bool(false);                                         // all levels
                // An entry count of 1 in 8 bits; exactly one level entry follows.
                w.write_uint(1, 8);
                w.write_uint(2001, 12); w.write_bool(true); w.write_uint(1, 6); w.write_bool(false); w.write_bool(false);
                w.write_uint(1, 8); w.write_uint(0, 20); w.write_uint(0, 8); w.write_bool(false); w.write_uint(0, 16); w.write_bool(false);
                w.write_bool(false); w.write_bool(false);
            });
            Assert.Equal(1, levels.get_lvl_residue_cnt(2001));
            // 2002 got no entry in the answer, so its count is the daily one from config.
            Assert.Equal(1, levels.get_lvl_residue_cnt(2002));

            // the server opened instance 77 of 2001: the client asks to enter it
            Push<s2c_check_in_lvl_res>(w =>
            {
                // The true flag in this answer introduces instance 77 of level 2001; the handler
                // answers it by sending c2s_enter_lvl, not by entering.
                w.write_bool(false); w.write_bool(false); w.write_bool(false); w.write_bool(false);
                w.write_bool(true); w.write_uint(77, 14); w.write_uint(2001, 12); w.write_uint(1, 4); w.write_bool(false);
                w.write_bool(false); w.write_bool(false); w.write_bool(false); w.write_bool(false); w.write_bool(false);
            });
            Assert.Contains(_warnings, t => t.Contains("c2s_enter_lvl"));
            // The client stays outside until the enter answer arrives.
            Assert.False(levels.in_level);

            // The enter answer gives instance, level and an end time in seconds, here 1800 seconds
            // from now.
            Push<s2c_enter_lvl_res>(w =>
            {
                w.write_bool(false); w.write_bool(false);
                w.write_uint(77, 14); w.write_uint(2001, 12); w.write_uint(1, 8); w.write_uint((uint)(Connection.cur_server_tm / 1000 + 1800), 32);
            });
            Assert.True(levels.in_level);
            Assert.Equal(2001u, levels.Curltpid);
            Assert.True(levels.has_enter_lvl(2001));

            // Two identical kill messages each count once, giving 2 kills of 3001.
            Push<s2c_lvl_km>(w => { w.write_uint(0, 4); w.write_bool(true); w.write_uint(1001, 24); w.write_uint(3001, 16); w.write_str("英雄"); w.write_bool(false); });
            Push<s2c_lvl_km>(w => { w.write_uint(0, 4); w.write_bool(true); w.write_uint(1001, 24); w.write_uint(3001, 16); w.write_str("英雄"); w.write_bool(false); });
            Assert.Equal(2, levels.get_vkm_kill_num(3001));

            // An empty body is enough to leave the level.
            Push<s2c_leave_lvl>(w => { });
            Assert.False(levels.in_level);
            // Kill counts are per visit and cleared on leaving, while has_enter_lvl still records
            // that 2001 was entered.
            Assert.Equal(0, levels.get_vkm_kill_num(3001));
            Assert.True(levels.has_enter_lvl(2001));
            Assert.Empty(_errors);
        }

        // ===================== growth =====================

        [Fact]
        public void DailyReset_ReplacesTheAcceptedMissionsAndAsksForTodaysLevels()
        {
            MissionData md = GameDataManager.missionData;
            Push<s2c_accept_mis_res>(w => { w.write_int(1, 16); w.write_uint(1001, 15); w.write_bool(false); w.write_bool(false); });
            Assert.True(md.is_accepted_mis(1001));

            // The kept mission comes with its own kill progress of 3 for monster 3001.
            var kept = new misacept { misid = 1002, km = new List<km> { new km { monid = 3001, cnt = 3 } } };
            // Message type 81 replaces the accepted set outright: 1001, accepted before, is
            // dropped and 1002 is taken; is_reset_level makes the client request today's levels.
            Push(new s2c_ply_msg { tp = 81, misacept = new List<misacept> { kept }, is_reset_level = true });
            Assert.False(md.is_accepted_mis(1001));
            Assert.Equal(MissionData.MIS_STATE_ACCEPTED, md.get_mis_state(1002));
            // The progress on the replaced set keeps working: reaching 5 makes 1002 complete.
            Push<s2c_mis_data_modify>(w => { w.write_uint(1002, 15); w.write_bool(true); w.write_uint(3001, 16); w.write_uint(5, 9); });
            Assert.Equal(MissionData.MIS_STATE_COMPLETE, md.get_mis_state(1002));
            Assert.Contains(_warnings, t => t.Contains("c2s_get_lvl_info"));
            Assert.Empty(_errors);
        }

        [Fact]
        public void Buffs_OneIconPerStateRenewedInPlaceAndGoneWithTheState()
        {
            // Only the main screen is needed; its stateGrid holds one child per buff icon.
            Gui("_MainGUIPanel=UI/Pad_MainGUI");
            Transform icons = GUIManager.MainGUIPanel.stateGrid.transform;
            RoleInfo me = PlayerManager.characterInfo;
            // Each state ends 600 seconds after the current server time.
            Func<uint, msg_state_par> state = id => new msg_state_par { id = id, end_tm = (int)(Connection.cur_server_tm / 1000 + 600) };
            // Icons are named by state id and listed in child order, so the comparisons check both
            // which icons exist and their order.
            Func<string> shown = () =>
            {
                var ids = new List<string>();
                foreach (Transform t in icons) ids.Add(t.name);
                return string.Join(",", ids);
            };
            // characterInfo is static, so states left from an earlier test are cleared first.
            me.RemoveAllStates();

            me.AddStates(new List<msg_state_par> { state(101), state(301) });
            Assert.Equal("101,301", shown());
            Assert.Equal("攻击提升", icons.Find("101").GetComponent<template_main_buff>().buffname.text);
            // One frame of 0.03 seconds lets the tooltip manager show the announcement for 101.
            EngineLoop.Frame(0.03f);
            Assert.Equal("获得状态：攻击提升", UIToolTipManager.Instance.ToolPopTip.labInfo.text);   // 101 is one to announce

            // Adding a state that is already there renews it without adding a second icon.
            me.AddStates(new List<msg_state_par> { state(101) });                                   // renewed: the same icon
            Assert.Equal("101,301", shown());
            me.RemoveStates(new List<uint> { 301 }, true);
            Assert.Equal("101", shown());
            me.RemoveAllStates();
            // With no states the grid has no children, so the joined name list is the empty
            // string.
            Assert.Equal("", shown());
            Assert.Empty(_errors);
        }

        // ===================== the run =====================

        /// <summary>A server message as script fields: its wire bytes, one uint(8) each.</summary>
        static string Msg(uint type, byte[] bytes)
        {
            // Bytes {3, 200} become fields [["uint",8,3],["uint",8,200]], so the run client
            // decodes the same bytes the tests dispatch directly.
            var sb = new StringBuilder("{ \"type\": " + type + ", \"fields\": [");
            // A comma goes before every field except the first.
            for (int i = 0; i < bytes.Length; i++) sb.Append(i == 0 ? "" : ",").Append("[\"uint\",8,").Append(bytes[i]).Append(']');
            return sb.Append("] }").ToString();
        }

        static string Msg(Protocol_base m)
        {
            // The encoding Push uses, wrapped as a script message of the class's type id.
            return Msg(Dispatcher.GetMessageType(m.GetType()), m.writebyte());
        }

        static string Msg<T>(Action<BitsArray> fields) where T : Protocol_base
        {
            var w = new BitsArray();
            fields(w);
            // The same trimming as in Push<T>, so the script holds exactly the encoded bytes.
            var bytes = new byte[w.get_byte_size()];
            Buffer.BlockCopy(w.byte_ary, 0, bytes, 0, bytes.Length);
            return Msg(Dispatcher.GetMessageType(typeof(T)), bytes);
        }

        /// <summary>
        /// The same three-field layout as the mission tests' line-state messages, with only the
        /// mission id varying.
        /// </summary>
        static string LineAt(uint misid)
        {
            return Msg<s2c_get_mis_line_state_res>(w => { w.write_uint(1, 8); w.write_uint(1, 8); w.write_uint(misid, 15); });
        }

        /// <summary>
        /// The server for the run: login and one role; entering (select, begin change map, end change map) puts the player
        /// in 长安城; once in (the client asks for the mission lines) the main line is at 1004 (添置装备: take it from 柳如烟,
        /// hand it in to 钱掌柜, both in 长安城) and the server pushes the activity list, the seven-day days taken and a level
        /// up. Accepting and handing in are granted (the line moves on to 1006); later a team mate opens 山贼营寨 (2001) and the
        /// player goes in with him.
        /// </summary>
        static string RunScript(double levelAfter)
        {
            // Real UTC seconds, so the end times written into the script fall in the future for a
            // client started now.
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var levelRush = new awdacts { id = 1, tar = new List<tar> { new tar { tid = 1, leftcnt = 50 }, new tar { tid = 2, leftcnt = 50 } } };
            // The replies to request 10056: the main line at 1004, then day 1 of the seven-day
            // awards taken.
            string[] loaded = { LineAt(1004), Msg(new s2c_ply_msg { tp = AwardData.LOGIN_AWD_MSG_TP, subtp = 1, retget = new List<uint> { 1 } }) };
            // Sent only for a 10030 request whose first field is an 8-bit 0 (the "when" clause):
            // the open time two days back, then the level rush's two targets, so the remind icon
            // lights as in the activity test.
            string[] activities =
            {
                Msg(new s2c_get_ract_res { tp = 0, type = "", expire_tm = (uint)(now - 2 * 86400) }),
                Msg(new s2c_get_ract_res { tp = 6, type = "", awdacts = new List<awdacts> { levelRush } }),
            };
            // The replies to request 10017, in order: the commit, the line moving on to 1006, then
            // the level-up message.
            string[] handedIn =
            {
                Msg<s2c_comit_mis_res>(w => { w.write_int(1, 16); w.write_uint(1004, 15); w.write_bool(false); }),
                LineAt(1006),
                Msg<s2c_lvl_up>(w =>
                {
                    // 31 and the 3200 below are the level and hit points the run later finds
                    // printed.
                    w.write_uint(7, 12); w.write_uint(31, 10);
                    w.write_bool(true); w.write_uint(120000, 32); w.write_uint(3200, 32); w.write_uint(800, 24); w.write_uint(0, 32); w.write_uint(5, 16); w.write_int(0, 32);
                    w.write_bool(false);
                }),
            };
            // The 24-bit 20002 matches the gear icon sprite found for day 7 later in the run.
            string openLevel = Msg<s2c_create_lvl_res>(w => { w.write_uint(77, 14); w.write_uint(2001, 12); w.write_uint(1, 8); w.write_uint(20002, 24); w.write_uint(1, 4); w.write_bool(false); w.write_bool(false); w.write_bool(false); });
            // The enter answer for instance 77 of level 2001, ending 1800 seconds after the script
            // was built.
            string inLevel = Msg<s2c_enter_lvl_res>(w => { w.write_bool(false); w.write_bool(false); w.write_uint(77, 14); w.write_uint(2001, 12); w.write_uint(1, 8); w.write_uint((uint)(now + 1800), 32); });
            // Each request entry answers a client message type with the listed messages; "push"
            // sends openLevel "after" seconds, formatted with the invariant culture so the decimal
            // point stays a period in the JSON.
            return @"{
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
    { ""type"": 10044, ""send"": [ { ""type"": 50057, ""fields"": [ [""int"", 16, 1] ] } ] },
    { ""type"": 10022, ""send"": [
      { ""type"": 50058, ""fields"": [ [""uint"", 12, 100], [""uint"", 12, 7], [""uint"", 4, 0], [""uint"", 15, 6000], [""uint"", 15, 3900],
        [""uint"", 10, 300], [""uint"", 32, 3000], [""uint"", 24, 800], [""bool"", false], [""absent"", 2] ] } ] },
    { ""type"": 10056, ""send"": [ " + string.Join(", ", loaded) + @" ] },
    { ""type"": 10030, ""when"": [[""int"", 8, 0]], ""send"": [ " + string.Join(", ", activities) + @" ] },
    { ""type"": 10002, ""send"": [ " + Msg<s2c_accept_mis_res>(w => { w.write_int(1, 16); w.write_uint(1004, 15); w.write_bool(false); w.write_bool(false); }) + @" ] },
    { ""type"": 10017, ""send"": [ " + string.Join(", ", handedIn) + @" ] },
    { ""type"": 10050, ""send"": [ " + inLevel + @" ] },
    { ""type"": 10051, ""send"": [ " + Msg<s2c_leave_lvl>(w => { }) + @" ] }
  ],
  ""push"": [ { ""after"": " + levelAfter.ToString(System.Globalization.CultureInfo.InvariantCulture) + @", ""send"": [ " + openLevel + @" ] } ]
}";
        }

        /// <summary>
        /// Clicking through login and role choice, then following the track to take and hand in
        /// 1004, opening the seven-day screen, and leaving the level that the push opens.
        /// </summary>
        [Fact]
        public void Run_TrackAutoGoAcceptHandInSevenDaysLevelUpAndCopyGuide()
        {
            // L, C and Main are prefixes of the hierarchy paths that the click, type and dump
            // commands use.
            const string L = "UI Root/Camera/LoginPanel", C = "UI Root/Camera", Main = C + "/Pad_MainGUI";
            // Commands run in the order given: wait pauses for seconds, click and type act on a
            // path, and dump prints a subtree's nodes to run.Out, which the checks below search.
            ClientRun run = ClientRun.Start(RunScript(23),
                "wait 2", "click " + L + "/sdklogin/btn_start", "wait 1",
                "type " + L + "/login/username test", "type " + L + "/login/password 123", "click " + L + "/login/btn_login", "wait 2",
                "click " + L + "/agreement_confirm/agree", "click " + L + "/notice/btn_close", "wait 1",
                "click " + L + "/waitPanel/btn_quick", "wait 3",
                "click " + C + "/CharacterBuilder/choose/btn_enter", "wait 6",
                "dump " + Main,
                "click " + Main + "/left/task/track", "wait 2",                 // auto-go to 柳如烟, who offers 1004
                "dump " + C + "/Pad_Npc",
                "click " + C + "/Pad_Npc/Type2/btn_ok", "wait 1",
                "click " + C + "/Pad_Npc/Type2/btn_close",
                "dump " + Main + "/left/task/track",
                "click " + Main + "/left/task/track", "wait 5",                 // auto-go to 钱掌柜 to hand it in
                "dump " + C + "/Pad_Npc",
                "click " + C + "/Pad_Npc/Type2/btn_ok", "wait 2",
                "dump " + Main + "/left/task/track",
                "dump " + C + "/EffectManager/LevelUp",
                "click " + Main + "/top/btn_sevendays", "wait 1",
                "dump " + C + "/Pad_SevenDays/days/7",
                "click " + C + "/Pad_SevenDays/btn_close", "wait 5",            // a team mate opens 山贼营寨
                "dump " + C + "/Pad_CopyGuide/gettreasure",
                "click " + C + "/Pad_CopyGuide/bottom/btn_exit",
                "click UIToolTipManager/UIToolDialogTip/queding", "wait 1",
                "dump " + C);
            string o = run.Out;
            // The cursor makes the texts below match in the order given, each after the previous
            // one.
            Func<string, int> next = Cursor(run);
            next("remind  [UISprite sprite=red]");                                       // the level rush has a reward to take
            next("添置装备");
            next("[url=AutoMis_1004]柳如烟[/url]");                                      // take it from 柳如烟
            next("Npcname  [UILabel \"柳如烟\"]");
            next("[UILabel \"接受任务\"]");
            next("对话");
            next("[url=AutoMis_1004]钱掌柜[/url]");                                      // hand it in to 钱掌柜
            next("Npcname  [UILabel \"钱掌柜\"]");
            next("[UILabel \"完成任务\"]");
            // The position just after the track label's tag in the dump that follows the hand-in.
            int handedIn = next("track  [UILabel");
            // Only the rest of that one output line, up to its newline, is checked, so 添置装备
            // appearing in earlier dumps does not matter.
            Assert.DoesNotContain("添置装备", o.Substring(handedIn, o.IndexOf('\n', handedIn) - handedIn));
            next("level  [UILabel \"31\"]");                                          // level up: hp 100 -> 3200
            next("hitpoint2  [UILabel \"3200\"]");
            next("Icon  [UISprite sprite=20002]");                                      // day 7 gives a piece of gear
            next("lvlName  [UILabel \"山贼营寨\"]");                                    // the copy guide, with the track
            next("mission  [UILabel");
            // The final dump of the Camera subtree starts at this line; the copy guide must be
            // absent from it after leaving.
            int left = next("\nCamera\n");                                             // left the level: the guide is gone
            Assert.DoesNotContain("Pad_CopyGuide", o.Substring(left));
            // Any log text containing "MessageDispatch:" fails the run.
            Assert.DoesNotContain("MessageDispatch:", run.Log);
            NoException(run);
        }

        /// <summary>Finds each text in the Player's output after the one found before; returns the position just past it.</summary>
        static Func<string, int> Cursor(ClientRun run)
        {
            // Shared by every call through the closure; each match moves it forward.
            int at = 0;
            return text =>
            {
                // Ordinal search from the last match onward, so text found earlier cannot satisfy
                // a later check.
                int i = run.Out.IndexOf(text, at, StringComparison.Ordinal);
                // On failure the message shows the unsearched rest of the output and the whole
                // log.
                Assert.True(i >= 0, "missing after " + at + ": " + text + "\n" + run.Out.Substring(at) + "\n" + run.Log);
                // Stores and returns the position just past the match, which callers use as a
                // Substring start.
                return at = i + text.Length;
            };
        }

        /// <summary>No exception anywhere in what the Player printed or the game logged.</summary>
        static void NoException(ClientRun run)
        {
            // Output and log are searched together, output first.
            string all = run.Out + run.Log;
            int at = all.IndexOf("Exception", StringComparison.Ordinal);
            // The excerpt starts up to 300 characters before the match and runs at most 1200
            // characters, clipped to the text; with a match at 100 it starts at 0.
            Assert.True(at < 0, at < 0 ? "" : all.Substring(Math.Max(0, at - 300), Math.Min(1200, all.Length - Math.Max(0, at - 300))));
        }

        /// <summary>
        /// The server for the second run: the same login and role (iid 7 in 长安城); on entering the quiz's first question
        /// comes before any mission; the mission lines then say 1001 was handed in (granting achievement 1) and 1002 is taken,
        /// and buffs 101 and 301 are put on the player and 301 taken off. Transport to 青竹林 (102) at its point moves the player
        /// there; later a team mate opens 九重天关 (2002) and the player goes in.
        /// </summary>
        static string GrowthScript()
        {
            // The second run reuses the first run's login, role and entering replies and changes
            // what follows them.
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // The argument does not matter, since the push section that uses it is cut off below.
            string enter = RunScript(30);
            // Keeps the script up to the 10056 request entry; if that text is missing, IndexOf
            // returns -1 and Substring throws.
            enter = enter.Substring(0, enter.IndexOf("{ \"type\": 10056", StringComparison.Ordinal));
            // Type 57, subtype 1, with an empty answer list and start_tm 60.
            string quiz = Msg(new s2c_ply_msg { tp = 57, subtp = 1, answer_list = new List<msg_answer_list>(), start_tm = 60 });
            Func<uint, msg_state_par> state = id => new msg_state_par { id = id, end_tm = (int)(now + 600) };
            // Answers to 10056: 1001 committed with the true flag and its two extra fields, the
            // line at 1002, 1002 accepted, buffs 101 and 301 added on iid 7, then 301 removed.
            string[] loaded =
            {
                Msg<s2c_comit_mis_res>(w => { w.write_int(1, 16); w.write_uint(1001, 15); w.write_bool(true); w.write_uint(1, 8); w.write_uint(1, 10); }),
                LineAt(1002),
                Msg<s2c_accept_mis_res>(w => { w.write_int(1, 16); w.write_uint(1002, 15); w.write_bool(false); w.write_bool(false); }),
                Msg(new s2c_add_state { iid = 7, states = new List<msg_state_par> { state(101), state(301) } }),
                Msg(new s2c_rmv_state { iid = 7, ids = new List<uint> { 301 } }),
            };
            // The map id goes in the first 12 bits; the rest follows the same layout for every
            // map.
            Func<uint, string> mapChange = map => Msg<s2c_ret_map_change>(w =>
            {
                w.write_uint(map, 12); w.write_uint(7, 12); w.write_uint(0, 4); w.write_uint(3000, 15); w.write_uint(3000, 15);
                w.write_uint(300, 10); w.write_uint(3000, 32); w.write_uint(800, 24); w.write_bool(false); w.write_bool(false); w.write_bool(false);
            });
            // Instance 78 of level 2002, pushed 20 seconds in; the 20002 field is written as in
            // the first run.
            string openLevel = Msg<s2c_create_lvl_res>(w => { w.write_uint(78, 14); w.write_uint(2002, 12); w.write_uint(1, 8); w.write_uint(20002, 24); w.write_uint(1, 4); w.write_bool(false); w.write_bool(false); w.write_bool(false); });
            string inLevel = Msg<s2c_enter_lvl_res>(w => { w.write_bool(false); w.write_bool(false); w.write_uint(78, 14); w.write_uint(2002, 12); w.write_uint(1, 8); w.write_uint((uint)(now + 1200), 32); });
            // The quiz goes into the 10022 reply right after its 50058 message by replacing the
            // text that ends that entry, which occurs once in the head; the new requests and the
            // push are then appended.
            return enter.Replace("[\"absent\", 2] ] } ] },", "[\"absent\", 2] ] }, " + quiz + " ] },") + @"
    { ""type"": 10056, ""send"": [ " + string.Join(", ", loaded) + @" ] },
    { ""type"": 10903, ""when"": [[""uint"", 32, 102], [""uint"", 32, 3000], [""uint"", 32, 3000]], ""send"": [ " + mapChange(102) + @" ] },
    { ""type"": 10050, ""send"": [ " + inLevel + @" ] }
  ],
  ""push"": [ { ""after"": 20, ""send"": [ " + openLevel + @" ] } ]
}";
        }

        /// <summary>
        /// Login as in the first run, then the buff tip, the title over the head, the task screen
        /// rows, the map lines and transport, and the 2002 level.
        /// </summary>
        [Fact]
        public void Run_QuizBuffsTitleMissionRowsMapLinesAndNineHeavens()
        {
            const string L = "UI Root/Camera/LoginPanel", C = "UI Root/Camera", Main = C + "/Pad_MainGUI";
            ClientRun run = ClientRun.Start(GrowthScript(),
                "wait 2", "click " + L + "/sdklogin/btn_start", "wait 1",
                "type " + L + "/login/username test", "type " + L + "/login/password 123", "click " + L + "/login/btn_login", "wait 2",
                "click " + L + "/agreement_confirm/agree", "click " + L + "/notice/btn_close", "wait 1",
                "click " + L + "/waitPanel/btn_quick", "wait 3",
                "click " + C + "/CharacterBuilder/choose/btn_enter", "wait 6",
                "dump " + Main + "/top/head/states",
                "click " + Main + "/top/head/states/101", "wait 1",
                "dump UIToolTipManager/UIToolBuffTip",
                "dump " + C,
                "click " + Main + "/top/btn_task", "wait 1",
                "dump " + C + "/Pad_Task/main",
                "click " + C + "/Pad_Task/btn_close",
                "click " + C + "/MiniMap", "wait 1",
                "dump " + C + "/Pad_Map/lines",
                "click " + C + "/Pad_Map/lines/line1/transport", "wait 3",
                "dump " + C + "/MiniMap/mapName", "wait 18",
                "dump " + C + "/Pad_CopyGuide");
            string o = run.Out;
            Func<string, int> next = Cursor(run);
            // The state icons' dump; the check below looks only between here and the buff tip's
            // dump.
            int icons = next("\nstates\n  101  [UISprite");                                   // 101 stays, 301 went
            next("name  [UILabel \"攻击提升\"]");
            // 301 was removed after it was added, so no 301 may appear among the icons.
            Assert.DoesNotContain("301", o.Substring(icons, o.IndexOf("UIToolBuffTip", icons, StringComparison.Ordinal) - icons));
            next("效果：攻击力提高10%");                                                        // its tip
            next("title  [UILabel \"初出茅庐\"]");                                            // achievement 1's title over the head
            next("row0  [UISprite sprite=mission_sel]");                                          // the mission screen: a row per entry
            next("[url=AutoMis_1002]");
            next("row1  [UISprite sprite=mission_bg]");
            next("title  [UILabel \"村外狼患\"]");
            next("goal  [UILabel \"击杀灰狼5只\"]");
            // The escaped \n in this literal matches the dump, which prints the label's newline as
            // a backslash and n.
            next("award  [UILabel \"经验 500\\n金币 800\"]");
            next("name  [UILabel \"落霞村\"]");                                              // the map screen's lines
            next("name  [UILabel \"青竹林\"]");
            // The minimap shows the new map only after the 10903 reply for map 102 at 3000, 3000
            // has been handled.
            next("mapName  [UILabel \"青竹林\"]");                                           // transported there
            next("lvlName  [UILabel \"九重天关\"]");                                         // 2002's guide
            NoException(run);
        }
    }
}
