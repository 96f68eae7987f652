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
        // map 100) and begins the map change; the end of the change puts the player (iid 7) on map 100, and a wolf
        // (monster 3001, iid 51) is already in the zone while the map is still changing
        const string Script = @"{
          ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
          ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
          ""security"": { ""type"": 1, ""key"": ""abc123"" },
          ""requests"": [
            { ""type"": 10001, ""send"": [ { ""type"": 50050, ""fields"": [
              [""int"", 8, 0], [""present""], [""uint"", 4, 0], [""present""], [""now_s"", 32], [""now_ms"", 10] ] } ] },
            { ""type"": 10018, ""send"": [
              { ""type"": 50902, ""fields"": [ [""int"", 16, 0], [""present""],
                [""uint"", 32, 20002], [""str"", ""新人""], [""uint"", 2, 0], [""uint"", 4, 1], [""uint"", 8, 1], [""uint"", 16, 100],
                [""uint"", 4, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 8, 0], [""uint"", 32, 0] ] },
              { ""type"": 50057, ""fields"": [ [""int"", 16, 0] ] } ] },
            { ""type"": 10022, ""send"": [
              { ""type"": 50058, ""fields"": [
                [""uint"", 12, 100], [""uint"", 12, 7], [""uint"", 4, 0], [""uint"", 15, 5000], [""uint"", 15, 4000],
                [""uint"", 10, 500], [""uint"", 32, 1000], [""uint"", 24, 500], [""bool"", false], [""absent"", 2] ] },
              { ""type"": 50055, ""fields"": [ [""uint"", 7, 1],
                [""uint"", 16, 3001], [""uint"", 10, 3], [""uint"", 12, 51], [""uint"", 15, 5300], [""uint"", 15, 4200],
                [""uint"", 10, 300], [""uint"", 3, 0], [""uint"", 2, 0], [""uint"", 4, 0], [""bool"", false],
                [""uint"", 32, 100], [""uint"", 32, 100], [""absent"", 5] ] } ] } ]
        }";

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
        public void CreatingARoleEntersTheMapWithMainScreenHeadNameAndMiniMap()
        {
            var run = ClientRun.Start(Script, Concat(ToRoleScreen,
                "click " + B + "/btn_create", "wait 3",
                "dump UI Root/Camera", "dump World/ManagerControl/MonsterManager"));

            Assert.DoesNotContain("CharacterBuilder", run.Out);                 // the role scene is gone
            Assert.Contains("  Pad_MainGUI\n", run.Out);                          // the main screen is up
            Assert.Contains("name  [UILabel \"新人\"]", run.Out);                 // the server's role name over the player's head
            Assert.Contains("name  [UILabel \"柳如烟\"]", run.Out);               // the map's NPC (svr_map 100) with its name
            Assert.DoesNotMatch(@"template\(Clone\)\n(?!\s+name  )", run.Out);  // one head each, none left without its name
            Assert.Contains("mapName  [UILabel \"长安城\"]", run.Out);            // the mini-map of map 100, player at (50,40)
            Assert.Contains("mapPos  [UILabel \"50,40\"]", run.Out);
            Assert.Contains("7  [UISprite sprite=icon_player]", run.Out);
            Assert.Contains("2001  [UISprite sprite=icon_npc]", run.Out);
            Assert.Contains("51  [UISprite sprite=icon_monster]", run.Out);     // the wolf that waited for the map change
            Assert.Contains("monster_51", run.Out);
            Assert.DoesNotContain("at SystemManager", run.Log);                   // entering ran through without an exception
        }

        [Fact]
        public void RoleNamesThatAreEmptyOrShieldedGetTheClientsTipAndNoRole()
        {
            var run = ClientRun.Start(Script, Concat(ToRoleScreen,
                "type " + B + "/playerName ", "click " + B + "/btn_create", "frames 1",
                "dump UI Root/Camera/CharacterBuilder/tips",
                "type " + B + "/playerName 官方小明", "click " + B + "/btn_create", "frames 1",
                "dump UI Root/Camera/CharacterBuilder/tips", "wait 1", "dump UI Root/Camera/CharacterBuilder/builder/title"));

            int empty = run.Out.IndexOf("請輸入角色名稱", StringComparison.Ordinal);
            Assert.True(empty >= 0, run.Out);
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
            EnginePaths.DataFolder = System.IO.Path.Combine(AppContext.BaseDirectory, "assets", "persistent");
            GameObject dbObject = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("DataBase"));
            _objects.Add(dbObject);
            DataBase db = dbObject.GetComponent<DataBase>();
            db.Initial(true);

            var managers = new GameObject("ManagerControl");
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
            LoadConfigManager.Instance.LoadFromLocal();
            LoadConfigManager.LoadClientConfig();
            GameDataManager.Dispos();

            Set(gui, "_MainGUIPanel", Screen<Pad_MainGUI>("UI/Pad_MainGUI"));
            Set(gui, "_CopyGuidePanel", Screen<CopyGuidePanel>("UI/Pad_CopyGuide"));
            Set(gui, "_mapPanel", Screen<mapPanel>("UI/Pad_Map"));
            Set(gui, "m_headsDisplay", Screen<HeadsDisplay>("UI/Panel_HeadsDisplay"));

            WorldManager world = WorldManager.BuildWorld();
            _objects.Add(world.gameObject);
            _objects.Add(GameObject.Find("UI Root"));
            _monsters = MonsterManager.Instance;
            SystemManager.IsChangingMap = false;
            Frames(2);
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            SystemManager.IsChangingMap = false;
            UIToolTipManager tips = UnityEngine.Object.FindObjectOfType<UIToolTipManager>();
            if (tips != null) _objects.Add(tips.gameObject);
            foreach (GameObject go in _objects)
                if (go != null) UnityEngine.Object.DestroyImmediate(go);
        }

        void OnLog(string text, string stack, LogType type)
        {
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
            var bytes = new byte[w.get_byte_size()];
            Buffer.BlockCopy(w.byte_ary, 0, bytes, 0, bytes.Length);
            Protocol_base msg = Dispatcher.Decode(Dispatcher.GetMessageType(typeof(T)), bytes);
            Assert.IsType<T>(msg);
            Assert.True(Dispatcher.Dispatch(msg) > 0, typeof(T).Name + " reached no handler");
        }

        /// <summary>s2c_monster_enter_zone with one monster of template mid, iid at (x, y) in centimetres.</summary>
        static void MonsterEnters(uint mid, uint iid, uint x, uint y)
        {
            Push<s2c_monster_enter_zone>(w =>
            {
                w.write_uint(1, 7);
                w.write_uint(mid, 16); w.write_uint(3, 10); w.write_uint(iid, 12); w.write_uint(x, 15); w.write_uint(y, 15);
                w.write_uint(300, 10); w.write_uint(0, 3); w.write_uint(0, 2); w.write_uint(0, 4); w.write_bool(false);
                w.write_uint(100, 32); w.write_uint(100, 32);
                for (int i = 0; i < 5; i++) w.write_bool(false);
            });
        }

        static void Leaves(uint iid)
        {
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
            Assert.Same(wolf, PlayerManager.Instance.Recipients[51]);
            Assert.True(wolf.gameObject.activeInHierarchy);

            Leaves(51);
            Frames(3);
            Assert.False(wolf.MainObject.activeSelf);                            // out of sight, kept for a while
            Assert.True(_monsters.MonsterControllers.ContainsKey(51));

            Frames(31 * 10);                                                       // the 10 s it is kept hidden
            Assert.False(_monsters.MonsterControllers.ContainsKey(51));
            Assert.False(PlayerManager.Instance.Recipients.ContainsKey(51));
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
            Frames(30 * 5);
            MonsterEnters(3001, 51, 5000, 4000);
            Frames(31 * 10);

            Assert.Same(wolf, _monsters.MonsterControllers[51]);                  // the same monster, not a new one
            Assert.True(wolf.MainObject.activeSelf);
            Assert.True(_errors.Count == 0, string.Join("\n", _errors));
        }

        [Fact]
        public void MonstersArrivingDuringAMapChangeWaitAndUnknownOnesAreSkipped()
        {
            EnterWorld();
            SystemManager.IsChangingMap = true;
            MonsterEnters(3001, 51, 5300, 4200);
            Frames(3);
            Assert.False(_monsters.MonsterControllers.ContainsKey(51));          // not spawned while the map changes
            Assert.Single(_monsters.WaitingSpawnMonster);

            SystemManager.IsChangingMap = false;
            MonsterEnters(64999, 52, 5300, 4200);                                   // no such monster in the table
            Frames(3);
            Assert.False(_monsters.MonsterControllers.ContainsKey(52));
            Assert.Contains("monster 64999 not exist", string.Join("\n", _errors));
        }

        static string[] Concat(string[] a, params string[] b)
        {
            var r = new string[a.Length + b.Length];
            a.CopyTo(r, 0);
            b.CopyTo(r, a.Length);
            return r;
        }
    }
}
