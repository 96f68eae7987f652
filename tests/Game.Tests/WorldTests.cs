using System;
using System.Collections.Generic;
using System.Reflection;
using MessageDispatch;
using NetSocket;
using NetSocket.Request;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Character creation, entering the game, and the world: the role screen's name rules and creating a role through
    /// the Player against the server stand-in, entering the map (main screen, head name, mini-map); monsters entering and
    /// leaving the zone as MonsterManager keeps them.
    /// </summary>
    public class WorldTests : IDisposable
    {
        const string L = "UI Root/Camera/LoginPanel";
        const string B = "UI Root/Camera/CharacterBuilder/builder";

        // login with no role (the role screen opens on creation); creating answers the new role (cid 20002 "新人",
        // map 101) and begins the map change; the end of the change puts the player (iid 7, max HP 2400) on map 101 by
        // the village head 王老汉 (npc 2002), with two drops (小还丹 50002 ×3 and 250 gold); a wolf (monster 3001, iid 51)
        // and a bandit (3002, iid 52) are already in the zone while the map is still changing, and so is a player
        // (路人, iid 60); 10 s after the login the wolf leaves
        const string Script = @"{
          ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
          ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
          ""security"": { ""type"": 1, ""key"": ""abc123"" },
          ""requests"": [
            { ""type"": 10001, ""send"": [ { ""type"": 50050, ""fields"": [
              [""int"", 8, 0], [""present""], [""uint"", 4, 0], [""present""], [""now_s"", 32], [""now_ms"", 10] ] } ] },
            { ""type"": 10018, ""send"": [
              { ""type"": 50902, ""fields"": [ [""int"", 16, 0], [""present""],
                [""uint"", 32, 20002], [""str"", ""新人""], [""uint"", 2, 0], [""uint"", 4, 1], [""uint"", 8, 1], [""uint"", 16, 101],
                [""uint"", 4, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 8, 0], [""uint"", 32, 0] ] },
              { ""type"": 50057, ""fields"": [ [""int"", 16, 0] ] } ] },
            { ""type"": 10022, ""send"": [
              { ""type"": 50058, ""fields"": [
                [""uint"", 12, 101], [""uint"", 12, 7], [""uint"", 4, 0], [""uint"", 15, 5800], [""uint"", 15, 4300],
                [""uint"", 10, 500], [""uint"", 32, 2400], [""uint"", 24, 800], [""bool"", false], [""absent""], [""present""], [""uint"", 10, 2],
                [""uint"", 10, 1], [""uint"", 7, 100], [""uint"", 8, 57], [""uint"", 8, 43], [""absent""], [""present""], [""uint"", 16, 50002], [""present""], [""uint"", 4, 3], [""absent""],
                [""uint"", 10, 2], [""uint"", 7, 100], [""uint"", 8, 59], [""uint"", 8, 43], [""absent"", 2], [""present""], [""uint"", 16, 250], [""absent"", 8] ] },
              { ""type"": 50055, ""fields"": [ [""uint"", 7, 2],
                [""uint"", 16, 3001], [""uint"", 10, 3], [""uint"", 12, 51], [""uint"", 15, 6100], [""uint"", 15, 4200],
                [""uint"", 10, 300], [""uint"", 3, 0], [""uint"", 2, 0], [""uint"", 4, 0], [""bool"", false],
                [""uint"", 32, 100], [""uint"", 32, 100], [""absent"", 5],
                [""uint"", 16, 3002], [""uint"", 10, 8], [""uint"", 12, 52], [""uint"", 15, 5600], [""uint"", 15, 4600],
                [""uint"", 10, 300], [""uint"", 3, 0], [""uint"", 2, 0], [""uint"", 4, 0], [""bool"", false],
                [""uint"", 32, 100], [""uint"", 32, 100], [""absent"", 5] ] },
              { ""type"": 50901, ""fields"": [ [""present""], [""uint"", 16, 1],
                [""uint"", 32, 60], [""uint"", 32, 30001], [""str"", ""路人""], [""uint"", 16, 10], [""uint"", 4, 1], [""uint"", 2, 0], [""uint"", 4, 0],
                [""uint"", 8, 0], [""uint"", 32, 5700], [""uint"", 32, 4100], [""uint"", 16, 500], [""int"", 32, 1000], [""int"", 32, 1000],
                [""uint"", 32, 0], [""uint"", 8, 0], [""uint"", 8, 0], [""bool"", false], [""absent"", 2] ] } ] } ],
          ""push"": [ { ""after"": 10, ""send"": [ { ""type"": 50056, ""fields"": [ [""uint"", 7, 1], [""uint"", 12, 51] ] } ] } ]
        }";

        /// <summary>
        /// The steps from the start screen to the role screen, shared by both Player tests: login,
        /// agreement, notice and quick server choice.
        /// </summary>
        static readonly string[] ToRoleScreen =
        {
            "wait 2", "click " + L + "/sdklogin/btn_start", "wait 1",
            "type " + L + "/login/username test", "type " + L + "/login/password 123",
            "click " + L + "/login/btn_login", "wait 2",
            "click " + L + "/agreement_confirm/agree", "click " + L + "/notice/btn_close", "wait 1",
            "click " + L + "/waitPanel/btn_quick", "wait 3",
        };

        // ===================== through the Player =====================

        [Fact]
        public void CreatingARoleEntersTheMapWithMainScreenHeadNamesDropsAndMiniMap()
        {
            // The first two dumps come 3 s after creating. The last two come 8 s later, past the
            // wolf's leave push 10 s after the login.
            var run = ClientRun.Start(Script, Concat(ToRoleScreen,
                "click " + B + "/btn_create", "wait 3",
                "dump UI Root/Camera", "dump World/ManagerControl/MonsterManager",
                "wait 8", "dump UI Root/Camera/Panel_HeadsDisplay", "dump UI Root/Camera/MiniMap"));
            // The later head-display dump starts its own unindented line. Text before it is the
            // state just after entering, and text after it is the state once the wolf has left.
            int cut = run.Out.IndexOf("\nPanel_HeadsDisplay\n", StringComparison.Ordinal);
            Assert.True(cut > 0, run.Out);
            string entered = run.Out.Substring(0, cut), left = run.Out.Substring(cut);

            Assert.DoesNotContain("CharacterBuilder", entered);                 // the role scene is gone
            Assert.Contains("  Pad_MainGUI\n", entered);                          // the main screen is up
            Assert.Contains("name  [UILabel \"新人\"]", entered);                 // the server's role name over the player's head
            Assert.Contains("name  [UILabel \"王老汉\"]", entered);               // the map's NPC (svr_map 101) with its name
            Assert.Contains("name  [UILabel \"小还丹*3\"]", entered);             // the drops: item name and count, gold with its unit
            Assert.Contains("name  [UILabel \"金币250\"]", entered);
            Assert.Contains("name  [UILabel \"灰狼\"]", entered);                 // monster names from the monster table
            Assert.Contains("name  [UILabel \"山贼喽啰\"]", entered);
            Assert.Contains("路人", entered);
            // Every "template(Clone)" line must be followed by an indented "name" child, so a head
            // without its name fails.
            Assert.DoesNotMatch(@"template\(Clone\)\n(?!\s+name  )", entered);  // one head each, none left without its name
            Assert.Contains("mapName  [UILabel \"落霞村\"]", entered);            // the mini-map of map 101, player at (58,43)
            Assert.Contains("mapPos  [UILabel \"58,43\"]", entered);
            Assert.Contains("7  [UISprite sprite=icon_player]", entered);
            Assert.Contains("2002  [UISprite sprite=icon_npc]", entered);
            Assert.Contains("51  [UISprite sprite=icon_monster]", entered);     // the wolf that waited for the map change
            Assert.Contains("60  [UISprite sprite=icon_remote]", entered);
            Assert.Contains("monster_51", entered);

            Assert.DoesNotContain("灰狼", left);                                  // the wolf left: its head and mark are gone
            Assert.DoesNotContain("51  [UISprite", left);
            Assert.Contains("山贼喽啰", left);
            Assert.Contains("52  [UISprite sprite=icon_monster]", left);
            Assert.DoesNotContain("Exception", run.Log + run.Out);               // entering ran through without an exception
            Assert.DoesNotContain("[Error] monster", run.Log + run.Out);         // the map's cache names monsters the table holds
        }

        [Fact]
        public void RoleNamesThatAreEmptyOrShieldedGetTheClientsTipAndNoRole()
        {
            // The first name typed is empty (nothing after the path). One frame lets the tip show
            // before it is dumped.
            var run = ClientRun.Start(Script, Concat(ToRoleScreen,
                "type " + B + "/playerName ", "click " + B + "/btn_create", "frames 1",
                "dump UI Root/Camera/CharacterBuilder/tips",
                "type " + B + "/playerName 官方小明", "click " + B + "/btn_create", "frames 1",
                "dump UI Root/Camera/CharacterBuilder/tips", "wait 1", "dump UI Root/Camera/CharacterBuilder/builder/title"));

            int empty = run.Out.IndexOf("請輸入角色名稱", StringComparison.Ordinal);
            Assert.True(empty >= 0, run.Out);
            // The empty-name tip must come before the shielded-name tip, in the order the two
            // names were tried.
            Assert.True(run.Out.IndexOf("輸入名稱非法", empty, StringComparison.Ordinal) > empty, run.Out);
            Assert.Contains("title  [UILabel \"創建角色\"]", run.Out);          // still on the role screen: nothing was created
            Assert.DoesNotContain("Game_CharBuild_Creat_", run.Log);                 // the create request was never made
        }

        // ===================== in process: monsters in the zone =====================

        readonly List<string> _errors = new List<string>();
        readonly List<GameObject> _objects = new List<GameObject>();
        MonsterManager _monsters;

        /// <summary>
        /// The world as after entering map 100: the login scene's managers, the map scene's screens the monster code
        /// touches (main screen, copy guide, big map, head display) set on GUIManager, and the world WorldManager builds.
        /// </summary>
        void EnterWorld()
        {
            Application.logMessageReceived += OnLog;
            // Set before the database and the configs below are loaded.
            EnginePaths.DataFolder = System.IO.Path.Combine(AppContext.BaseDirectory, "assets", "persistent");
            GameObject dbObject = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("DataBase"));
            _objects.Add(dbObject);
            DataBase db = dbObject.GetComponent<DataBase>();
            db.Initial(true);

            var managers = new GameObject("ManagerControl");
            // Inactive while attaching, so no Awake runs before m_database is set and all managers
            // are present.
            managers.SetActive(false);
            _objects.Add(managers);
            managers.AddComponent<Audio.AudioManager>();
            managers.AddComponent<APP>();
            managers.AddComponent<ParticleManager>();
            SystemManager system = managers.AddComponent<SystemManager>();
            system.m_database = db;
            GUIManager gui = managers.AddComponent<GUIManager>();
            managers.AddComponent<GameManager>();
            managers.SetActive(true);
            // Loaded only after activation, once the managers' Awake has run.
            LoadConfigManager.Instance.LoadFromLocal();
            LoadConfigManager.LoadClientConfig();
            GameDataManager.Dispos();

            // These fields are not public, so they are set by reflection; the screens are
            // instantiated from their layouts as the map scene would hold them.
            Set(gui, "_MainGUIPanel", Screen<Pad_MainGUI>("UI/Pad_MainGUI"));
            Set(gui, "_CopyGuidePanel", Screen<CopyGuidePanel>("UI/Pad_CopyGuide"));
            Set(gui, "_mapPanel", Screen<mapPanel>("UI/Pad_Map"));
            Set(gui, "m_headsDisplay", Screen<HeadsDisplay>("UI/Panel_HeadsDisplay"));

            WorldManager world = WorldManager.BuildWorld();
            _objects.Add(world.gameObject);
            // Added so Dispose removes it. If it is absent, Find gives null and Dispose skips it.
            _objects.Add(GameObject.Find("UI Root"));
            _monsters = MonsterManager.Instance;
            // A static flag that outlives a test. It is cleared so entering monsters spawn instead
            // of waiting.
            SystemManager.IsChangingMap = false;
            // Two frames let the new objects' Start and first Update run before a test pushes
            // messages.
            Frames(2);
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            // Cleared again because a test may leave it set, and the next test's world would then
            // queue every monster.
            SystemManager.IsChangingMap = false;
            UIToolTipManager tips = UnityEngine.Object.FindObjectOfType<UIToolTipManager>();
            // Found here because the tips' manager is created on demand, outside the objects
            // collected above.
            if (tips != null) _objects.Add(tips.gameObject);
            foreach (GameObject go in _objects)
                if (go != null) UnityEngine.Object.DestroyImmediate(go);
        }

        void OnLog(string text, string stack, LogType type)
        {
            // Exceptions keep their stack, so a failing assertion shows where they were thrown.
            if (type == LogType.Error || type == LogType.Exception) _errors.Add(text + (type == LogType.Exception ? "\n" + stack : ""));
        }

        T Screen<T>(string resource) where T : Component
        {
            GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(resource));
            _objects.Add(go);
            return go.GetComponent<T>();
        }

        static void Set(object target, string field, object value)
        {
            // A wrong field name gives null from GetField, and SetValue then throws, so a renamed
            // field fails the test.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        static void Frames(int n)
        {
            for (int i = 0; i < n; i++) EngineLoop.Frame(1f / 30f);
        }

        /// <summary>A message of type T decoded from the bits the writer puts and dispatched, as the network layer does.</summary>
        static void Push<T>(Action<BitsArray> fields) where T : Protocol_base
        {
            var w = new BitsArray();
            fields(w);
            // Only the bytes the writer filled are decoded.
            var bytes = new byte[w.get_byte_size()];
            Buffer.BlockCopy(w.byte_ary, 0, bytes, 0, bytes.Length);
            Protocol_base msg = Dispatcher.Decode(Dispatcher.GetMessageType(typeof(T)), bytes);
            Assert.IsType<T>(msg);
            // A message no handler takes would otherwise pass silently.
            Assert.True(Dispatcher.Dispatch(msg) > 0, typeof(T).Name + " reached no handler");
        }

        /// <summary>s2c_monster_enter_zone with one monster of template mid, iid at (x, y) in centimetres.</summary>
        static void MonsterEnters(uint mid, uint iid, uint x, uint y)
        {
            Push<s2c_monster_enter_zone>(w =>
            {
                // The leading 7-bit field is the monster count, as in the script's two-monster
                // message. The rest follows the layout of one entry there.
                w.write_uint(1, 7);
                w.write_uint(mid, 16); w.write_uint(3, 10); w.write_uint(iid, 12); w.write_uint(x, 15); w.write_uint(y, 15);
                w.write_uint(300, 10); w.write_uint(0, 3); w.write_uint(0, 2); w.write_uint(0, 4); w.write_bool(false);
                w.write_uint(100, 32); w.write_uint(100, 32);
                for (int i = 0; i < 5; i++) w.write_bool(false);
            });
        }

        static void Leaves(uint iid)
        {
            // The same 7-bit count, then the 12-bit iid, as in the script's leave push.
            Push<s2c_sprite_leave_zone>(w => { w.write_uint(1, 7); w.write_uint(iid, 12); });
        }

        [Fact]
        public void AMonsterEnteringAndLeavingTheZoneIsAddedHiddenAndThenRemoved()
        {
            EnterWorld();
            MonsterEnters(3001, 51, 5300, 4200);
            Frames(3);
            Assert.True(_monsters.MonsterControllers.ContainsKey(51));
            MonsterController wolf = _monsters.MonsterControllers[51];
            // The monster is registered with PlayerManager under the same iid as in
            // MonsterManager.
            Assert.Same(wolf, PlayerManager.Instance.Recipients[51]);
            Assert.True(wolf.gameObject.activeInHierarchy);

            Leaves(51);
            Frames(3);
            // Leaving hides its main object but keeps the controller.
            Assert.False(wolf.MainObject.activeSelf);                            // out of sight, kept for a while
            Assert.True(_monsters.MonsterControllers.ContainsKey(51));

            // 310 frames is about 10.3 s, just past the 10 s hold, so removal has surely happened.
            Frames(31 * 10);                                                       // the 10 s it is kept hidden
            Assert.False(_monsters.MonsterControllers.ContainsKey(51));
            Assert.False(PlayerManager.Instance.Recipients.ContainsKey(51));
            // Unity's == reports a destroyed object as null.
            Assert.True(wolf == null);                                             // its object destroyed
            Assert.True(_errors.Count == 0, string.Join("\n", _errors));
        }

        [Fact]
        public void AMonsterBackInTheZoneBeforeItsRemovalIsShownAgainAndKept()
        {
            EnterWorld();
            MonsterEnters(3001, 51, 5300, 4200);
            Frames(3);
            MonsterController wolf = _monsters.MonsterControllers[51];
            Leaves(51);
            // 150 frames is 5 s, halfway through the hold.
            Frames(30 * 5);
            MonsterEnters(3001, 51, 5000, 4000);
            // 310 more frames take it past the first removal time. The wolf must still be there,
            // so entering again cancels the pending removal.
            Frames(31 * 10);

            Assert.Same(wolf, _monsters.MonsterControllers[51]);                  // the same monster, not a new one
            Assert.True(wolf.MainObject.activeSelf);
            Assert.True(_errors.Count == 0, string.Join("\n", _errors));
        }

        [Fact]
        public void MonstersArrivingDuringAMapChangeWaitAndUnknownOnesAreSkipped()
        {
            EnterWorld();
            // Set directly, so the monster is queued instead of spawned.
            SystemManager.IsChangingMap = true;
            MonsterEnters(3001, 51, 5300, 4200);
            Frames(3);
            Assert.False(_monsters.MonsterControllers.ContainsKey(51));          // not spawned while the map changes
            Assert.Single(_monsters.WaitingSpawnMonster);

            SystemManager.IsChangingMap = false;
            // 64999 still fits the 16-bit template field; the lookup fails, not the decoding.
            MonsterEnters(64999, 52, 5300, 4200);                                   // no such monster in the table
            Frames(3);
            Assert.False(_monsters.MonsterControllers.ContainsKey(52));
            Assert.Contains("monster 64999 not exist", string.Join("\n", _errors));
        }

        [Fact]
        public void TheMapChangesMaxHpAndMpAreThePlayersAndALevelUpStartsFromThem()
        {
            EnterWorld();
            uint me = PlayerManager.characterInfo.iid;
            var w = new BitsArray();
            // Each pair is a value and its bit width, written in order. The first eight follow the
            // map-change answer in Script, with this player's iid where Script has 7.
            foreach (uint[] f in new[] { new uint[] { 101, 12 }, new uint[] { me, 12 }, new uint[] { 0, 4 }, new uint[] { 5800, 15 }, new uint[] { 4300, 15 },
                new uint[] { 500, 10 }, new uint[] { 2400, 32 }, new uint[] { 800, 24 }, new uint[] { 0, 3 } })
                w.write_uint(f[0], f[1]);
            var bytes = new byte[w.get_byte_size()];
            Buffer.BlockCopy(w.byte_ary, 0, bytes, 0, bytes.Length);
            MapManager.Instance.OnChangeMap((s2c_ret_map_change)Dispatcher.Decode(s2c_ret_map_change.t_msg_type, bytes));
            Assert.Equal(2400, PlayerManager.characterInfo.max_hp);
            Assert.Equal(800, PlayerManager.characterInfo.max_mp);

            Push<s2c_lvl_up>(l =>
            {
                l.write_uint(me, 12); l.write_uint(2, 10); l.write_bool(true);
                l.write_uint(0, 32); l.write_uint(2600, 32); l.write_uint(900, 24); l.write_uint(0, 32); l.write_uint(0, 16); l.write_int(0, 32);
                l.write_bool(false);
            });
            // The pre-level-up max of 2400 set by the map change is kept, while the new max
            // becomes 2600.
            Assert.Equal(2400, PlayerManager.temp_info.hp);                     // the level-up screen's "before"
            Assert.Equal(2600, PlayerManager.characterInfo.max_hp);
        }

        /// <summary>
        /// Joins the shared steps with a test's own, in order.
        /// </summary>
        static string[] Concat(string[] a, params string[] b)
        {
            var r = new string[a.Length + b.Length];
            a.CopyTo(r, 0);
            b.CopyTo(r, a.Length);
            return r;
        }
    }
}
