/*
 * These tests check the game's UI screens by running them in-process against the game's real
 * layouts and data tables. The constructor loads the DataBase prefab and builds the manager
 * object. It loads the configs, gives the player a known role, and binds the main screens into
 * GUIManager's fields. Each fact then instantiates the pads it needs and drives them with clicks
 * sent through EngineLoop.SendMessage and with fixed frame steps. Server messages are built bit by
 * bit or by writebyte, decoded and passed to Dispatcher, and SentRequests captures whatever the
 * client sends. Unity errors and exceptions are collected so NoErrors can fail a test, and Dispose
 * destroys every object created and clears the static pad list. The Run fact instead starts a
 * whole client with ClientRun.Start and checks its dump output and log.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using MessageDispatch;
using NetSocket;
using NetSocket.Request;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The game's screens: the pads opening and closing through PadBase, camp choice, the quiz, the shield,
    /// the class transfer, the tutorial and its event conditions, VIP and recharge. The screens are the game's layouts
    /// (assets/Resources/UI) set on GUIManager as the map scene does; server messages are decoded from their wire form
    /// and dispatched as the network layer does; requests are read back from a loopback socket.
    /// </summary>
    public class PadsTests : IDisposable
    {
        /// <summary>
        /// Filled by OnLog with each Error or Exception message and its stack. NoErrors fails with
        /// all of them joined, so one assertion shows every error raised since the constructor,
        /// setup included.
        /// </summary>
        readonly List<string> _errors = new List<string>();
        /// <summary>
        /// Every root object the fixture or a test creates. Screen and Pad add theirs here so
        /// Dispose can destroy them and no layout survives into the next test.
        /// </summary>
        readonly List<GameObject> _objects = new List<GameObject>();
        /// <summary>
        /// The GUIManager on the ManagerControl object. Pad and Pad&lt;T&gt; write the screens they
        /// load into its fields.
        /// </summary>
        readonly GUIManager _gui;
        readonly DataBase _db;

        /// <summary>
        /// The log hook goes in first so errors raised during setup are recorded too. The data
        /// folder is pointed at the test output's assets/persistent before the DataBase prefab is
        /// instantiated and initialised.
        /// </summary>
        public PadsTests()
        {
            Application.logMessageReceived += OnLog;
            EnginePaths.DataFolder = System.IO.Path.Combine(AppContext.BaseDirectory, "assets", "persistent");
            GameObject dbObject = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("DataBase"));
            _objects.Add(dbObject);
            _db = dbObject.GetComponent<DataBase>();
            _db.Initial(true);

            // The manager object stays inactive while its components are added. Unity runs a
            // component's Awake only once its object becomes active, so nothing wakes before
            // m_database is assigned.
            var managers = new GameObject("ManagerControl");
            managers.SetActive(false);
            _objects.Add(managers);
            managers.AddComponent<PlatformSdkManager>();
            managers.AddComponent<Audio.AudioManager>();
            managers.AddComponent<APP>();
            managers.AddComponent<LuaPanelManager>();
            SystemManager system = managers.AddComponent<SystemManager>();
            // This assignment happens before SetActive(true), so SystemManager already holds the
            // database when it wakes.
            system.m_database = _db;
            _gui = managers.AddComponent<GUIManager>();
            managers.AddComponent<GameManager>();
            managers.AddComponent<PlayerManager>();
            managers.SetActive(true);

            // The configs load only after the managers are active. The data modules are then reset
            // so each test starts from empty module state.
            LoadConfigManager.Instance.LoadFromLocal();
            LoadConfigManager.LoadClientConfig();
            GameDataManager.Dispos();            // a fresh set of data modules, as after choosing a role
            PlayerManager.bagPacks = new BagPacks();
            // Several tests depend on these values. Level 30 is what the shield and transfer
            // checks compare against, yb 100 is below the VIP card's price of 300, and the
            // recharge test expects yb to stay 100. A null pro_shield means the shield screen has
            // nothing until a shield message arrives.
            RoleInfo me = PlayerManager.characterInfo;
            me.cid = 20001;
            me.name = "英雄";
            me.level = 30;
            me.camp = 0;
            me.vip = 0;
            me.yb = 100;
            me.cur_mission_id = 0;
            me.pro_shield = null;

            // the main screen and the screens the pads' close paths go back to
            Pad("_MainGUIPanel", "UI/Pad_MainGUI");
            Pad("_BagPanel", "UI/Pad_Bag");
            Pad("_TaskPanel", "UI/Pad_Task");
            // TitleShow is assigned straight to its public field instead of going through Pad. The
            // pad tests read its active state as the title bar.
            _gui.titleShow = Screen<TitleShow>("UI/TitleShow");
        }

        /// <summary>
        /// Any UIToolTipManager is looked up in the scene because tests create it through
        /// UIToolTipManager.Instance and it is not in _objects. DestroyImmediate is used because no
        /// further frame runs to carry out a deferred Destroy. activePadBaseList is static, so it
        /// is cleared here or the next test would start with this test's pads in it.
        /// </summary>
        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            UIToolTipManager tips = UnityEngine.Object.FindObjectOfType<UIToolTipManager>();
            if (tips != null) _objects.Add(tips.gameObject);
            foreach (GameObject go in _objects) UnityEngine.Object.DestroyImmediate(go);
            PadBase.activePadBaseList.Clear();
        }

        void OnLog(string text, string stack, LogType type)
        {
            // Warnings and plain logs are ignored, so only Error and Exception entries can fail
            // NoErrors.
            if (type == LogType.Error || type == LogType.Exception) _errors.Add(text + "\n" + stack);
        }

        void NoErrors()
        {
            // The assertion message is the joined errors, so a failure prints each message with
            // its stack.
            Assert.True(_errors.Count == 0, string.Join("\n", _errors));
        }

        /// <summary>
        /// The clone is renamed to the prefab's name to drop Unity's "(Clone)" suffix, so the names
        /// seen in paths and dumps match the layout. The result is the component of type T on the
        /// clone's root, and it is null if the root has none.
        /// </summary>
        T Screen<T>(string resource) where T : Component
        {
            GameObject prefab = Resources.Load<GameObject>(resource);
            GameObject go = UnityEngine.Object.Instantiate(prefab);
            go.name = prefab.name;
            _objects.Add(go);
            return go.GetComponent<T>();
        }

        /// <summary>A screen from its layout, bound into its GUIManager field (as the map scene binds it).</summary>
        T Pad<T>(string field, string resource) where T : Component
        {
            // Set searches the runtime type and its base types, so a private field declared on a
            // base class of GUIManager can also be bound.
            T pad = Screen<T>(resource);
            Set(_gui, field, pad);
            return pad;
        }

        /// <summary>
        /// This untyped form looks the field up on GUIManager itself by name and takes from the new
        /// root whichever component matches the field's declared type. It is for screens whose
        /// class the test never uses. A wrong field name leaves f null, and the following call then
        /// throws.
        /// </summary>
        Component Pad(string field, string resource)
        {
            FieldInfo f = typeof(GUIManager).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            GameObject prefab = Resources.Load<GameObject>(resource);
            GameObject go = UnityEngine.Object.Instantiate(prefab);
            go.name = prefab.name;
            _objects.Add(go);
            Component c = go.GetComponent(f.FieldType);
            f.SetValue(_gui, c);
            return c;
        }

        /// <summary>
        /// The loop walks from the object's own type up through its base types using DeclaredOnly
        /// lookups, and it stops at the first type that declares the field. If no type declares it,
        /// f stays null and SetValue throws.
        /// </summary>
        static void Set(object target, string field, object value)
        {
            FieldInfo f = null;
            for (Type t = target.GetType(); t != null && f == null; t = t.BaseType)
                f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            f.SetValue(target, value);
        }

        /// <summary>
        /// There are three separate checks so a failure says which one failed: the path exists
        /// under the pad, the object is active in the hierarchy, and some component took the
        /// OnClick message. A hidden button therefore fails here, just as it could not be clicked
        /// in the game.
        /// </summary>
        static void Click(Component pad, string path)
        {
            Transform t = pad.transform.Find(path);
            Assert.True(t != null, "no " + path + " on " + pad.name);
            Assert.True(t.gameObject.activeInHierarchy, path + " is not shown");
            Assert.True(EngineLoop.SendMessage(t.gameObject, "OnClick", null), "nothing on " + path + " takes a click");
        }

        static string Text(Component pad, string path)
        {
            // A missing path or a missing UILabel throws here instead of failing an assertion.
            return pad.transform.Find(path).GetComponent<UILabel>().text;
        }

        static bool Shown(Component pad, string path)
        {
            return pad.transform.Find(path).gameObject.activeInHierarchy;
        }

        static void Frames(float seconds)
        {
            // Time advances in fixed 1/30-second frames, about seconds × 30 of them; for example,
            // Frames(3f) runs about 90. Float accumulation can add one frame at the end.
            for (float t = 0; t < seconds; t += 1f / 30f) EngineLoop.Frame(1f / 30f);
        }

        /// <summary>A message of type T decoded from the bits the writer puts and dispatched; the handlers it reached.</summary>
        static int Push<T>(Action<BitsArray> fields) where T : Protocol_base
        {
            // The writer collects the fields as bits. Only get_byte_size bytes are copied out of
            // its buffer, so the decoder sees exactly the written message.
            var w = new BitsArray();
            fields(w);
            var bytes = new byte[w.get_byte_size()];
            Buffer.BlockCopy(w.byte_ary, 0, bytes, 0, bytes.Length);
            // Decoding goes through the message type registered for T, as the network layer does.
            // IsType then checks that the decoder produced a T. The returned count is the number
            // of handlers reached, and tests expect 1.
            Protocol_base msg = Dispatcher.Decode(Dispatcher.GetMessageType(typeof(T)), bytes);
            Assert.IsType<T>(msg);
            return Dispatcher.Dispatch(msg);
        }

        /// <summary>
        /// s2c_ply_msg tp 57 (the quiz): subtp, the two rounds' answer lists (null: absent), start_tm, and the answer
        /// fields (id, flag, exp, answertype); everything else zero or absent.
        /// </summary>
        static void Quiz(uint subtp, msg_answer_list[] first, msg_answer_list[] second, uint startTm, uint id, uint flag, int exp, uint answertype)
        {
            // The writes must follow s2c_ply_msg's field order and bit widths exactly, since any
            // shift would change every field after it. tp 57 comes first in 8 bits and subtp next,
            // and each optional part is preceded by a presence bool written false.
            Push<s2c_ply_msg>(w =>
            {
                w.write_uint(57, 8); w.write_uint(subtp, 8); w.write_uint(0, 32); w.write_int(0, 16); w.write_uint(0, 8);
                w.write_uint(0, 32); w.write_bool(false);
                for (int i = 0; i < 7; i++) w.write_bool(false);                  // sell … cross
                w.write_uint(0, 32); w.write_bool(false);                           // frm_iid, misacept
                w.write_bool(false); w.write_bool(false); w.write_bool(false);      // signday, dmis, lvlshare
                w.write_bool(false); w.write_bool(false);                           // reset level, rmis
                w.write_uint(0, 32); w.write_uint(0, 32); w.write_uint(0, 32); w.write_uint(0, 16); w.write_uint(0, 16);
                w.write_uint(0, 32); w.write_bool(false);                           // invest yb, logs
                w.write_uint(0, 32); w.write_bool(false); w.write_uint(0, 16); w.write_bool(false);
                w.write_int(0, 32); w.write_int(0, 16); w.write_bool(false); w.write_bool(false);
                w.write_uint(0, 8); w.write_uint(0, 16); w.write_uint(0, 16); w.write_uint(0, 8);
                // Each round's list is a presence bool, then a 16-bit count, then for each entry a
                // presence bool followed by id (32 bits), flag (8 bits) and exp (signed 32 bits).
                foreach (msg_answer_list[] list in new[] { first, second })
                {
                    // A null list writes only false with no count. This keeps null apart from an
                    // empty array, which writes true and a count of 0; the quiz test relies on
                    // that to report that nothing has been answered today.
                    w.write_bool(list != null);
                    if (list == null) continue;
                    w.write_uint((uint)list.Length, 16);
                    foreach (msg_answer_list a in list)
                    {
                        w.write_bool(true);
                        w.write_uint(a.id, 32); w.write_uint(a.flag, 8); w.write_int(a.exp, 32);
                    }
                }
                // start_tm is followed by an 8-bit zero, then the answer fields id, flag, exp and
                // answertype in that order.
                w.write_uint(startTm, 32); w.write_uint(0, 8);
                w.write_uint(id, 32); w.write_uint(flag, 8); w.write_int(exp, 32); w.write_uint(answertype, 8);
                for (int i = 0; i < 8; i++) w.write_uint(0, 32);                    // the rest: zero / absent
            });
        }

        // ===================== the run: the pads from the main screen of the running client =====================

        /// <summary>s2c_ply_msg tp 57 (the quiz) in the server script's field form: everything but the quiz fields zero.</summary>
        static string QuizMsg(int subtp, bool lists, int id, int flag, int exp)
        {
            // This is the same message as Quiz writes, in the JSON field-list form the run's
            // script uses. The "absent" entries sit where Quiz writes false presence bits. With
            // lists true both rounds are present with count 0; with lists false both are absent.
            // answertype is always 1, and subtp, id, flag and exp are spliced in as numbers.
            return @"{ ""type"": 50070, ""name"": ""s2c_ply_msg"", ""fields"": [
              [""uint"", 8, 57], [""uint"", 8, " + subtp + @"], [""uint"", 32, 0], [""int"", 16, 0], [""uint"", 8, 0], [""uint"", 32, 0],
              [""bool"", false], [""absent"", 7], [""uint"", 32, 0], [""absent"", 1], [""bool"", false], [""bool"", false], [""absent"", 1],
              [""bool"", false], [""bool"", false], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 16, 0], [""uint"", 16, 0],
              [""uint"", 32, 0], [""absent"", 1], [""uint"", 32, 0], [""absent"", 1], [""uint"", 16, 0], [""absent"", 1], [""int"", 32, 0],
              [""int"", 16, 0], [""absent"", 2], [""uint"", 8, 0], [""uint"", 16, 0], [""uint"", 16, 0], [""uint"", 8, 0], " +
              (lists ? @"[""present""], [""uint"", 16, 0], [""present""], [""uint"", 16, 0], " : @"[""absent"", 2], ") + @"
              [""uint"", 32, 0], [""uint"", 8, 0], [""uint"", 32, " + id + @"], [""uint"", 8, " + flag + @"], [""int"", 32, " + exp + @"], [""uint"", 8, 1],
              [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0] ] }";
        }

        /// <summary>"when" for c2s_ply_msg tp 57 subtp 3 (an answer) with the chosen answer (its flag field).</summary>
        static string AnswerIs(int flag)
        {
            // The pattern fixes tp 57, subtp 3 and the final 8-bit flag, and leaves null in every
            // other position. The four answer rules in RunScript differ only in that flag, which
            // decides which reply a click on each answer button gets.
            return @"[ [""int"", 8, 57], [""uint"", 8, 3], [""uint"", 32, null], [""bool"", null], [""bool"", null], [""int"", 32, null],
              [""uint"", 16, null], [""bool"", null], [""uint"", 32, null], [""uint"", 16, null], [""uint"", 8, null], [""int"", 8, null],
              [""str"", null], [""str"", null], [""uint"", 32, null], [""uint"", 16, null], [""uint"", 8, null], [""int"", 2, null],
              [""int"", 2, null], [""bool"", null], [""int"", 2, null], [""int"", 2, null], [""uint"", 32, null], [""uint"", 8, " + flag + "] ]";
        }

        /// <summary>
        /// The server stand-in for the run: no roles (the role screen creates one: level 1, map 100), entering the map;
        /// with the shield pushed (s2c_ply_msg tp 45, every other field zero or absent: line 1, level 1, 5 points);
        /// the quiz (the day's record empty; answer 1 right, with a level-up to 45, the others wrong); VIP info (not a VIP).
        /// </summary>
        static readonly string RunScript = @"{
          ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
          ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
          ""security"": { ""type"": 1, ""key"": ""abc123"" },
          ""requests"": [
            { ""type"": 10001, ""send"": [ { ""type"": 50050, ""fields"": [ [""int"", 8, 0], [""present""], [""uint"", 4, 0], [""present""], [""now_s"", 32], [""now_ms"", 10] ] } ] },
            { ""type"": 10018, ""send"": [
              { ""type"": 50902, ""fields"": [ [""int"", 16, 0], [""present""], [""uint"", 32, 20002], [""str"", ""新人""], [""uint"", 2, 0], [""uint"", 4, 1],
                [""uint"", 8, 1], [""uint"", 16, 100], [""uint"", 4, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 8, 0], [""uint"", 32, 0] ] },
              { ""type"": 50057, ""fields"": [ [""int"", 16, 0] ] } ] },
            { ""type"": 10022, ""send"": [ { ""type"": 50058, ""fields"": [ [""uint"", 12, 100], [""uint"", 12, 7], [""uint"", 4, 0], [""uint"", 15, 5000],
              [""uint"", 15, 4000], [""uint"", 10, 500], [""uint"", 32, 1000], [""uint"", 24, 500], [""bool"", false], [""absent"", 2] ] },
              { ""type"": 50070, ""name"": ""s2c_ply_msg"", ""fields"": [ [""uint"", 8, 45], [""absent"", 716], [""present""],
                [""uint"", 8, 1], [""uint"", 16, 1], [""uint"", 32, 5] ] } ] },
            { ""type"": 10040, ""when"": [ [""int"", 8, 57], [""uint"", 8, 1] ], ""send"": [ " + QuizMsg(1, true, 0, 0, 0) + @" ] },
            { ""type"": 10040, ""when"": " + AnswerIs(1) + @", ""send"": [ " + QuizMsg(3, false, 1, 1, 500) + @",
              { ""type"": 50060, ""name"": ""s2c_lvl_up"", ""fields"": [ [""uint"", 12, 7], [""uint"", 10, 45], [""absent"", 2] ] } ] },
            { ""type"": 10040, ""when"": " + AnswerIs(2) + @", ""send"": [ " + QuizMsg(3, false, 2, 0, 100) + @" ] },
            { ""type"": 10040, ""when"": " + AnswerIs(3) + @", ""send"": [ " + QuizMsg(3, false, 2, 0, 100) + @" ] },
            { ""type"": 10040, ""when"": " + AnswerIs(4) + @", ""send"": [ " + QuizMsg(3, false, 2, 0, 100) + @" ] },
            { ""type"": 10033, ""when"": [ [""int"", 8, 0] ], ""send"": [ { ""type"": 50091, ""fields"": [ [""present""], [""uint"", 8, 0], [""uint"", 16, 0],
              [""absent"", 1], [""uint"", 32, 0], [""absent"", 1] ] } ] }
          ]
        }";

        /// <summary>
        /// The run checks these screens as a player reaches them: logging in, creating a role and
        /// playing the first tutorial step, then the quiz, shield, camp, VIP, transfer, taming and
        /// recharge. The screens are opened from the main screen's buttons against the scripted
        /// replies in RunScript.
        /// </summary>
        [Fact]
        public void Run_ThePadsOpenFromTheMainScreenTheQuizTheTutorialAndAnUnpaidRecharge()
        {
            // These are path prefixes for the steps: L for the login panel, C for the UI camera, M
            // for the main screen's top bar and T for the tooltip manager's root.
            const string L = "UI Root/Camera/LoginPanel", C = "UI Root/Camera", M = "UI Root/Camera/Pad_MainGUI/top", T = "UIToolTipManager";
            // Each step is a text command: wait for some seconds, click a path, type a value into
            // a path, or dump a path. The assertions below read the dump lines, each of which is
            // an object name followed by its component and its text or sprite.
            var run = ClientRun.Start(RunScript,
                "wait 2", "click " + L + "/sdklogin/btn_start", "wait 1",
                "type " + L + "/login/username test", "type " + L + "/login/password 123", "click " + L + "/login/btn_login", "wait 2",
                "click " + L + "/agreement_confirm/agree", "click " + L + "/notice/btn_close", "wait 1", "click " + L + "/waitPanel/btn_quick", "wait 3",
                "click " + C + "/CharacterBuilder/builder/btn_create", "wait 8",
                // a new role's first entry: the first guide step points at the skill button; clicking it ends the step
                "dump " + C + "/Pad_Tutorial", "click " + C + "/Pad_Tutorial/btn_skill(Clone)", "wait 0.5", "click " + C + "/Pad_Skills/close",
                "dump " + C,
                // the quiz: two answers, the first right (the server's level-up comes with it), the second wrong
                "click " + M + "/btn_qa", "wait 0.5", "click " + C + "/Pad_QA/child1/btn_join",
                "click " + C + "/Pad_QA/child2/child2_1/btn_answer1", "wait 0.5", "click " + C + "/Pad_QA/child2/child2_1/btn_answer2", "wait 0.5",
                "dump " + C + "/Pad_QA/child2/child2_1/percent", "dump " + C + "/Pad_QA/resultList",
                // the shield, whose icon the level-up to 45 showed; camp, then VIP
                "click " + M + "/btn_sheild", "dump " + C + "/Pad_Sheild/shield_pt", "dump " + C + "/Pad_Sheild/shieldlvl_text",
                "click " + C + "/Pad_Sheild/btn_tips", "dump " + T + "/UIToolHelpTip/scroll/texts", "click " + C + "/Pad_Sheild/btn_close",
                "click " + M + "/btn_camp", "click " + C + "/Pad_ChoseCamp/good", "click " + C + "/Pad_ChoseCamp/good/btn_sure",
                "dump " + C + "/EffectManager/CampParent",
                "click " + M + "/btn_vip", "wait 0.5", "dump " + C + "/Pad_Vip/bottom/btn_get",
                "click " + C + "/Pad_Vip/bottom/btn_get", "dump " + T + "/UIToolTipShop/Price", "click " + T + "/UIToolTipShop/buy",
                "dump " + T + "/UIToolDialogTip/labTitle", "click " + T + "/UIToolDialogTip/quxiao", "click " + C + "/Pad_Vip/btn_close",
                "click " + M + "/btn_transfer", "dump " + C + "/Pad_Transfer/TransferTitle", "click " + C + "/Pad_Transfer/btn_close",
                "click " + M + "/btn_taming", "dump " + C,
                // recharge: the packs of the table; buying one asks the platform, which answers unpaid
                "click " + M + "/btn_recharge", "dump " + C + "/RechargePanel/PrefabList", "click " + C + "/RechargePanel/PrefabList/1", "wait 0.3");

            Assert.DoesNotContain("error:", run.Out);                          // every click reached an open screen
            Assert.Contains("RightWord  [UILabel \"学会新技能了，打开技能面板看看吧。\"]", run.Out);
            // The full camera dump taken after the skill step must not list Pad_Tutorial as a
            // child.
            Assert.DoesNotContain("\n  Pad_Tutorial\n", run.Out);            // the step ended: the guide closed
            // One right answer gives 5% because the rate is counted over twenty questions, and
            // 1/20 = 5%.
            Assert.Contains("percent  [UILabel \"[C7BA9C]正确率：[0A5F42]5%\"]", run.Out);
            Assert.Contains("0  [UISprite sprite=答对了]", run.Out);
            Assert.Contains("1  [UISprite sprite=答错了]", run.Out);
            Assert.Contains("CampSprite  [UISprite sprite=正]", run.Out);
            Assert.Contains("Label  [UILabel \"开通VIP\"]", run.Out);          // the server says: not a VIP
            ItemsTests.InOrder(run.Out, "shield_pt  [UILabel \"5/[47e517]10\"]", "shieldlvl_text  [UILabel \"[47e517]25\"]",   // the pushed shield at level 45
                "texts  [UILabel \"" + "使用结界石积累结界点，点数满后提升结界等级。" + "\"]",
                "Price  [UILabel \"300\"]", "labTitle  [UILabel \"元宝不足，是否前往充值？\"]");                        // no yuanbao for the VIP card
            Assert.Contains("TransferTitle  [UILabel \"一转  狂战士\"]", run.Out);
            Assert.Contains("\n  Pad_Taming\n", run.Out);
            Assert.Contains("rmb  [UILabel \"￥30\"]", run.Out);
            // These are checked in run.Log, not run.Out: the recharge click reaches the exchange
            // request, and the platform's answer is unpaid.
            Assert.Contains("ExchangeGoods", run.Log);
            Assert.Contains("-> unpaid", run.Log);
        }

        // ===================== PadBase: open, one at a time, close =====================

        [Fact]
        public void Pads_OpenOneAtATimeWithTheirTitleBarAndCloseThroughShowPadAndTogglePad()
        {
            // The capture is open even though nothing is asserted on it, so the requests these
            // pads send on opening go to it. Pad_QA and Pad_Vip each send one in their own tests.
            using (new SentRequests())
            {
                PadBase qa = (PadBase)Pad("_qapad", "UI/Pad_QA");
                PadBase shield = (PadBase)Pad("_padSheild", "UI/Pad_Sheild");
                PadBase effect = (PadBase)Pad("_effectManager", "UI/EffectManager");
                PadBase vip = (PadBase)Pad("_VipPanel", "UI/Pad_Vip");

                // The first pad opened becomes the only entry in activePadBaseList, and the QA pad
                // leaves the title bar hidden.
                qa.ShowPad(true);
                Assert.True(qa.IsShow());
                Assert.Contains(qa, PadBase.activePadBaseList);
                Assert.False(_gui.titleShow.gameObject.activeSelf);

                shield.ShowPad(true);                           // a second pad closes the first; the shield shows the money bar
                Assert.False(qa.IsShow());
                Assert.True(shield.IsShow());
                Assert.True(_gui.titleShow.gameObject.activeSelf);

                effect.ShowPad(true);                           // the effect layer closes nothing (PadBase.noHidePanel)
                Assert.True(shield.IsShow());
                Assert.DoesNotContain(effect, PadBase.activePadBaseList);

                // Toggling a shown pad closes it, removes it from the active list and hides the
                // title bar the shield had shown.
                shield.TogglePad();
                Assert.False(shield.IsShow());
                Assert.False(_gui.titleShow.gameObject.activeSelf);
                Assert.DoesNotContain(shield, PadBase.activePadBaseList);

                // Toggling twice opens and then closes the VIP pad. The effect layer is still
                // shown afterwards, because no open or close of other pads hid it.
                vip.TogglePad();
                Assert.True(vip.IsShow());
                vip.TogglePad();
                Assert.False(vip.IsShow());
                Assert.True(effect.IsShow());
                NoErrors();
            }
        }

        // ===================== camp choice =====================

        [Fact]
        public void Camp_TheChosenCampIsSentOnSureAndItsEffectPlays()
        {
            using (var wire = new SentRequests())
            {
                var pad = Pad<Pad_ChoseCamp>("_ChoseCampPanel", "UI/Pad_ChoseCamp");
                var effect = Pad<EffectManager>("_effectManager", "UI/EffectManager");
                pad.ShowPad(true);
                // A few frames let the countdown label fill in. The confirm button stays hidden
                // until a camp is picked.
                Frames(0.1f);
                Assert.EndsWith("秒后自动选择阵营", Text(pad, "labelTime"));
                Assert.False(Shown(pad, "good/btn_sure"));

                Click(pad, "evil");
                Click(pad, "good");                             // the last choice counts: only its confirm button shows
                Assert.True(Shown(pad, "good/btn_sure"));
                Assert.False(Shown(pad, "evil/btn_sure"));

                // During returns the requests sent while the action ran, and Single asserts that
                // exactly one of them is a c2s_camp_msg. Choosing "good" sends camp 1 with is_rand
                // 0.
                c2s_camp_msg sent = SentRequests.Single<c2s_camp_msg>(wire.During(() => Click(pad, "good/btn_sure")));
                Assert.Equal(2, sent.tp);
                Assert.Equal(1u, sent.camp);
                Assert.Equal(0u, sent.is_rand);
                Assert.True(effect.CampParent.activeInHierarchy);
                Assert.Equal("正", effect.CampSprite.spriteName);

                // The 武勋 pad is bound before the tp 10 message arrives, because that message's
                // handler is what Dispatch must reach (the count must be 1). The message is
                // round-tripped through writebyte and Decode as the network layer would deliver
                // it.
                Pad("_WuxunPanel", "UI/Pad_wuxun");                    // an advance (武勋) answered while it plays
                Frames(0.5f);
                var up = new s2c_ply_msg { tp = 10, nobpt = 120 };
                Assert.Equal(1, Dispatcher.Dispatch(Dispatcher.Decode(s2c_ply_msg.t_msg_type, up.writebyte())));
                Frames(3f);
                // By now about 3.5 seconds have passed since the click, and the camp effect has
                // closed even though the other message was handled while it played.
                Assert.False(effect.CampParent.activeInHierarchy);       // the camp effect still ends
                NoErrors();
            }
        }

        [Fact]
        public void Camp_SureWithoutAChoiceWarnsAndTheCountdownChoosesAtRandom()
        {
            using (var wire = new SentRequests())
            {
                var pad = Pad<Pad_ChoseCamp>("_ChoseCampPanel", "UI/Pad_ChoseCamp");
                Pad("_effectManager", "UI/EffectManager");
                pad.ShowPad(true);

                // With no camp chosen, OnSure sends nothing and shows the alert instead.
                Assert.Empty(wire.During(() => pad.OnSure()));
                Assert.True(Shown(pad, "alert"));
                Frames(5.2f);
                Assert.False(Shown(pad, "alert"));              // the warning goes after 5 seconds

                // Running 25 more seconds of frames lets the countdown expire. Exactly one camp
                // request goes out, with camp 1 or 2 and is_rand 1.
                c2s_camp_msg sent = SentRequests.Single<c2s_camp_msg>(wire.During(() => Frames(25f)));
                Assert.True(sent.camp == 1 || sent.camp == 2, "camp " + sent.camp);
                Assert.Equal(1u, sent.is_rand);
                NoErrors();
            }
        }

        // ===================== quiz =====================

        static msg_answer_list Answer(uint id, uint flag, int exp)
        {
            return new msg_answer_list { id = id, flag = flag, exp = exp };
        }

        [Fact]
        public void Quiz_QuestionsComeFromTheTablesAndEachAnswerIsSentAndMarkedByTheServer()
        {
            using (var wire = new SentRequests())
            {
                var pad = Pad<Pad_QA>("_qapad", "UI/Pad_QA");
                // Opening the quiz sends exactly one request, with tp 57 and subtp 1.
                c2s_ply_msg init = SentRequests.Single<c2s_ply_msg>(wire.During(() => pad.ShowPad(true)));
                Assert.Equal(57, init.tp);
                Assert.Equal(1u, init.subtp);
                // The reply carries both rounds present but empty, which the pad shows as the
                // start page.
                Quiz(1, new msg_answer_list[0], new msg_answer_list[0], 0, 0, 0, 0, 0);
                Assert.True(Shown(pad, "child1"));              // nothing answered today: the start page
                Assert.False(Shown(pad, "child2"));

                // Joining sends subtp 2 with answertype 1 and switches to the question page.
                c2s_ply_msg start = SentRequests.Single<c2s_ply_msg>(wire.During(() => Click(pad, "child1/btn_join")));
                Assert.Equal(2u, start.subtp);
                Assert.Equal(1u, start.answertype);
                Assert.True(Shown(pad, "child2/child2_1"));
                Questions q = QuestionShown(pad);
                Assert.Equal(q.a1, Text(pad, "child2/child2_1/btn_answer1/Label"));

                // The right answer is clicked: q.answer holds the button's number as text, so "2"
                // picks btn_answer2. The request carries the question's id and that number as
                // flag.
                c2s_ply_msg a1 = SentRequests.Single<c2s_ply_msg>(wire.During(() => Click(pad, "child2/child2_1/btn_answer" + q.answer)));
                Assert.Equal(3u, a1.subtp);
                Assert.Equal((uint)q.id, a1.id);
                Assert.Equal(uint.Parse(q.answer), a1.flag);
                // The server marks it right with flag 1 and exp 500, and the first mark in the
                // result list turns to the right-answer sprite.
                Quiz(3, null, null, 0, a1.id, 1, 500, 1);
                Assert.Equal("答对了", pad.resultList.GetComponentsInChildren<UISprite>(true)[0].spriteName);

                Questions q2 = QuestionShown(pad);               // the next question, not the one answered
                Assert.NotEqual(q.id, q2.id);
                // If the right answer is "1" the test picks "2", and otherwise it picks "1", so
                // the choice always differs from q2.answer.
                string wrong = q2.answer == "1" ? "2" : "1";
                c2s_ply_msg a2 = SentRequests.Single<c2s_ply_msg>(wire.During(() => Click(pad, "child2/child2_1/btn_answer" + wrong)));
                Assert.Equal(uint.Parse(wrong), a2.flag);
                Quiz(3, null, null, 0, a2.id, 0, 100, 1);
                UISprite[] marks = pad.resultList.GetComponentsInChildren<UISprite>(true);
                Assert.Equal("答对了", marks[0].spriteName);
                Assert.Equal("答错了", marks[1].spriteName);
                // The third mark is still the empty frame because only two questions have been
                // answered. The question counter has moved on to 3.
                Assert.Equal("答题框", marks[2].spriteName);
                Assert.Contains("5%", Text(pad, "child2/child2_1/percent"));   // one right of twenty
                Assert.Contains("3", Text(pad, "child2/child2_1/num"));         // the third question now
                NoErrors();
            }
        }

        /// <summary>The question on the quiz page, found in the question tables by its title.</summary>
        Questions QuestionShown(Pad_QA pad)
        {
            // Table A is searched before table B, and the first question whose title ends the
            // label's text is returned. EndsWith allows the label to carry text in front of the
            // title. A title found in neither table throws and fails the test.
            string title = Text(pad, "child2/child2_1/title");
            foreach (Questions[] table in new[] { _db.questioinsAs, _db.questioinsBs })
                foreach (Questions q in table)
                    if (title.EndsWith(q.title)) return q;
            throw new Exception("the question shown is in no table: " + title);
        }

        // ===================== shield =====================

        /// <summary>The server's shield message (s2c_ply_msg tp 45: pushed on entering, and the answer to a use of shield stones).</summary>
        static void Shield(uint line, uint lineLvl, uint pt)
        {
            // The message is built as an object, encoded with writebyte and decoded again, and
            // exactly one handler must take it.
            var msg = new s2c_ply_msg { tp = 45, pro_shield = new msg_pro_shield { line = line, line_lvl = lineLvl, pt = pt } };
            Assert.Equal(1, Dispatcher.Dispatch(Dispatcher.Decode(s2c_ply_msg.t_msg_type, msg.writebyte())));
        }

        [Fact]
        public void Shield_ShowsTheServersLinesProgressLevelNeedAndHelpAndItsButtonsSendTheUpgrade()
        {
            using (var wire = new SentRequests())
            {
                var pad = Pad<Pad_Sheild>("_padSheild", "UI/Pad_Sheild");
                Pad("_effectManager", "UI/EffectManager");
                // Opening the pad before any shield message arrives leaves the points label empty,
                // since the player's pro_shield is null.
                pad.ShowSheild();
                Assert.Equal("", pad.shield_pt.text);                       // nothing from the server yet
                Shield(0, 0, 0);                                            // no line yet: activating line 1 asks its line_cost
                Assert.EndsWith("(0/1)", pad.lvlNeedType.text);
                Shield(1, 1, 5);
                Assert.Equal("5/[47e517]10", pad.shield_pt.text);           // svr_general pro_shield 1, level 1: 10 points
                // 5 of 10 points gives a progress value of 0.5, compared to 3 decimal places.
                Assert.Equal(0.5f, pad.shield_pt_progress.value, 3);
                Assert.Equal("[47e517]25", pad.shieldlvl_text.text);        // level 2 needs level 25; the player has 30
                Assert.True(pad.shield_upgrade.activeSelf);
                Assert.False(pad.shield_up_upgrade.activeSelf);
                Click(pad, "btn_tips");
                Assert.Equal(_db.GetLanguagePark("shield", "shieldhelp"), UIToolTipManager.Instance.ToolHelpTip.texts.text);

                // The button is found by its own name under the pad root. Clicking it sends tp 45
                // with type 1.
                c2s_ply_msg up = SentRequests.Single<c2s_ply_msg>(wire.During(() => Click(pad, pad.shield_upgrade.name)));
                Assert.Equal(45, up.tp);
                Assert.Equal(1u, up.type);

                // Level 2 with 20 points shows the line-upgrade button, and the level need becomes
                // 30. That button sends tp 46.
                Shield(1, 2, 20);                                           // the last level full: the line upgrade
                Assert.True(pad.shield_up_upgrade.activeSelf);
                Assert.Equal("[47e517]30", pad.shieldlvl_text.text);        // line 2 needs level 30
                c2s_ply_msg line = SentRequests.Single<c2s_ply_msg>(wire.During(() => Click(pad, pad.shield_up_upgrade.name)));
                Assert.Equal(46, line.tp);
                NoErrors();
            }
        }

        // ===================== class transfer =====================

        [Fact]
        public void Transfer_ShowsTheNextClassAndItsMissionAndTheButtonStartsIt()
        {
            using (var wire = new SentRequests())
            {
                // Class 1 with no transfer yet, together with the constructor's level 30, gives
                // the first-transfer title and the level-30 task text. TransferButton sends tp 2.
                var pad = Pad<Pad_Transfer>("_TranferPad", "UI/Pad_Transfer");
                RoleInfo me = PlayerManager.characterInfo;
                me.carr = 1;
                me.carrlvl = 0;
                pad.ShowPad(true);
                Assert.Equal("一转  狂战士", pad.TransferTitle.text);               // transfer 1 of class 1 (LanguagePack)
                Assert.Equal("等级达到30级可进行一转", pad.FirstTaskArray[0].text);     // no transfer mission taken yet
                c2s_ply_msg sent = SentRequests.Single<c2s_ply_msg>(wire.During(() => pad.TransferButton()));
                Assert.Equal(2, sent.tp);
                NoErrors();
            }
        }

        // ===================== tutorial =====================

        /// <summary>The tutorial pad with the main screen and the skill screen its steps point at and open.</summary>
        Pad_Tutorial Tutorial()
        {
            // The skill pad and the effect layer are bound because a step opens the one and uses
            // the other. The PlayerPrefs keys follow the pattern sid_cid_guide, and deleting them
            // for guides 1 and 2 makes both count as never run, whatever an earlier test stored.
            // The main screen is shown because the steps point at its buttons.
            Pad("_SkillPanel", "UI/Pad_Skills");
            Pad("_effectManager", "UI/EffectManager");
            foreach (int guild in new[] { 1, 2 }) PlayerPrefs.DeleteKey(SystemManager.sid + "_" + PlayerManager.characterInfo.cid + "_" + guild);
            GUIManager.MainGUIPanel.ShowPad(true);
            return Pad<Pad_Tutorial>("_TutorialPad", "UI/Pad_Tutorial");
        }

        [Fact]
        public void Tutorial_TheFirstStepPointsAtTheSkillButtonAndEndsWhenItIsClicked()
        {
            Pad_Tutorial pad = Tutorial();
            PlayerManager.characterInfo.level = 1;                          // Guild.csv: guide 1 opens at level 1
            pad.CheckTutorial(true);
            Assert.True(pad.IsShow());
            // A few frames let the step copy the pointed-at button above the mask. Three more
            // seconds let both word labels fill, and together they must equal the guide row's
            // NpcWords.
            Frames(0.2f);
            Transform clone = pad.transform.Find("btn_skill(Clone)");       // the pointed-at button, copied above the mask
            Assert.True(clone != null, "the step shows no copy of the skill button");
            Assert.True(pad.Arrow.gameObject.activeSelf);
            Frames(3f);
            Assert.Equal(_db.GetGuildDataByID(1, 1).NpcWords, pad.LeftWord.text + pad.RightWord.text);

            // The copy is clicked through SendMessage directly, without Click's path and
            // visibility checks.
            EngineLoop.SendMessage(clone.gameObject, "OnClick", null);
            Assert.True(GUIManager.SkillPanel.IsShow());                  // the step's method: the skill screen opens
            GUIManager.SkillPanel.ShowPad(false);
            Frames(0.3f);
            Assert.False(pad.IsShow());                                     // the guide's last step is done

            // After the guide has completed once, CheckTutorial no longer opens it.
            pad.CheckTutorial(true);                                        // a guide runs once
            Assert.False(pad.IsShow());
            NoErrors();
        }

        [Fact]
        public void Tutorial_AGuideOpensOnItsLevelOrOnItsMissionOnly()
        {
            Pad_Tutorial pad = Tutorial();
            // At level 2 guide 1 no longer applies, and with no mission set nothing opens.
            PlayerManager.characterInfo.level = 2;                          // past guide 1's level, no mission known
            pad.CheckTutorial(true);
            Assert.False(pad.IsShow());

            // With mission 1002 set, asking for guide 2 by id opens nothing, because guide 2 is
            // bound to mission 1001.
            PlayerManager.characterInfo.cur_mission_id = 1002;             // guide 2 is for mission 1001
            pad.DoGuildById(2);
            Assert.False(pad.IsShow());

            // Guide 2's key is cleared again so CheckTutorial sees it as never run when mission
            // 1001 is set. The step then points at a copy of the mission track.
            PlayerPrefs.DeleteKey(SystemManager.sid + "_" + PlayerManager.characterInfo.cid + "_2");
            PlayerManager.characterInfo.cur_mission_id = 1001;
            pad.CheckTutorial(true);
            Assert.True(pad.IsShow());
            Frames(0.2f);
            Assert.True(pad.transform.Find("track(Clone)") != null, "guide 2 points at the mission track");
            // This is the same check as NoErrors but without the joined message.
            Assert.Empty(_errors);
        }

        // ===================== the tutorial's event conditions =====================

        [Fact]
        public void Conditions_AStepWaitsForTheSkillClickTheMoveAndTheMusicAndUIStepsEndAtOnce()
        {
            // The cutscene pad is shown because the skill hint (skillTutorial) is a child of it.
            // The MajorCharacter object carries the PlayController and the skill controller that
            // the conditions read.
            var cut = Pad<Pad_cutscene>("_cutscenepad", "UI/Pad_CutScene");
            cut.ShowPad(true);                                              // a cutscene is playing
            var main = GUIManager.MainGUIPanel;
            main.ShowPad(true);
            var world = new GameObject("MajorCharacter");
            _objects.Add(world);
            world.AddComponent<PlayController>();
            var skills = world.AddComponent<PlayerSkillUseController>();

            var condition = new CSEventConditionManager();               // click the skill button
            // The hint and its label appear as soon as the condition is set. Pressing button 2
            // with skill 1002 leaves the condition unmet, and pressing button 1 with skill 1001
            // meets it.
            condition.SetCondition(CSEventConditionManager.EventType.clickskill, new object[] { "1", "点这里放技能", "1" });
            Assert.True(cut.transform.Find("skillTutorial").gameObject.activeInHierarchy);
            Assert.Equal("点这里放技能", Text(cut, "skillTutorial/Label"));
            Assert.False(condition.Check());
            skills.skillbutton2.SetSkill(1002);
            skills.OnButton2Down();                                        // another button: still waiting
            Assert.False(condition.Check());
            skills.skillbutton1.SetSkill(1001);
            skills.OnButton1Down();
            Assert.True(condition.Check());
            // OnExit hides the hint again.
            condition.OnExit();
            Assert.False(cut.transform.Find("skillTutorial").gameObject.activeInHierarchy);

            condition = new CSEventConditionManager();                   // hide the main screen's first part: at once
            // CloseMainUi hides the main screen's first part as soon as it is set, and the
            // condition is met at once. OpenMainUi shows the part again.
            condition.SetCondition(CSEventConditionManager.EventType.showui, new object[] { "CloseMainUi" });
            Assert.False(main.mainUIParts[0].activeSelf);
            Assert.True(condition.Check());
            condition.SetCondition(CSEventConditionManager.EventType.showui, new object[] { "OpenMainUi" });
            Assert.True(main.mainUIParts[0].activeSelf);

            condition = new CSEventConditionManager();                   // walk to (10, 20): done within 0.5
            // From (0, 0, 0) the target (10, 20) is far away. At (10.2, 3, 19.8) x and z are each
            // 0.2 off and the check passes, so the height of 3 is not counted against the 0.5.
            PlayController.Instance.CacheTrans.position = new Vector3(0f, 0f, 0f);
            condition.SetCondition(CSEventConditionManager.EventType.aiMove, new object[] { "10", "20", "0.5" });
            Assert.False(condition.Check());
            PlayController.Instance.CacheTrans.position = new Vector3(10.2f, 3f, 19.8f);
            Assert.True(condition.Check());

            // The culture is German only while the condition parses its arguments. If the parse
            // used that culture, "0.5" would read as 5, and the point (12, 0, 20), 2 away from the
            // target, would then pass. The first assertion below would then fail.
            var culture = CultureInfo.CurrentCulture;                      // walk to (10, 20) within 0.5 on a device
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");         // whose locale writes 0,5
            condition = new CSEventConditionManager();
            condition.SetCondition(CSEventConditionManager.EventType.moveto, new object[] { "10", "20", "0.5" });
            CultureInfo.CurrentCulture = culture;
            PlayController.Instance.CacheTrans.position = new Vector3(12f, 0f, 20f);
            Assert.False(condition.Check());
            PlayController.Instance.CacheTrans.position = new Vector3(10.2f, 0f, 19.8f);
            Assert.True(condition.Check());

            condition = new CSEventConditionManager();                   // the talk's sound to its end
            // With no sound playing, the music-done condition is met straight away.
            condition.SetCondition(CSEventConditionManager.EventType.isPlayMusicDone, new object[0]);
            Assert.True(condition.Check());

            condition = new CSEventConditionManager();                   // the camera effect: at once
            // The camera effect condition is met as soon as it is set. A manager given no
            // condition never reports met.
            condition.SetCondition(CSEventConditionManager.EventType.cameraeffect, new object[] { "open" });
            Assert.True(condition.Check());
            Assert.False(new CSEventConditionManager().Check());           // no condition: never met
            NoErrors();
        }

        // ===================== VIP and recharge =====================

        static void Vip(uint level, uint expire, uint awardState)
        {
            // The writes follow s2c_get_vip_res's reader: a presence bit, then the level in 8 bits
            // and a 16-bit zero. Next come a present 16-bit 1, then a present 32-bit 2 with the
            // 32-bit award state, then the 32-bit expiry, and finally one absent part.
            Push<s2c_get_vip_res>(w =>
            {
                w.write_bool(true);
                w.write_uint(level, 8); w.write_uint(0, 16);
                w.write_bool(true); w.write_uint(1, 16);
                w.write_bool(true); w.write_uint(2, 32); w.write_uint(awardState, 32);
                w.write_uint(expire, 32);
                w.write_bool(false);
            });
        }

        [Fact]
        public void Vip_TheScreenShowsTheServersVipInfoAndAVipTakesItsGift()
        {
            using (var wire = new SentRequests())
            {
                var pad = Pad<Pad_Vip>("_VipPanel", "UI/Pad_Vip");
                // Opening the VIP pad sends one c2s_get_vip with awdtp 0.
                c2s_get_vip ask = SentRequests.Single<c2s_get_vip>(wire.During(() => pad.ShowPad(true)));
                Assert.Equal(0, ask.awdtp);
                // Level 0 shows the state line, hides the day count and labels the button with
                // vip2.
                Vip(0, 0, 0);                                               // not a VIP: the offer to become one
                Assert.True(Shown(pad, "state"));
                Assert.False(Shown(pad, "day"));
                Assert.Equal(_db.GetLanguagePark("lan_panel", "vip2"), Text(pad, "bottom/btn_get/Label"));
                Assert.Equal("英雄", Text(pad, "name"));
                Click(pad, "bottom/btn_get");                               // 开通VIP: the VIP card's buy window
                UIToolTipShop shop = UIToolTipManager.Instance.ToolTipShop;
                Assert.True(shop.gameObject.activeSelf);
                Assert.Contains("月卡", shop.ItemName.text);
                // The card costs 300 and the player holds 100, so buying sends nothing and opens
                // the not-enough-money dialog.
                Assert.Equal("300", shop.Price.text);                       // svr_item 35; the player has 100
                Assert.Empty(wire.During(shop.OnClickBuy));
                Assert.Equal(_db.GetLanguagePark("firstcharge", "notenoughmoney"), UIToolTipManager.Instance.ToolDialogTip.labTitle.text);
                pad.ShowPad(false);

                // The server time is in milliseconds, so dividing by 1000 gives seconds.
                long now = Connection.cur_server_tm / 1000;
                // Resetting the data modules makes the reopened pad ask for VIP info again, which
                // is exactly one request.
                GameDataManager.Dispos();                                  // as after choosing the role again
                Assert.Single(wire.During(() => pad.ShowPad(true)));
                // The expiry is now + 3 × 86400 − 60, that is 259140 seconds ahead and 60 seconds
                // short of three full days; the day label still contains 3. Award state 1 with
                // level 2 turns the button into vip1, and clicking it sends awdtp 3 with lvl 2.
                Vip(2, (uint)(now + 3 * 86400 - 60), 1);                    // a VIP for three more days, the gift not taken
                Assert.False(Shown(pad, "state"));
                Assert.Equal(_db.GetLanguagePark("lan_panel", "vip1"), Text(pad, "bottom/btn_get/Label"));
                Assert.Contains("3", Text(pad, "day"));
                c2s_get_vip take = SentRequests.Single<c2s_get_vip>(wire.During(() => Click(pad, "bottom/btn_get")));
                Assert.Equal(3, take.awdtp);
                Assert.Equal(2, take.lvl);
                NoErrors();
            }
        }

        [Fact]
        public void Recharge_ListsTheAreasPacksAndABuyIsAnsweredUnpaidWithNothingGranted()
        {
            using (var wire = new SentRequests())
            {
                // The shop is bound to _padShop because the price of the chosen pack is shown
                // there. The recharge panel itself is only instantiated.
                var shop = Pad<OnlineShop>("_padShop", "UI/Pad_OnlineShop");
                var pad = Screen<RechargePanel>("UI/RechargePanel");
                pad.ShowPad(true);
                Transform list = pad.PrefabList;
                // The list holds one child per recharge row whose area is "xinma". The first child
                // is named "1", and its rmb label is the currency sign from the language pack
                // followed by the price.
                Rechargeinfo[] packs = Array.FindAll(_db.Recharges, r => r.area == "xinma");
                Assert.Equal(packs.Length, list.childCount);
                Transform first = list.Find("1");
                Assert.Equal(_db.GetLanguagePark("onlineshop", "fuhao") + packs[0].Price, first.Find("rmb").GetComponent<UILabel>().text);

                string paid = null;
                // The pay result from the platform connector is captured here.
                PlatformSdkManager.Instance.Connector.OnPayResult = r => paid = r;
                // Clicking a pack sends no game request. The platform answers unpaid, the shop
                // shows the pack's price, and the player's yb stays at 100.
                Assert.Empty(wire.During(() => EngineLoop.SendMessage(first.gameObject, "OnClick", null)));
                Assert.Equal(PlatformSdkConnector.PayResultUnpaid, paid);
                Assert.Equal(packs[0].Price, shop.rechargePriceLabel.text);         // the shop shows the chosen pack's price
                Assert.Equal(100u, PlayerManager.characterInfo.yb);
                NoErrors();
            }
        }
    }
}
