using System;
using System.Collections.Generic;
using MessageDispatch;
using NetSocket;
using NetSocket.Request;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Skills: the skill screen (assets/Resources/UI/Pad_Skills) lists the class's skills from the config with the levels
    /// the server gives, levels them with the player's points, learning puts a skill on the main screen's skill bar, and
    /// the bar is saved. Requests are read back from a loopback socket; the server's answers are decoded from their wire
    /// form and dispatched.
    /// </summary>
    public class SkillsTests : IDisposable
    {
        readonly InGame _client = new InGame();
        readonly SentRequests _sent = new SentRequests();
        readonly PlayerSkills _screen;
        readonly PlayerSkillUseController _bar;

        public SkillsTests()
        {
            // PlayerManager.characterInfo is static and shared by every test, so class, level and
            // points are set afresh here before any screen reads them. carr 1 is the class the
            // assertions expect: skills 1000 to 1004 and the title "战士". qexp 100 is what
            // QiSkillQexp shows.
            RoleInfo me = PlayerManager.characterInfo;
            me.carr = 1;
            me.carrlvl = 0;
            me.level = 60;
            me.qexp = 100;
            var player = new GameObject("PlayerManager");
            _client.Own(player);
            PlayerManager pm = player.AddComponent<PlayerManager>();
            pm.mission = null;
            // The pet and mount tests check that the pet and the mount are parented under these
            // two objects. Both must exist before any look message arrives.
            pm.petParent = new GameObject("pet");
            pm.petParent.transform.SetParent(player.transform, false);
            pm.mountParent = new GameObject("mount");
            pm.mountParent.transform.SetParent(player.transform, false);
            _screen = _client.Screen<PlayerSkills>("UI/Pad_Skills");
            _screen.name = "Pad_Skills";
            InGame.Set(_client.Gui, "_SkillPanel", _screen);
            Pad_MainGUI main = _client.Screen<Pad_MainGUI>("UI/Pad_MainGUI");
            main.name = "Pad_MainGUI";
            InGame.Set(_client.Gui, "_MainGUIPanel", main);
            // Shown before the lookup below, because GetComponentInChildren without
            // includeInactive skips inactive objects. A hidden main screen would give no skill
            // area.
            main.ShowPad(true);
            _bar = main.GetComponentInChildren<PlayerSkillUseController>();      // the main screen's skill area
        }

        public void Dispose()
        {
            _sent.Dispose();
            _client.Dispose();
        }

        static RoleInfo Me { get { return PlayerManager.characterInfo; } }

        /// <summary>The message as the server sends it (its wire form), decoded and dispatched.</summary>
        static int Push(Protocol_base msg)
        {
            // A round trip through writebyte and Decode, so a field the writer and the decoder
            // read differently fails here rather than inside a handler. IsType checks that the
            // type id maps back to the same class.
            Protocol_base decoded = Dispatcher.Decode(Dispatcher.GetMessageType(msg.GetType()), msg.writebyte());
            Assert.IsType(msg.GetType(), decoded);
            return Dispatcher.Dispatch(decoded);
        }

        static s2c_get_skill_info_res SkillList(params (uint skid, uint lvl)[] skills)
        {
            var msg = new s2c_get_skill_info_res { skills = new List<skillsInfo>(), books = new List<skillbooks>() };
            foreach (var s in skills) msg.skills.Add(new skillsInfo { skid = s.skid, sklvl = s.lvl });
            return msg;
        }

        /// <summary>The skill screen opened on its first page (the class's qigong skills), as the server lists them.</summary>
        void Open(params (uint skid, uint lvl)[] skills)
        {
            // Showing the screen must send exactly one c2s_get_skill_info. The list is pushed only
            // after that, as the server would answer it.
            SentRequests.Single<c2s_get_skill_info>(_sent.During(() => _screen.ShowPad(true)));
            Push(SkillList(skills));
        }

        /// <summary>The qigong cell that shows skill skid.</summary>
        skillprefab Cell(uint skid)
        {
            // Cells are matched by the name they show, looked up by id in the database's skillName
            // table. A cell whose text did not load is not found, and the method throws.
            foreach (skillprefab c in _screen.GetComponentsInChildren<skillprefab>())
                if (c.SkillName.text == SystemManager.database.GetLanguagePark("skillName", skid.ToString())) return c;
            throw new Exception("no cell shows skill " + skid);
        }

        // ===================== the skill screen =====================

        [Fact]
        public void SkillScreen_ListsTheClassSkillsFromTheConfigWithTheLevelsTheServerGives()
        {
            // Only 1001 and 1002 come from the server. 1000 still shows because the screen lists
            // the class's skills from the config, at level 0 of 20.
            Open((1001, 1), (1002, 2));
            Assert.True(_screen.gameObject.activeSelf);
            Assert.Equal("战士", _screen.QiSkillPageCarrName.text);
            Assert.Equal("100", _screen.QiSkillQexp.text);
            Assert.Equal("0/20", Cell(1000).SkillLevel.text);          // the class's skill, not learned
            Assert.Equal("1/20", Cell(1001).SkillLevel.text);
            Assert.Equal("2/20", Cell(1002).SkillLevel.text);
            // 法师普攻 is the mage's skill in MageScript and must not show on this class's screen.
            Assert.DoesNotContain(_screen.GetComponentsInChildren<skillprefab>(), c => c.SkillName.text == "法师普攻");
            _client.NoErrors();
        }

        [Fact]
        public void LevelUp_TheUpgradeSendsTheSkillAndTheAnswersTakeThePointsAndRaiseTheLevel()
        {
            Open((1001, 1));
            // A click is delivered as an OnClick message to the cell's icon child, which opens the
            // detail panel for that skill.
            EngineLoop.SendMessage(Cell(1001).transform.Find("icon").gameObject, "OnClick", null);
            skillprefabpanel info = _screen._skillprefabpanel;
            Assert.True(info.gameObject.activeSelf);
            Assert.Equal("横扫千军", info.CurSkillName.text);
            Assert.Equal("1级", info.CurSkillLevel.text);

            // The upgrade button sends the skill with tp 0. In MageScript the book raise is
            // answered with tp 1 and a book id instead.
            c2s_skexp_up up = SentRequests.Single<c2s_skexp_up>(_sent.During(info.btn_QiSkill));
            Assert.Equal(1001, up.skid);
            Assert.Equal(0, up.tp);
            // The cost and the new level arrive as two separate answers. qexp drops by the cost,
            // 100 - 10 = 90, and the open panel follows the new level: 2 now, 3 next.
            Push(new s2c_skexp_up_res { qexp_cost = 10 });
            Push(new s2c_skillup_res { skid = 1001, sklvl = 2 });
            Assert.Equal(90, Me.qexp);
            Assert.Equal(2u, GameDataManager.skillData.GetSkillData(1001).sklvl);
            Assert.Equal("2级", info.CurSkillLevel.text);
            Assert.Equal("3级", info.NextSkillLevel.text);
            _client.NoErrors();
        }

        [Fact]
        public void LevelUp_NotEnoughPointsOrTheTopLevelSendsNothingAndSaysWhy()
        {
            Open((1001, 2), (1002, 3));
            Me.qexp = 5;                                              // level 2 -> 3 takes 10
            EngineLoop.SendMessage(Cell(1001).transform.Find("icon").gameObject, "OnClick", null);
            Assert.Empty(_sent.During(_screen._skillprefabpanel.btn_QiSkill));
            Assert.Equal("无法升级：历练不足", _client.PopTip());

            Me.level = 12;                                            // and level 3 needs level 15
            Me.qexp = 100;
            Assert.Empty(_sent.During(_screen._skillprefabpanel.btn_QiSkill));
            // The tip text has something before this line, so only its end is checked.
            Assert.EndsWith("\n无法升级：角色等级不足", _client.PopTip());

            // Called directly rather than through the panel. Skill 1002 at level 3 is refused as
            // already at its top level, and nothing is sent.
            Assert.Empty(_sent.During(() => _screen.upLvlQiGong(GameDataManager.skillData.GetSkillData(1002))));
            Assert.EndsWith("\n已达到最高等级", _client.PopTip());
            // None of the refused attempts changed the level the server gave.
            Assert.Equal(2u, GameDataManager.skillData.GetSkillData(1001).sklvl);
        }

        // ===================== learning and the skill bar =====================

        [Fact]
        public void Learn_ANewSkillJoinsTheSkillListAndLandsOnItsPlaceOnTheSkillBarWhichIsSaved()
        {
            Open((1000, 1), (1001, 1));
            Assert.Equal(1000, _bar.normalbutton.skillId);             // the class's normal attack
            Assert.Equal(SKillBtnState.Locked, _bar.skillbutton4.skillbtnState);

            // 战意冲天, learned by the player himself: its place is 4
            List<DoWorkObject> sent = _sent.During(() => Push(new s2c_skill_learn { skid = 1004, sklvl = 1 }));
            // A single s2c_skill_learn does three things. The skill joins the data, it takes its
            // place on the bar, and the bar is saved with a c2s_set_conf.
            Assert.Equal(1u, GameDataManager.skillData.GetSkillData(1004).sklvl);
            Assert.Equal(1004, _bar.skillbutton4.skillId);
            Assert.Equal(SKillBtnState.Normal, _bar.skillbutton4.skillbtnState);
            c2s_set_conf save = SentRequests.Single<c2s_set_conf>(sent);
            Assert.Contains(save.quickbar, q => q.pos == 4 && q.id == 1004 && q.linktp == PlayerSkillUseController.QUICKBAR_LINK_SKILL);

            // the same bar again is not saved twice; a skill taken away leaves it
            Assert.Empty(_sent.During(() => PlayerManager.Instance.SaveQuickbar()));
            // delete_skid alone removes the skill, and its slot goes back to locked.
            Push(new s2c_skill_learn { delete_skid = 1004 });
            Assert.Null(GameDataManager.skillData.GetSkillData(1004));
            Assert.Equal(SKillBtnState.Locked, _bar.skillbutton4.skillbtnState);
            _client.NoErrors();
        }

        /// <summary>A part of the main screen's skill area (UI/Pad_MainGUI skillTips).</summary>
        Transform Part(string path) { return _bar.transform.parent.Find("skillTips/" + path); }

        static void Click(Transform t) { EngineLoop.SendMessage(t.gameObject, "OnClick", null); }

        [Fact]
        public void LockedSlots_TouchingThemShowsTheSkillToComeAndACloakSkillUnlocksTheCloakSlot()
        {
            // At level 20, with no skill list asked for, locked slots still show the skill they
            // will hold, taken from the config.
            Me.level = 20;
            Click(Part("skill3"));                                          // slot 3 locked below level 30: its class skill
            Assert.True(Part("skill3/tip").gameObject.activeSelf);
            Assert.Equal("旋风斩", Part("skill3/tip/title").GetComponent<UILabel>().text);
            Assert.Equal("skill_1003", Part("skill3/tip/icon").GetComponent<UISprite>().spriteName);
            Click(Part("light"));                                           // slot 5 locked
            Assert.Equal("sk_801", Part("light/tip/icon").GetComponent<UISprite>().spriteName);

            // The cloak slot is checked at level 60, with the skill list open.
            Me.level = 60;
            Open((1000, 1));
            Click(Part("pifeng"));                                          // the cloak slot, nothing to set yet: its tip
            Assert.Equal("sk_19", Part("pifeng/tip/icon").GetComponent<UISprite>().spriteName);
            Push(new s2c_skill_learn { skid = 19, sklvl = 1 });             // a cloak skill learned: the slot unlocks
            // The lock label is compared with the language table entry rather than with a literal.
            Assert.Equal(_client.Text("newpanel", "skill0"), Part("pifeng/lock/Label").GetComponent<UILabel>().text);
            _client.NoErrors();
        }

        // ===================== casting =====================

        /// <summary>The player (iid 7) at the origin and a grey wolf (iid 51) a few metres away, as in the world after entering.</summary>
        MonsterController World()
        {
            // A cast needs a world: both managers, the player, and a monster registered under
            // their iids.
            var world = new GameObject("World");
            _client.Own(world);
            world.AddComponent<MonsterManager>();
            world.AddComponent<RemotePlayerManager>();
            var player = new GameObject("MajorCharacter");
            player.transform.SetParent(world.transform, false);
            PlayController pc = player.AddComponent<PlayController>();
            // The controller and the character info share iid 7, so the player is known as
            // himself.
            pc.IID = Me.iid = 7;
            pc.IsInitial = true;
            pc.CoreModel = new GameObject("model");                          // its model is ready: the animation state comes with it
            pc.CoreModel.transform.SetParent(player.transform, false);
            pc.ModelReadyInit(false);
            // Both the player and the wolf are registered in Recipients by iid; the wolf is also
            // registered in MonsterControllers.
            PlayerManager.Instance.Recipients[pc.IID] = pc;
            PlayerManager.Instance.PlayerController = pc;

            var wolf = new GameObject("monster51");
            wolf.transform.SetParent(world.transform, false);
            // The wolf stands 3 m from the origin, where button 1 casts 横扫千军 at it.
            wolf.transform.position = new Vector3(3f, 0f, 0f);
            MonsterController m = wolf.AddComponent<MonsterController>();
            m.IID = 51;
            m.IsInitial = true;
            m.components.health.currenthp = 100;
            MonsterManager.Instance.MonsterControllers[m.IID] = m;
            PlayerManager.Instance.Recipients[m.IID] = m;
            return m;
        }

        [Fact]
        public void Cast_TheSkillButtonCastsAtTheMonsterInRangeAndItsCooldownHoldsTheNextCastButNotTheOthers()
        {
            MonsterController wolf = World();
            // The cooldown controller is read from the bar's own object.
            SkillCdController cd = _bar.GetComponent<SkillCdController>();
            Open((1000, 1), (1001, 1), (1002, 1));
            // Slots are filled in order, so button 1 casts 1001 and button 2 casts 1002.
            _bar.AddSkill(1001, 0);
            _bar.AddSkill(1002, 0);
            // There is mana enough for the cast, and the answer's mp_c of 10 leaves 90.
            Me.mp = Me.max_mp = 100;

            // Exactly one cast request is expected: the skill on button 1, aimed at the wolf's
            // iid.
            c2s_cast_target_skill cast = SentRequests.Single<c2s_cast_target_skill>(_sent.During(_bar.OnButton1Down));
            Assert.Equal(1001u, cast.sid);
            Assert.Equal(wolf.IID, cast.to_iid);
            // Time has passed since the cast, so the remaining part of the 5 s cooldown is only
            // checked to be above 4.
            Assert.True(cd.GetRemainTime(1) > 4f);                  // 横扫千军 cools down 5 s
            Assert.Equal("5", _bar.transform.Find("skill1/time").GetComponent<UILabel>().text);
            Push(new s2c_cast_skill_res { res = 1, mp_c = 10, agry_c = -9999999 });
            Assert.Equal(90, Me.mp);

            Assert.Empty(_sent.During(_bar.OnButton1Down));          // still cooling down
            Assert.Empty(_sent.During(_bar.OnButton2Down));          // the 1 s every cast holds the others
            // The cooldowns run on real time. Just past the 1 s hold, skill 1002 may be cast,
            // while the 5 s cooldown of 1001 is still running.
            System.Threading.Thread.Sleep(1100);
            Assert.Equal(1002u, SentRequests.Single<c2s_cast_target_skill>(_sent.During(_bar.OnButton2Down)).sid);
            Assert.Empty(_sent.During(_bar.OnButton1Down));
            _client.NoErrors();
        }

        // ===================== pets and mounts =====================

        /// <summary>The role chosen from the role list enters: the program fills the player from the role's data (no looks on yet).</summary>
        static void Enter()
        {
            // The cid of the player already set up is kept. No look is on until a Look message
            // arrives.
            Me.SetFromCharInfo(new CharInfo { cid = (int)Me.cid, name = "英雄", carr = 1, lvl = 60 });
        }

        static void Look(uint edu, bool on)
        {
            // The message carries the player's own cid, so the look belongs to him.
            Push(new s2c_ply_msg { tp = 83, cid = Me.cid, id = edu, line = 1, line_lvl = 1, is_active = on });
        }

        [Fact]
        public void Pet_AWornPetLookFollowsThePlayerAndLeavesWhenTakenOff()
        {
            World();
            PlayController me = PlayerManager.Instance.PlayerController;
            Enter();
            Look(5, true);                                            // the pet look (养成 5): follower model 801
            ElfController pet = me.components.petMgr.elfcontroller;
            Assert.NotNull(pet);
            Assert.Equal(801, me.components.petMgr.currentElfModelId);
            Assert.Same(PlayerManager.Instance.petParent.transform, pet.transform.parent);
            Assert.True(Me.edu_pet.is_active);

            Look(5, false);
            Assert.Null(me.components.petMgr.elfcontroller);
            // Taking the look off removes the follower and also clears edu_pet.is_active.
            Assert.False(Me.edu_pet.is_active);
            _client.NoErrors();
        }

        [Fact]
        public void Mount_ARideLookPutsThePlayerOnItsMountAndTakingItOffGetsHimDown()
        {
            World();
            PlayController me = PlayerManager.Instance.PlayerController;
            Enter();
            Look(4, true);                                            // the ride look (养成 4): mount 701
            Assert.True(me.components.mount.HasMunt());
            Assert.Equal(701, me.components.mount.currentmountid);
            Assert.Same(PlayerManager.Instance.mountParent.transform, me.components.mount.mountInst.transform.parent);

            Look(4, false);
            Assert.False(me.components.mount.HasMunt());
            _client.NoErrors();
        }

        // ===================== the run =====================

        /// <summary>A server message in the script's field form: its wire bytes, byte by byte.</summary>
        static string Wire(Protocol_base msg)
        {
            // The script server sends fields as written, so each byte of writebyte goes out as an
            // 8-bit uint. The client then receives exactly the bytes the message class produces,
            // under its type id and class name.
            var sb = new System.Text.StringBuilder(@"{ ""type"": " + Dispatcher.GetMessageType(msg.GetType()) + @", ""name"": """ + msg.GetType().Name + @""", ""fields"": [ ");
            byte[] bytes = msg.writebyte();
            for (int i = 0; i < bytes.Length; i++) sb.Append(i == 0 ? "" : ", ").Append(@"[""uint"", 8, " + bytes[i] + "]");
            return sb.Append(" ] }").ToString();
        }

        /// <summary>
        /// The server stand-in for the run: one level-60 warrior. Asked for his skills it lists them (横扫千军 and 破军斩
        /// from book 501, which go on the bar), fills his mana (a level message), brings a grey wolf 3 m away, teaches
        /// 战意冲天 and puts on the pet look (a state's end for a monster not in sight comes before the wolf); leveling
        /// 横扫千军 answers its cost and level 2; a cast answers its mana. (Book 501 asks the manual 1001, which he lacks.)
        /// </summary>
        static string RunScript()
        {
            // Three skills at level 1: the class skill 1000, then 1001 and 1002.
            var skills = SkillList((1000, 1), (1001, 1), (1002, 1));
            // 1001 and 1002 carry book 501 at level 1, which puts them on the bar in the run. The
            // books list itself stays empty.
            skills.skills[1].bkid = skills.skills[2].bkid = 501;
            skills.skills[1].bk_lvl = skills.skills[2].bk_lvl = 1;
            // Each entry answers one request type with what it lists under send. Everything under
            // 10032 arrives as one batch, in the order listed.
            return @"{
              ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
              ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
              ""security"": { ""type"": 1, ""key"": ""abc123"" },
              ""requests"": [ " + ItemsTests.LoginAndRole + @"
                { ""type"": 10022, ""send"": [ " + ItemsTests.MapChange + @" ] },
                { ""type"": 10032, ""send"": [ " + Wire(skills) + @",
                  { ""type"": 50060, ""name"": ""s2c_lvl_up"", ""fields"": [ [""uint"", 12, 7], [""uint"", 10, 60], [""present""],
                    [""uint"", 32, 0], [""uint"", 32, 1000], [""uint"", 24, 500], [""uint"", 32, 0], [""uint"", 16, 0], [""int"", 32, 0], [""absent"", 1] ] },
                  " + Wire(new s2c_rmv_state { iid = 52, ids = new List<uint> { 301 } }) + @",
                  { ""type"": 50055, ""name"": ""s2c_monster_enter_zone"", ""fields"": [ [""uint"", 7, 1],
                    [""uint"", 16, 3001], [""uint"", 10, 3], [""uint"", 12, 51], [""uint"", 15, 5300], [""uint"", 15, 4000],
                    [""uint"", 10, 300], [""uint"", 3, 0], [""uint"", 2, 0], [""uint"", 4, 0], [""bool"", false],
                    [""uint"", 32, 100], [""uint"", 32, 100], [""absent"", 5] ] },
                  " + Wire(new s2c_skill_learn { skid = 1004, sklvl = 1 }) + @",
                  " + Wire(new s2c_ply_msg { tp = 83, cid = 20001, id = 5, line = 1, line_lvl = 1, is_active = true }) + @" ] },
                { ""type"": 10045, ""send"": [ " + Wire(new s2c_skexp_up_res()) + ", " + Wire(new s2c_skillup_res { skid = 1001, sklvl = 2 }) + @" ] },
                { ""type"": 10010, ""send"": [ " + Wire(new s2c_cast_skill_res { res = 1, mp_c = 10, agry_c = -9999999 }) + @" ] }
              ]
            }";
        }

        /// <summary>
        /// A level-64 mage: asked for his skills the server lists 法师普攻, 火球术 and 冰霜新星 from book 502 at level 1,
        /// teaches the cloak skill 披风·疾影 and puts on the pet and ride looks; raising the book answers level 2; later it
        /// takes both looks off.
        /// </summary>
        static string MageScript()
        {
            // Three skills at level 1, the last two carrying book 502. The book itself is listed
            // at level 1, which the run shows as 1/2 until the raise answers 2.
            var skills = SkillList((2000, 1), (2001, 1), (2002, 1));
            for (int i = 1; i < 3; i++) { skills.skills[i].bkid = 502; skills.skills[i].bk_lvl = 1; }
            skills.books.Add(new skillbooks { bkid = 502, bk_lvl = 1 });
            // String.Replace changes nothing when the text is not found. If the layout of those
            // two fields in ItemsTests.LoginAndRole changes, this run quietly enters with class 1
            // at level 60 instead of class 2 at 64.
            return @"{
              ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
              ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
              ""security"": { ""type"": 1, ""key"": ""abc123"" },
              ""requests"": [ " + ItemsTests.LoginAndRole.Replace(@"[""uint"", 4, 1], [""uint"", 8, 60]", @"[""uint"", 4, 2], [""uint"", 8, 64]") + @"
                { ""type"": 10022, ""send"": [ " + ItemsTests.MapChange + @" ] },
                { ""type"": 10032, ""send"": [ " + Wire(skills) + ", " + Wire(new s2c_skill_learn { skid = 19, sklvl = 1 }) + ", " + LookWire(5, true) + ", " + LookWire(4, true) + @" ] },
                { ""type"": 10045, ""send"": [ " + Wire(new s2c_skillup_res { tp = 1, bkid = 502, bk_lvl = 2 }) + @" ] }
              ],
              ""push"": [ { ""after"": 14, ""send"": [ " + LookWire(5, false) + ", " + LookWire(4, false) + @" ] } ]
            }";
        }

        static string LookWire(uint edu, bool on)
        {
            // cid 20001 is the role the scripts log in with, so the look belongs to the player who
            // entered.
            return Wire(new s2c_ply_msg { tp = 83, cid = 20001, id = edu, line = 1, line_lvl = 1, is_active = on });
        }

        [Fact]
        public void Run_AMageSeesHisBookAndCloakSkillsAndHisPetAndRideLooksComeAndGo()
        {
            const string S = "UI Root/Camera/Pad_Skills", P = "World/ManagerControl/PlayerManager";
            var commands = new List<string>(ItemsTests.EnterTheGame());
            commands.AddRange(new[]
            {
                "click UI Root/Camera/Pad_MainGUI/bottom/btn_skill", "wait 0.5", "dump " + P,
                "click " + S + "/toggles/tog2", "dump " + S + "/left/att", "dump " + S + "/right/att",
                "click " + S + "/left/att/book(Clone)/skills/s1", "dump UIToolTipManager/UIToolSkilltip",
                "click " + S + "/right/att/upgrade", "wait 0.5", "dump " + S + "/left/att", "dump " + S + "/right/att",
                "click " + S + "/close", "click UI Root/Camera/Pad_MainGUI/skillTips/pifeng", "wait 0.5", "dump " + S + "/left", "dump " + S + "/right/cloak",
                "click " + S + "/left/cloak/cloak(Clone)", "dump " + S + "/tips", "click " + S + "/tips/use", "dump " + S + "/right/cloak", "dump UI Root/Camera/Pad_MainGUI/skills/skill4",
                "wait 8", "dump " + P,
            });
            var run = ClientRun.Start(MageScript(), commands.ToArray());
            Assert.DoesNotContain("error:", run.Out);                              // every click reached an open screen
            ItemsTests.InOrder(run.Out,
                "pet", "elf7", "mount", "mount7", "MajorCharacter_20001",              // both looks on: he rides, the pet follows
                "icon  [UISprite sprite=book_502]", "name  [UILabel \"法师心法\"]", "Label  [UILabel \"1/2\"]",   // the book row
                "name  [UILabel \"火球术\"]", "name  [UILabel \"冰霜新星\"]", "name  [UILabel \"雷霆万钧\"]",
                "needLevel  [UILabel \"[00ff00]60\"]",                                 // its upgrade: level 60 asked
                "UIToolSkilltip", "title  [UILabel \"冰霜新星\"]",                        // a book skill touched: its tip
                "Label  [UILabel \"2/2\"]",                                             // raised by the server's answer
                "cloak(Clone)", "icon  [UISprite sprite=sk_19]", "name  [UILabel \"披风·疾影\"]", "cloak2",  // learned: first grid
                "title  [UILabel \"[ffffff]披风·疾影[-]\"]", "text  [UILabel \"披风之力化作疾影，30 秒内移动如风。\"]", "Label  [UILabel \"设置\"]",
                "name  [UILabel \"披风·疾影\"]", "skill4", "icon  [UISprite sprite=sk_19]",   // used: on the cloak slot
                "PlayerManager", "pet\n  trap", "mount\n  MajorCharacter_20001");       // both looks off: down, no pet
            foreach (string fault in new[] { "PlayerSkills", "BaseAttrInfo", "CloakTips", "EventDelegate", "MessageDispatch" })
                Assert.DoesNotContain(fault, run.Log);                              // nothing on the way failed
        }

        [Fact]
        public void Run_LevelASkillPutItOnTheBarCastItAtAMonsterAndWearAPet()
        {
            const string C = "UI Root/Camera", S = "UI Root/Camera/Pad_Skills", Q = "UI Root/Camera/Pad_Skills/left/qi/lv0/t2", B = "UI Root/Camera/Pad_MainGUI/skills";
            var commands = new List<string>(ItemsTests.EnterTheGame());
            commands.AddRange(new[]
            {
                "click " + C + "/Pad_MainGUI/bottom/btn_skill", "wait 0.5", "dump " + S + "/left/qi/lv0",
                "click " + Q + "/icon", "dump " + S + "/right/qi/info",
                "click " + S + "/right/qi/info/upgrade", "wait 0.5", "dump " + S + "/right/qi/info",
                "click " + S + "/close",
                "dump World/ManagerControl/MonsterManager/monsters",
                "click " + B + "/skill1", "wait 0.5", "dump " + B + "/skill1", "click " + B + "/skill1", "wait 0.75", "dump " + B,
                "dump World/ManagerControl/PlayerManager/pet",
                "click " + C + "/Pad_MainGUI/bottom/btn_skill", "wait 0.5", "click " + S + "/toggles/tog2", "dump " + S + "/right/att/intro/needItem",
                "click " + S + "/right/att/intro/needItem/add", "wait 0.5", "dump " + C,
            });
            var run = ClientRun.Start(RunScript(), commands.ToArray());
            Assert.DoesNotContain("error:", run.Out);                              // every click reached an open screen
            ItemsTests.InOrder(run.Out,
                "t2", "Label  [UILabel \"1/20\"]", "name  [UILabel \"横扫千军\"]",       // the screen: the class's skills, levels
                "cur  [UILabel \"1级\"]",
                "cur  [UILabel \"2级\"]", "next  [UILabel \"3级\"]",                   // leveled by the server's answer
                "needQexp  [UILabel \"[f90808]0/10\"]", "greyUpgrade",                  // not enough points for the next: greyed
                "monster_51",
                "icon  [UISprite sprite=skill_1001]", "time  [UILabel \"5\"]",            // cast at the wolf: 5 s cooldown
                "attack", "icon  [UISprite sprite=skill_1000]",
                "skill1", "icon  [UISprite sprite=skill_1001]", "time  [UILabel \"4\"]",  // the second touch cast nothing (a recast would show 5)
                "skill2", "icon  [UISprite sprite=skill_1002]",                          // the book's skills on the bar
                "skill4", "icon  [UISprite sprite=skill_1004]",                          // 战意冲天 learned: on its place
                "pet", "elf7",                                                        // the pet look follows the player
                "needItem  [UILabel \"[ff0000]武功秘籍\"]", "\n  Pad_GetTreasure\n");   // the book asks a manual: its + opens the treasure screen
        }

        /// <summary>
        /// A level-60 warrior: on entering the map the server puts states 101, 202 and 201 on him (202 with a line, 201 with
        /// two lines of text), teaches 战意冲天 (it takes the cloak slot, its place), the cloak skill 披风·疾影 and the fifth-slot
        /// skills 流光·闪现 and 流光·护体, and raises him to rank 1, whose rage skill is 战意冲天; it answers the saved bar with state 301.
        /// </summary>
        static string BuffsAndSwipeScript()
        {
            // States end ten minutes after the script is built, on the real clock, so they are
            // still running whenever the run dumps them.
            long end = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 600;
            // Each state is written as: presence, id, a flag, its description fields, three zero
            // values, and its end time in seconds.
            Func<uint, string, string> state = (id, desc) => @"[""present""], [""uint"", 32, " + id + @"], [""bool"", false], " + desc
                + @", [""uint"", 32, 0], [""int"", 32, 0], [""int"", 32, 0], [""int"", 32, " + end + "]";
            return @"{
              ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
              ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
              ""security"": { ""type"": 1, ""key"": ""abc123"" },
              ""requests"": [ " + ItemsTests.LoginAndRole + @"
                { ""type"": 10022, ""send"": [ " + ItemsTests.MapChange + @",
                  { ""type"": 50087, ""name"": ""s2c_add_state"", ""fields"": [ [""uint"", 32, 7], [""present""], [""uint"", 16, 3],
                    " + state(101, @"[""absent""]") + ", " + state(202, @"[""present""], [""uint"", 16, 1], [""str"", ""骑着熊猫""]") + @",
                    " + state(201, @"[""present""], [""uint"", 16, 2], [""str"", ""不能移动""], [""str"", ""不能攻击""]") + @" ] },
                  " + Wire(new s2c_skill_learn { skid = 1004, sklvl = 1 }) + ", " + Wire(new s2c_skill_learn { skid = 19, sklvl = 1 }) + @",
                  " + Wire(new s2c_skill_learn { skid = 801, sklvl = 1 }) + ", " + Wire(new s2c_skill_learn { skid = 802, sklvl = 1 }) + @",
                  " + Wire(new s2c_ply_msg { tp = 10, noblv = 1 }) + @" ] },
                { ""type"": 10058, ""send"": [], ""then"": [ { ""type"": 50087, ""name"": ""s2c_add_state"", ""fields"": [ [""uint"", 32, 7], [""present""], [""uint"", 16, 1], " + state(301, @"[""absent""]") + @" ] } ] }
              ]
            }";
        }

        [Fact]
        public void Run_BuffIconsAndTheirTipTheRageSkillsTipAndASwipeFromTheCloakSlotChoosesItsSkill()
        {
            const string M = "UI Root/Camera/Pad_MainGUI";
            var commands = new List<string>(ItemsTests.EnterTheGame())
            {
                "dump " + M + "/top/head/states", "click " + M + "/top/head/states/201", "dump UIToolTipManager/UIToolBuffTip",
                "dump " + M + "/skillTips/angry", "click " + M + "/skillTips/angry", "dump " + M + "/skillTips/angry/tip",
                "click " + M + "/skillTips/angry/tip/close", "dump " + M + "/skillTips/angry",
                "dump " + M + "/skills/skill4", "drag " + M + "/skills/skill4 0 80", "dump " + M + "/skillChange/panel", "click " + M + "/skillChange/panel/grid/19", "wait 0.5",
                "dump " + M + "/skillChange", "dump " + M + "/skills/skill4", "dump " + M + "/top/head/states", "click " + M + "/top/head/states/202", "dump UIToolTipManager/UIToolBuffTip",
                "dump " + M + "/skills/skill5", "drag " + M + "/skills/skill5 0 80", "frames 1", "dump " + M + "/skillChange/panel", "click " + M + "/skillChange/panel/grid/802", "wait 0.5",
                "dump " + M + "/skills/skill5",
            };
            var run = ClientRun.Start(BuffsAndSwipeScript(), commands.ToArray());
            Assert.DoesNotContain("error:", run.Out);                              // every touch reached an open screen
            ItemsTests.InOrder(run.Out,
                "101  [UISprite sprite=state_101]", "desc  [UILabel \"攻击力提高10%\"]",       // an icon per state, with its text
                "202  [UISprite sprite=state_202]", "name  [UILabel \"骑兽（增益）\"]", "201  [UISprite sprite=state_201]",
                "text  [UILabel \"眩晕\\n不能移动\\n不能攻击\\n\"]",                  // 201's tip: its name and the server's lines
                "Label  [UILabel \"设置\"]", "tip", "icon  [UISprite sprite=skill_1004]",  // rank 1: the rage skill and its tip
                "angry\n  lock  [UISprite sprite=lock]\n    Label  [UILabel \"设置\"]\nskill4",   // closed
                "icon  [UISprite sprite=skill_1004]",                                     // the slot before the swipe
                "19\n      icon  [UISprite sprite=sk_19]\n      name  [UILabel \"披风·疾影\"]",   // the box: the cloak skill
                "skillChange\nskill4", "icon  [UISprite sprite=sk_19]",               // chosen: the box shut, on the slot
                "201  [UISprite sprite=state_201]", "301  [UISprite sprite=state_301]", "desc  [UILabel \"每秒损失生命\"]",   // 301 added later: joins them
                "text  [UILabel \"骑兽\\n骑着熊猫\\n\"]",                                // 202's tip: its name and the server's line
                "skill5  [UISprite sprite=]\n  icon  [UISprite sprite=]\n  lock",          // the fifth slot, empty; its box: the learned two
                "801\n      icon  [UISprite sprite=sk_801]\n      name  [UILabel \"流光·闪现\"]\n    802\n      icon  [UISprite sprite=sk_802]\n      name  [UILabel \"流光·护体\"]",
                "skill5  [UISprite sprite=]\n  icon  [UISprite sprite=sk_802]\n  cd");     // chosen: on the slot
            ItemsTests.InOrder(run.Server, "<- 10058 [", "<- 10058 [03-00-12-04-4C",   // the bar saved again, 19 at place 4
                "<- 10058 [05-00-12-04-4C-00-00-00-4C-00-2C-08-10-19");                  // and with 802 at place 5
        }
    }
}
