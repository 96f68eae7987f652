/*
 * Tests team, friend, clan and ranking handling. Each test starts in the constructor, which builds
 * the manager objects and the screen prefabs and wires them into GUIManager. Tests write server
 * messages bit by bit, and Push decodes and dispatches them as the network layer would. The tests
 * then check the data modules' state and what the screens show through Cards, MainRows and PopTip.
 * The two Run_ tests instead drive a whole client session through ClientRun, with a scripted
 * server and a list of click, type, wait and dump steps, and check its output and the requests
 * sent, in order, with InOrder. Dispose destroys every object recorded in _objects and unhooks the
 * log listener.
 */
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
    /// Team, friends, clan and ranking: server messages decoded from their wire form and handed to the data modules by
    /// the dispatcher, as the network layer does; the modules' state and the screens they drive afterwards.
    /// The screens are the game's layouts (assets/Resources/UI), set on GUIManager as the scene does.
    /// </summary>
    public class SocialTests : IDisposable
    {
        /// <summary>
        /// Character ids: Me is my role and matches the cid 20001 that the scripted logins answer;
        /// B to F are other players.
        /// </summary>
        const uint Me = 20001, B = 20002, C = 20003, D = 20004, E = 20005, F = 20006;

        /// <summary>
        /// Errors and exceptions logged while a test runs; every test ends by asserting that none
        /// arrived.
        /// </summary>
        readonly List<string> _errors = new List<string>();
        /// <summary>
        /// Every object the test creates is recorded here so Dispose can destroy it.
        /// </summary>
        readonly List<GameObject> _objects = new List<GameObject>();
        readonly TeamScript _team;
        readonly pad_rank _rank;
        readonly Pad_MainGUI _main;
        readonly ClanPanel _clan;

        /// <summary>
        /// xUnit builds a new instance for each test, so this setup and the fresh data modules are
        /// repeated before every test.
        /// </summary>
        public SocialTests()
        {
            // The log hook comes first so that errors during setup are counted too.
            Application.logMessageReceived += OnLog;
            // Points the engine's data folder at assets/persistent under the test output
            // directory.
            EnginePaths.DataFolder = System.IO.Path.Combine(AppContext.BaseDirectory, "assets", "persistent");
            var managers = new GameObject("ManagerControl");
            // The holder stays inactive while components are added, so Unity runs their Awake only
            // at activation, after the database field has been set.
            managers.SetActive(false);
            _objects.Add(managers);
            SystemManager system = managers.AddComponent<SystemManager>();
            // The DataBase component is taken straight from the loaded prefab, which is not
            // instantiated.
            system.m_database = Resources.Load<GameObject>("DataBase").GetComponent<DataBase>();
            GUIManager gui = managers.AddComponent<GUIManager>();
            managers.AddComponent<PlayerManager>();
            managers.AddComponent<Audio.AudioManager>();
            managers.AddComponent<GameManager>();
            managers.AddComponent<RemotePlayerManager>();     // the world's: the team cards ask it for their members' looks
            // Activation runs the managers' Awake and OnEnable now that all of them are attached.
            managers.SetActive(true);
            // Configuration is loaded only after the managers exist.
            LoadConfigManager.Instance.LoadFromLocal();
            LoadConfigManager.LoadClientConfig();

            // Each screen is an instance of its prefab, and Set stores it in GUIManager's private
            // field of the same role.
            _team = Screen<TeamScript>("UI/Pad_Team");
            _rank = Screen<pad_rank>("UI/Pad_Rank");
            Set(gui, "_TeamPanel", _team);
            Set(gui, "_TeamConfirm", Screen<Pad_TeamConfirm>("UI/Pad_TeamConfirm"));
            Set(gui, "_friendPanel", Screen<FriendPanel>("UI/Pad_Friend"));
            Set(gui, "_padRank", _rank);
            _clan = Screen<ClanPanel>("UI/Pad_Clan");
            Set(gui, "_ClanPanel", _clan);
            _main = Screen<Pad_MainGUI>("UI/Pad_MainGUI");
            Set(gui, "_MainGUIPanel", _main);
            _main.gameObject.name = "Pad_MainGUI";   // shown, as in the game (other pads leave it open): its rows take their own messages
            _main.gameObject.SetActive(true);
            // The copy-end panel needs no layout here, so a bare component on an empty object is
            // enough.
            Set(gui, "_CopyEndPanel", Bare<CopyEndPanel>("pad_CopyEnd"));

            // The data modules are replaced, so earlier state such as a team or a friend list
            // cannot leak between tests.
            GameDataManager.Dispos();   // a fresh set of data modules, as after choosing a role
            PlayerManager.bagPacks = new BagPacks();
            // My role: cid Me and level 30, which MainRows shows as 30级. vip 0 and clanid 0 start
            // me as no VIP and in no clan; the clan-creation test raises vip itself.
            RoleInfo me = PlayerManager.characterInfo;
            me.cid = Me;
            me.name = "英雄";
            me.level = 30;
            me.vip = 0;
            me.clanid = 0;
        }

        public void Dispose()
        {
            // The hook is removed first so that teardown messages are not recorded.
            Application.logMessageReceived -= OnLog;
            // The tooltip manager appears on first use of UIToolTipManager.Instance and is not in
            // _objects, so it is found and destroyed here.
            UIToolTipManager tips = UnityEngine.Object.FindObjectOfType<UIToolTipManager>();
            if (tips != null) _objects.Add(tips.gameObject);
            // DestroyImmediate, because no frame loop runs to carry out a deferred Destroy.
            foreach (GameObject go in _objects) UnityEngine.Object.DestroyImmediate(go);
        }

        void OnLog(string text, string stack, LogType type)
        {
            // Only errors and exceptions are recorded; warnings and plain logs are ignored.
            if (type == LogType.Error || type == LogType.Exception) _errors.Add(text);
        }

        T Screen<T>(string resource) where T : Component
        {
            // Works on a copy, leaving the loaded prefab untouched.
            GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(resource));
            _objects.Add(go);
            // The component is taken from the copy's root object only.
            return go.GetComponent<T>();
        }

        T Bare<T>(string name) where T : Component
        {
            // An empty named object with a single added component, for screens the tests never
            // look at.
            var go = new GameObject(name);
            _objects.Add(go);
            return go.AddComponent<T>();
        }

        static void Set(object target, string field, object value)
        {
            // Reflection reaches private fields too. A wrong field name makes GetField return null
            // and the call throw, which fails the test.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        /// <summary>A message of type T decoded from the bits the writer puts, dispatched; the handlers it reached.</summary>
        static int Push<T>(Action<BitsArray> fields) where T : Protocol_base
        {
            // The writer callback fills the bit buffer in the message's field order.
            var w = new BitsArray();
            fields(w);
            // Only the bytes that hold written bits are copied, not the whole backing array.
            var bytes = new byte[w.get_byte_size()];
            Buffer.BlockCopy(w.byte_ary, 0, bytes, 0, bytes.Length);
            // Decoding uses the dispatcher's own type mapping, the same path a network message
            // takes.
            Protocol_base msg = Dispatcher.Decode(Dispatcher.GetMessageType(typeof(T)), bytes);
            // Fails if the bits decoded into another message type.
            Assert.IsType<T>(msg);
            // The number of handlers reached is returned; the tests here do not check it.
            return Dispatcher.Dispatch(msg);
        }

        // ===================== team =====================

        static void TeamCreated(uint teamid)
        {
            // The team id goes in 12 bits after a fixed 4-bit field, so an id up to 4095 fits; 42
            // comes back as team_id.
            Push<s2c_create_team_res>(w => { w.write_uint(1, 4); w.write_uint(teamid, 12); });
        }

        static void Joins(uint cid, string name)
        {
            // The joining player's cid comes first in 24 bits and the name last. The 10-bit 25 is
            // the level that MainRows later shows as 25级 when no attribute change has arrived.
            Push<s2c_player_join_team>(w =>
            {
                w.write_uint(cid, 24); w.write_uint(2, 4); w.write_uint(0, 4); w.write_uint(1, 1); w.write_uint(1, 2);
                w.write_uint(25, 10); w.write_uint(1000, 24); w.write_str(name);
            });
        }

        static void Leaves(uint cid, bool kick)
        {
            // The cid of the one leaving, then whether it was a kick.
            Push<s2c_leave_team>(w => { w.write_uint(cid, 24); w.write_bool(kick); });
        }

        static void AsksToJoin(uint cid, string name)
        {
            // Same opening layout as a joining member, ending with the applicant's name.
            Push<s2c_join_team_req>(w =>
            {
                w.write_uint(cid, 24); w.write_uint(3, 4); w.write_uint(0, 4); w.write_uint(0, 1); w.write_uint(1, 2);
                w.write_uint(20, 10); w.write_str(name);
            });
        }

        static List<uint> Mates()
        {
            // Member cids in the team module's own order.
            return GameDataManager.teamData.teamdata.ConvertAll(m => m.cid);
        }

        /// <summary>The pop-up tip's text once a frame has shown it.</summary>
        static string PopTip()
        {
            // Runs one 0.03 s frame first, because the pop-up text is set on a frame rather than
            // at once.
            EngineLoop.Frame(0.03f);
            return UIToolTipManager.Instance.ToolPopTip.labInfo.text;
        }

        /// <summary>The team screen's cards: each member's name (* for the leader's mark), + for a free place.</summary>
        string Cards()
        {
            var cards = new List<string>();
            for (int i = 0; i < _team.cardGrid.childCount; i++)
            {
                teamprefab card = _team.cardGrid.GetChild(i).GetComponent<teamprefab>();
                if (card.gameObject.activeSelf) cards.Add(card.msgGo.activeSelf ? card.name.text + (card.captain.activeSelf ? "*" : "") : "+");
            }
            return string.Join(" ", cards);
        }

        /// <summary>The main screen's team rows: name, level (* for the leader's mark).</summary>
        string MainRows()
        {
            var rows = new List<string>();
            for (int i = 0; i < _main.teamGrid.childCount; i++)
            {
                template_main_team row = _main.teamGrid.GetChild(i).GetComponent<template_main_team>();
                // Only active rows, each as name, a space, then the level label, with * when the
                // leader mark shows.
                if (row.gameObject.activeSelf) rows.Add(row.PlayerName.text + " " + row.PlayerLevel.text + (row.Leader.activeSelf ? "*" : ""));
            }
            return string.Join(" ", rows);
        }

        [Fact]
        public void Team_CreatedThenAMemberJoinsAndLeavesThenIQuit()
        {
            TeamData team = GameDataManager.teamData;
            // Creating a team makes me its only member and its leader.
            TeamCreated(42);
            Assert.Equal(42u, team.team_id);
            Assert.True(team.isLeader);
            Assert.Equal(new List<uint> { Me }, Mates());
            // My own name appears wrapped in green colour tags.
            Assert.Equal("[00ff00]英雄[-]* + + + +", Cards());     // my card, leader; four free places to invite to
            Assert.False(_team.createBtn.activeSelf);
            Assert.True(_team.leaveBtn.activeSelf);

            Joins(B, "路人甲");
            Assert.Equal(new List<uint> { Me, B }, Mates());
            Assert.Equal("[00ff00]英雄[-]* 路人甲 + + +", Cards());
            // The member's hp goes to 500 of 1000 and his level to 26; the presence flags between
            // the values tell which fields follow.
            Push<s2c_member_att_change>(w =>        // his hp and level: his row on the main screen follows them
            {
                w.write_bool(true); w.write_uint(B, 24); w.write_bool(true); w.write_uint(500, 32); w.write_bool(false);
                w.write_bool(true); w.write_uint(1000, 32); w.write_bool(false); w.write_bool(true); w.write_uint(26, 10); w.write_bool(false);
            });
            Assert.Equal("英雄 30级* 路人甲 26级", MainRows());
            // The bar follows hp over max hp: 500/1000 gives 0.5.
            Assert.Equal(0.5f, _main.teamGrid.GetChild(1).GetComponent<template_main_team>().hpProgres.value);

            // Not a kick: the member leaves on his own, his card becomes a free place again and a
            // pop-up names him.
            Leaves(B, false);
            Assert.Equal(new List<uint> { Me }, Mates());
            Assert.Equal("[00ff00]英雄[-]* + + + +", Cards());
            Assert.Contains("路人甲離開了隊伍", PopTip());

            // My own cid leaving clears the team: the id goes to 0, every card is hidden and the
            // create button comes back.
            Leaves(Me, false);
            Assert.Equal(0u, team.team_id);
            Assert.False(team.selfHasTeam);
            Assert.Equal("", Cards());
            Assert.True(_team.createBtn.activeSelf);
            Assert.Contains("您離開了隊伍", PopTip());
            Assert.Empty(_errors);
        }

        [Fact]
        public void Team_AcceptedInvitationJoinsTheInvitersTeam()
        {
            TeamData team = GameDataManager.teamData;
            // The invitation carries the inviter's cid and name and shows the invitation tip on
            // the main screen.
            Push<s2c_invite_join_team>(w => { w.write_uint(C, 24); w.write_str("隊長丙"); });
            GameObject invite = _main.transform.Find("tips/invite").gameObject;
            Assert.True(invite.activeSelf);
            // SendMessage answers true when the object had an OnClick to call; the click hides the
            // tip and opens the invite page.
            Assert.True(EngineLoop.SendMessage(invite, "OnClick", null));     // the main screen's invitation tip, clicked
            Assert.False(invite.activeSelf);
            UIToolTeamTip tip = UIToolTipManager.Instance.ToolTeamTip;
            Assert.True(tip.InvitePage.activeInHierarchy);
            Assert.Equal("[00ff00]隊長丙[-]邀請您加入隊伍", tip.inviteLabel.text);

            tip.OnClickAgree();       // c2s_cofirm_invite_join_team; the server puts me in the team
            Assert.False(tip.InvitePage.activeSelf);
            // The reply names leader C and team 7 and lists C with level 40. Afterwards the team
            // is C then me, with C as leader.
            Push<s2c_join_team_res>(w =>
            {
                w.write_uint(C, 24); w.write_uint(7, 12); w.write_uint(0, 12); w.write_uint(1, 8); w.write_bool(false); w.write_bool(false);
                w.write_uint(1, 8);
                w.write_uint(C, 24); w.write_uint(1, 4); w.write_uint(0, 4); w.write_uint(0, 1); w.write_uint(1, 2); w.write_uint(40, 10);
                w.write_uint(5000, 24); w.write_bool(true); w.write_str("隊長丙");
                w.write_uint(0, 8);
            });
            Assert.Equal(7u, team.team_id);
            Assert.Equal(C, team.team_leader);
            Assert.False(team.isLeader);
            Assert.Equal(new List<uint> { C, Me }, Mates());
            // The leader's card comes first and mine second, still coloured green and without the
            // leader mark.
            Assert.Equal("隊長丙* [00ff00]英雄[-] + + +", Cards());
            Assert.Equal("隊長丙 40级* 英雄 30级", MainRows());
            Assert.Empty(_errors);
        }

        [Fact]
        public void Team_JoinRequestsShowToTheLeaderOnlyAfterTheLeadershipMoves()
        {
            TeamData team = GameDataManager.teamData;
            UIToolTeamTip tip = UIToolTipManager.Instance.ToolTeamTip;
            TeamCreated(42);
            Joins(B, "路人甲");
            AsksToJoin(C, "申請者丙");
            team.Add_join_req();      // the main screen's request tip, clicked
            Assert.True(tip.JoinPage.activeSelf);

            // Leadership passes to B, and both screens move the leader mark to him.
            Push<s2c_change_team_leader>(w => w.write_uint(B, 24));
            Assert.Equal(B, team.team_leader);
            Assert.False(team.isLeader);
            Assert.Equal("[00ff00]英雄[-] 路人甲* + + +", Cards());
            Assert.Equal("英雄 30级 路人甲 25级*", MainRows());
            AsksToJoin(D, "申請者丁");
            Push<s2c_cancel_join_team_req>(w => w.write_uint(C, 24));
            Assert.Equal(new List<uint> { D }, team.get_team_join_reqs().ConvertAll(r => r.cid));
            Assert.False(tip.JoinPage.activeSelf);     // not the leader: requests are not mine to answer

            Push<s2c_change_team_leader>(w => w.write_uint(Me, 24));
            Assert.True(team.isLeader);
            team.Add_join_req();
            Assert.True(tip.JoinPage.activeSelf);
            Assert.Empty(_errors);
        }

        [Fact]
        public void Team_AFullTeamStopsShowingJoinRequests()
        {
            TeamData team = GameDataManager.teamData;
            UIToolTeamTip tip = UIToolTipManager.Instance.ToolTeamTip;
            TeamCreated(42);
            AsksToJoin(C, "申請者丙");
            AsksToJoin(D, "申請者丁");
            // Both applications appear in the apply panel, one row each.
            Assert.Equal(2, UIToolTipManager.Instance.ToolApplyPanelTip.listPos.childCount);
            // Another member joining shows the join page with both requests, in the order they
            // came.
            Joins(B, "路人甲");
            Assert.True(tip.JoinPage.activeSelf);
            Assert.Equal("申請者丙", tip.childParent.GetChild(0).GetComponent<temp_add_join>().playerName.text);
            Assert.Equal("申請者丁", tip.childParent.GetChild(1).GetComponent<temp_add_join>().playerName.text);

            Joins(E, "隊員戊");
            Joins(F, "隊員己");
            // C joins as the fifth member, so his own request goes away. The full team hides the
            // page while D's request stays stored.
            Joins(C, "申請者丙");          // the fifth: the team is full
            Assert.Equal(5, team.TeamPlayNum());
            Assert.Equal(new List<uint> { D }, team.get_team_join_reqs().ConvertAll(r => r.cid));
            Assert.False(tip.JoinPage.activeSelf);
            Assert.Empty(_errors);
        }

        // ===================== friends =====================

        static void BuddyAdded(uint type, uint cid, string name)
        {
            // A 16-bit signed result of 1 and the list type, then one player record whose cid and
            // name are given.
            Push<s2c_add_buddy_res>(w =>
            {
                w.write_int(1, 16); w.write_uint(type, 4);
                w.write_bool(true); w.write_uint(cid, 24); w.write_uint(33, 10); w.write_bool(false);
                w.write_uint(2, 4); w.write_uint(1, 5); w.write_uint(1, 1); w.write_str(name); w.write_uint(1, 2); w.write_bool(false);
                w.write_bool(false);
            });
        }

        [Fact]
        public void Friend_AddedThenRemoved_AndAFailedRemovalKeepsIt()
        {
            BuddyData buddies = GameDataManager.buddyData;
            // An empty type-1 list arrives first, so the add below goes into an already loaded
            // list.
            Push<s2c_get_buddy_res>(w => { w.write_uint(1, 4); w.write_uint(0, 8); });   // the friend list, empty
            BuddyAdded(1, B, "好友乙");
            Assert.True(buddies.isBuddyInList(1, B));
            Assert.Equal(1, buddies.getBuddyCnt(1));

            // A negative result carries nothing more and removes nothing.
            Push<s2c_rmv_buddy_res>(w => w.write_int(-1, 16));     // refused: nothing removed
            Assert.True(buddies.isBuddyInList(1, B));

            // A successful removal names the list type and cid; the count falls back to 0.
            Push<s2c_rmv_buddy_res>(w => { w.write_int(1, 16); w.write_uint(1, 4); w.write_uint(B, 24); });
            Assert.False(buddies.isBuddyInList(1, B));
            Assert.Equal(0, buddies.getBuddyCnt(1));
            Assert.Empty(_errors);
        }

        [Fact]
        public void Friend_RecommendationsLeaveOutPlayersAlreadyFriends()
        {
            BuddyData buddies = GameDataManager.buddyData;
            Push<s2c_get_buddy_res>(w => { w.write_uint(1, 4); w.write_uint(0, 8); });
            BuddyAdded(1, B, "好友乙");
            // A recommendation list holding B, who is already a friend, and C.
            Push<s2c_add_buddy_res>(w =>
            {
                w.write_int(1, 16); w.write_uint((uint)APPLYBUDDY_TYPE.APPLYBUDDY_TYPE_RECOMMEND, 4); w.write_bool(false);
                w.write_bool(true); w.write_uint(2, 8);
                foreach (var p in new[] { Tuple.Create(B, "好友乙"), Tuple.Create(C, "路人丙") })
                {
                    w.write_uint(p.Item1, 24); w.write_uint(30, 10); w.write_uint(1, 4); w.write_uint(0, 5); w.write_uint(0, 1);
                    w.write_str(p.Item2); w.write_uint(1, 2); w.write_bool(false);
                }
            });
            // Only C stays: a player already in the friend list is left out of the
            // recommendations.
            Assert.Equal(new List<uint> { C }, buddies.getBecomeBuddyList().ConvertAll(b => b.fcid));
            Assert.Empty(_errors);
        }

        // ===================== clan =====================

        [Fact]
        public void Clan_CreatedThenAnApplicantJoins()
        {
            ClanData clan = GameDataManager.clanData;
            Push<s2c_create_clan_res>(w =>
            {
                w.write_uint(301, 20); w.write_uint(1, 10); w.write_uint(0, 32); w.write_uint(0, 32); w.write_uint(0, 32);
                w.write_uint(Me, 24); w.write_uint(1, 10); w.write_uint(0, 12); w.write_uint(0, 24);
                w.write_str("英雄"); w.write_str("龍門"); w.write_str(""); w.write_str(""); w.write_uint(0, 1);
            });
            Assert.True(clan.HasClan);
            Assert.True(clan.selfIsClanLeader());
            // Creating the clan also sets my role's clanid from the reply.
            Assert.Equal(301u, PlayerManager.characterInfo.clanid);
            Assert.Equal(new List<uint> { Me }, clan.GetClanPlys().ConvertAll(p => p.cid));

            // B's application is kept as the only request.
            Push<s2c_join_clan_req>(w =>
            {
                w.write_uint(B, 24); w.write_uint(2, 4); w.write_uint(0, 5); w.write_uint(1, 1); w.write_uint(28, 10);
                w.write_str("路人甲"); w.write_uint(1, 2);
            });
            Assert.Equal(new List<uint> { B }, clan.GetClanReqs().ConvertAll(r => r.cid));

            // B joining adds him after me, raises the base info's count to 2, clears his request
            // and shows a pop-up.
            Push<s2c_pl_join_clan>(w =>
            {
                w.write_uint(B, 24); w.write_uint(0, 3); w.write_uint(2, 4); w.write_uint(0, 5); w.write_uint(28, 10);
                w.write_uint(0, 32); w.write_bool(false); w.write_str("路人甲");
            });
            Assert.Equal(new List<uint> { Me, B }, clan.GetClanPlys().ConvertAll(p => p.cid));
            Assert.Equal(2u, clan.GetClanBaseInfo().plycnt);
            Assert.Empty(clan.GetClanReqs());
            Assert.Contains("路人甲加入了軍團", PopTip());
            Assert.Empty(_errors);
        }

        static void Click(Component screen, string path)
        {
            // The assertion message is the path, so a missing or unclickable object names itself.
            Assert.True(EngineLoop.SendMessage(screen.transform.Find(path).gameObject, "OnClick", null), path);
        }

        [Fact]
        public void Clan_CreateScreenRefusesAnEmptyNameAndAsksToConfirmANamedOne()
        {
            // vip 1, so the VIP check lets the create screen open.
            PlayerManager.characterInfo.vip = 1;
            // One clan token in the bag, counted by the create screen as 1/1.
            Push<s2c_get_items_res>(w =>          // the bag: one clan token (軍團令)
            {
                w.write_bool(false); w.write_uint(0, 2); w.write_bool(true); w.write_uint(40, 10);
                w.write_uint(1, 10); w.write_uint(801, 32); w.write_uint(60201, 16); w.write_uint(1, 10); w.write_bool(false); w.write_bool(false);
                w.write_uint(0, 10); w.write_uint(0, 10);
            });
            UIToolDialogTip dialog = UIToolTipManager.Instance.ToolDialogTip;
            Click(_clan, "noClan/btn_create");
            CreatClanPanel creat = _clan._CreatClanPanel.GetComponent<CreatClanPanel>();
            Assert.True(creat.gameObject.activeSelf);
            Assert.Equal("[5bff2f]1/1", creat.Count.text);

            // An empty name brings up the error dialog from language key -2022 of clientError and
            // keeps the create screen open.
            creat._clanName.value = "";
            Click(_clan, "creat/btn_ok");
            Assert.True(dialog.gameObject.activeSelf);
            Assert.Equal(SystemManager.database.GetLanguagePark("clientError", "-2022"), dialog.labTitle.text);
            Assert.True(creat.gameObject.activeSelf);        // still open: nothing was sent

            // A name brings up the confirmation dialog for it and closes the create screen.
            creat._clanName.value = "龍門";
            Click(_clan, "creat/btn_ok");
            Assert.Equal("您確認創建龍門軍團", dialog.labTitle.text);
            Assert.False(creat.gameObject.activeSelf);
            Assert.Empty(_errors);
        }

        // ===================== ranking =====================

        static void RankPage(uint tp, uint begin, params Tuple<int, string, uint>[] rows)
        {
            // Rank type in 8 bits and begin index in 16; self_idx is written as -1 in signed 16
            // bits. Each row carries a signed 32-bit cid, the name and a 32-bit value.
            Push<s2c_get_rank_info_res>(w =>
            {
                w.write_uint(tp, 8); w.write_uint(0, 8); w.write_uint(begin, 16); w.write_uint(100, 16); w.write_int(-1, 16);
                w.write_uint(0, 32); w.write_uint(0, 32);
                w.write_bool(true); w.write_uint((uint)rows.Length, 16);
                foreach (var r in rows)
                {
                    w.write_bool(true);
                    w.write_int(r.Item1, 32); w.write_str(r.Item2); w.write_uint(r.Item3, 32);
                    w.write_int(1, 8); w.write_int(1, 8); w.write_int(0, 8); w.write_bool(false);
                }
            });
        }

        [Fact]
        public void Rank_MyOwnRowAloneIsMyRankNotTheList()
        {
            RankData rank = GameDataManager.rankData;
            // Three rows with me last; self_idx -1 makes the my-rank label a dash.
            RankPage(1, 0, Tuple.Create(30001, "甲", 80u), Tuple.Create(30002, "乙", 70u), Tuple.Create((int)Me, "英雄", 30u));
            Assert.Equal(3, rank.curRankData.infos.Count);
            Assert.Equal("-", _rank.myRankLabel.text);        // self_idx -1: not told

            // A page with begin 2 and my row alone sets the label to 2+1 = 3, and the kept list
            // still has three entries.
            RankPage(1, 2, Tuple.Create((int)Me, "英雄", 30u));     // my own row alone: my rank, not kept as the list
            Assert.Equal("3", _rank.myRankLabel.text);
            Assert.Equal(3, rank.curRankData.infos.Count);

            // Type 27 replaces the module's kept reply but does not reach the screen: the label
            // keeps 3 instead of turning to a dash.
            RankPage(27, 0, Tuple.Create(30001, "甲", 9u), Tuple.Create(30002, "乙", 8u));   // kept, not for the rank screen
            Assert.Equal(27u, rank.curRankData.rnk_tp);
            Assert.Equal("3", _rank.myRankLabel.text);
            Assert.Empty(_errors);
        }

        // ===================== through the screens =====================

        /// <summary>Login with one role (英雄, cid 20001) and entering map 100: the start of both scripts below (the map change
        /// answer is left open for what each adds).</summary>
        const string LoginToMap100 = @"
            { ""type"": 10001, ""name"": ""c2s_login"", ""send"": [ { ""type"": 50050, ""name"": ""s2c_ret_login"", ""fields"": [
              [""int"", 8, 0],
              [""present""], [""uint"", 4, 1],
                [""uint"", 32, 20001], [""str"", ""英雄""], [""uint"", 2, 1], [""uint"", 4, 1], [""uint"", 8, 30], [""uint"", 16, 100],
                [""uint"", 4, 1], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 8, 0], [""uint"", 32, 0],
                [""bool"", false], [""bool"", false], [""uint"", 5, 0],
              [""present""], [""now_s"", 32], [""now_ms"", 10] ] } ] },
            { ""type"": 10044, ""name"": ""c2s_select_char"", ""send"": [
              { ""type"": 50057, ""name"": ""s2c_begin_change_map_res"", ""fields"": [ [""int"", 16, 0] ] } ] },
            { ""type"": 10022, ""name"": ""c2s_end_change_map"", ""send"": [
              { ""type"": 50058, ""name"": ""s2c_ret_map_change"", ""fields"": [
                [""uint"", 12, 100], [""uint"", 12, 7], [""uint"", 4, 0], [""uint"", 15, 5000], [""uint"", 15, 4000],
                [""uint"", 10, 500], [""uint"", 32, 1000], [""uint"", 24, 500], [""bool"", false], [""absent"", 2] ] },
";

        /// <summary>
        /// The server of the run: login with one role (英雄, cid 20001), entering map 100 not a VIP, with 500 yuanbao and a clan
        /// token (軍團令) in the bag; buying the VIP card (80) answers VIP 1 and 300 yuanbao spent; c2s_create_team is answered
        /// with team 42; 11.5 s after login 路人甲 joins the team, at 14.5 s he leaves, at 15 s 隊長丙 invites me; accepting puts
        /// me in his team 7; c2s_create_clan is answered with clan 301 "龍門", which 路人甲 then joins.
        /// </summary>
        const string RunScript = @"
        {
          ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
          ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
          ""security"": { ""type"": 1, ""key"": ""abc123"" },
          ""requests"": [" + LoginToMap100 + @"
              { ""type"": 50091, ""name"": ""s2c_get_vip_res"", ""fields"": [ [""present""], [""uint"", 8, 0], [""uint"", 16, 0], [""absent"", 1] ] },
              { ""type"": 50204, ""name"": ""s2c_fetch_auc_money_res"", ""fields"": [ [""absent""], [""present""], [""uint"", 32, 500] ] },
              { ""type"": 50065, ""name"": ""s2c_get_items_res"", ""fields"": [
                [""bool"", false], [""uint"", 2, 0], [""present""], [""uint"", 10, 40],
                [""uint"", 10, 1], [""uint"", 32, 801], [""uint"", 16, 60201], [""uint"", 10, 1], [""bool"", false], [""absent"", 1],
                [""uint"", 10, 0], [""uint"", 10, 0] ] } ] },
            { ""type"": 10019, ""name"": ""c2s_create_team"", ""when"": [[""int"", 8, 1]], ""send"": [
              { ""type"": 50120, ""name"": ""s2c_create_team_res"", ""fields"": [ [""uint"", 4, 1], [""uint"", 12, 42] ] } ] },
            { ""type"": 10906, ""name"": ""c2s_buy_item"", ""when"": [ [""uint"", 32, 0], [""uint"", 32, 80] ], ""send"": [
              { ""type"": 50091, ""name"": ""s2c_get_vip_res"", ""fields"": [ [""present""], [""uint"", 8, 1], [""uint"", 16, 0], [""absent"", 1] ] },
              { ""type"": 50062, ""name"": ""s2c_buy_item_res"", ""fields"": [ [""int"", 16, 1], [""present""], [""int"", 32, -300], [""absent"", 10], [""uint"", 10, 0] ] } ] },
            { ""type"": 10015, ""name"": ""c2s_cofirm_invite_join_team"", ""send"": [
              { ""type"": 50124, ""name"": ""s2c_leave_team"", ""fields"": [ [""uint"", 24, 20001], [""bool"", false] ] },
              { ""type"": 50133, ""name"": ""s2c_join_team_res"", ""fields"": [
                [""uint"", 24, 20003], [""uint"", 12, 7], [""uint"", 12, 0], [""uint"", 8, 1], [""bool"", false], [""bool"", false],
                [""uint"", 8, 1],
                  [""uint"", 24, 20003], [""uint"", 4, 1], [""uint"", 4, 0], [""uint"", 1, 0], [""uint"", 2, 1], [""uint"", 10, 40], [""uint"", 24, 5000], [""bool"", true], [""str"", ""隊長丙""],
                [""uint"", 8, 0] ] } ] },
            { ""type"": 10101, ""name"": ""c2s_create_clan"", ""send"": [
              { ""type"": 50210, ""name"": ""s2c_create_clan_res"", ""fields"": [
                [""uint"", 20, 301], [""uint"", 10, 1], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 24, 20001],
                [""uint"", 10, 1], [""uint"", 12, 0], [""uint"", 24, 0], [""str"", ""英雄""], [""str"", ""龍門""], [""str"", """"], [""str"", """"],
                [""uint"", 1, 0], [""absent"", 1] ] },
              { ""type"": 50212, ""name"": ""s2c_pl_join_clan"", ""fields"": [
                [""uint"", 24, 20002], [""uint"", 3, 0], [""uint"", 4, 2], [""uint"", 5, 0], [""uint"", 10, 28], [""uint"", 32, 0], [""absent"", 1], [""str"", ""路人甲""] ] } ] }
          ],
          ""on_connect"": [],
          ""push"": [
            { ""after"": 11.5, ""send"": [
              { ""type"": 50134, ""name"": ""s2c_player_join_team"", ""fields"": [
                [""uint"", 24, 20002], [""uint"", 4, 2], [""uint"", 4, 0], [""uint"", 1, 1], [""uint"", 2, 1], [""uint"", 10, 25], [""uint"", 24, 1000], [""str"", ""路人甲""] ] } ] },
            { ""after"": 14.5, ""send"": [
              { ""type"": 50124, ""name"": ""s2c_leave_team"", ""fields"": [ [""uint"", 24, 20002], [""bool"", false] ] } ] },
            { ""after"": 15, ""send"": [
              { ""type"": 50125, ""name"": ""s2c_invite_join_team"", ""fields"": [ [""uint"", 24, 20003], [""str"", ""隊長丙""] ] } ] }
          ]
        }";

        /// <summary>
        /// The server of the card/friend/rank run: the same login and map as RunScript, with a nobility rank (爵位 1) coming with
        /// the map change, and a chat line of 路人丁's; creating a team brings 路人甲 (hp 500/1000) and 路人丙 into it and 路人丁 and
        /// 隊長戊 (team 9), whose info is answered, and 路人甲 into sight; kicking answers 路人丙 leaving, promoting makes 路人甲 leader, adding a
        /// friend adds 路人甲, blacklisting 路人丁 adds him and pushes 路人丙 as an enemy; the friend list asked for holds 好友乙 (online)
        /// the first time, then 好友乙 and 路人甲 (offline), the enemy list and blacklist are empty; published teams: 隊長戊's
        /// team 9, whose join request he refuses, as 路人丁 refuses the invitation; rank type 1 answers three rows (me third, self_idx 3), type 2 two (me first);
        /// the first row's 甲 (30001) is answered with education 1 (境界) and 5 (隐身术, the cloak).
        /// </summary>
        static readonly string CardsScript = @"
        {
          ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
          ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
          ""security"": { ""type"": 1, ""key"": ""abc123"" },
          ""requests"": [" + LoginToMap100 + @"
              " + ScreensTests.Ply(("tp", 10), ("cid", 20001), ("noblv", 1)) + @",
              { ""type"": 50160, ""name"": ""s2c_chat_msg"", ""fields"": [ [""uint"", 4, 1], [""present""], [""uint"", 24, 20004], [""uint"", 4, 1], [""uint"", 2, 1],
                [""uint"", 2, 1], [""uint"", 4, 1], [""absent"", 5], [""str"", ""路人丁""], [""absent"", 4], [""str"", ""組隊嗎""] ] } ] },
            { ""type"": 10024, ""name"": ""c2s_get_buddy_ol"", ""send"": [
              { ""type"": 50174, ""name"": ""s2c_get_buddy_ol_res"", ""fields"": [ [""uint"", 4, 1], [""uint"", 8, 2],
                [""uint"", 24, 20009], [""bool"", true], [""uint"", 24, 20002], [""bool"", false] ] } ] },
            { ""type"": 10019, ""name"": ""c2s_create_team"", ""when"": [[""int"", 8, 1]], ""send"": [
              { ""type"": 50120, ""name"": ""s2c_create_team_res"", ""fields"": [ [""uint"", 4, 1], [""uint"", 12, 42] ] },
              { ""type"": 50134, ""name"": ""s2c_player_join_team"", ""fields"": [
                [""uint"", 24, 20002], [""uint"", 4, 2], [""uint"", 4, 0], [""uint"", 1, 1], [""uint"", 2, 1], [""uint"", 10, 25], [""uint"", 24, 1000], [""str"", ""路人甲""] ] },
              { ""type"": 50134, ""name"": ""s2c_player_join_team"", ""fields"": [
                [""uint"", 24, 20003], [""uint"", 4, 3], [""uint"", 4, 0], [""uint"", 1, 0], [""uint"", 2, 1], [""uint"", 10, 28], [""uint"", 24, 1200], [""str"", ""路人丙""] ] },
              { ""type"": 50138, ""name"": ""s2c_member_att_change"", ""fields"": [
                [""present""], [""uint"", 24, 20002], [""present""], [""uint"", 32, 500], [""absent"", 1], [""present""], [""uint"", 32, 1000], [""absent"", 1],
                [""present""], [""uint"", 10, 25], [""absent"", 1] ] },
              { ""type"": 50901, ""name"": ""s2c_player_enter_zone"", ""fields"": [ [""present""], [""uint"", 16, 3],
                [""uint"", 32, 9004], [""uint"", 32, 20004], [""str"", ""路人丁""], [""uint"", 16, 22], [""uint"", 4, 1], [""uint"", 2, 1], [""uint"", 4, 1],
                [""uint"", 8, 0], [""uint"", 32, 5100], [""uint"", 32, 4000], [""uint"", 16, 300], [""int"", 32, 800], [""int"", 32, 800],
                [""uint"", 32, 0], [""uint"", 8, 0], [""uint"", 8, 0], [""bool"", false], [""absent"", 2],
                [""uint"", 32, 9005], [""uint"", 32, 20005], [""str"", ""隊長戊""], [""uint"", 16, 35], [""uint"", 4, 1], [""uint"", 2, 1], [""uint"", 4, 1],
                [""uint"", 8, 0], [""uint"", 32, 5200], [""uint"", 32, 4000], [""uint"", 16, 300], [""int"", 32, 800], [""int"", 32, 800],
                [""uint"", 32, 9], [""uint"", 8, 0], [""uint"", 8, 0], [""bool"", false], [""absent"", 2],
                [""uint"", 32, 9002], [""uint"", 32, 20002], [""str"", ""路人甲""], [""uint"", 16, 25], [""uint"", 4, 2], [""uint"", 2, 1], [""uint"", 4, 1],
                [""uint"", 8, 0], [""uint"", 32, 5000], [""uint"", 32, 4100], [""uint"", 16, 300], [""int"", 32, 500], [""int"", 32, 1000],
                [""uint"", 32, 42], [""uint"", 8, 0], [""uint"", 8, 0], [""bool"", false], [""absent"", 2] ] } ] },
            { ""type"": 10036, ""name"": ""c2s_kick_team_member"", ""send"": [
              { ""type"": 50124, ""name"": ""s2c_leave_team"", ""fields"": [ [""uint"", 24, 20003], [""bool"", true] ] } ] },
            { ""type"": 10012, ""name"": ""c2s_change_team_leader"", ""send"": [
              { ""type"": 50130, ""name"": ""s2c_change_team_leader"", ""fields"": [ [""uint"", 24, 20002] ] } ] },
            { ""type"": 10003, ""name"": ""c2s_add_buddy"", ""when"": [[""uint"", 32, 20002]], ""send"": [
              { ""type"": 50170, ""name"": ""s2c_add_buddy_res"", ""fields"": [ [""int"", 16, 1], [""uint"", 4, 1], [""present""],
                [""uint"", 24, 20002], [""uint"", 10, 25], [""absent"", 1], [""uint"", 4, 2], [""uint"", 5, 0], [""uint"", 1, 1], [""str"", ""路人甲""],
                [""uint"", 2, 1], [""absent"", 2] ] } ] },
            { ""type"": 10003, ""name"": ""c2s_add_buddy"", ""when"": [[""uint"", 32, 20004], [""uint"", 4, 3]], ""send"": [
              { ""type"": 50170, ""name"": ""s2c_add_buddy_res"", ""fields"": [ [""int"", 16, 1], [""uint"", 4, 3], [""present""],
                [""uint"", 24, 20004], [""uint"", 10, 22], [""absent"", 1], [""uint"", 4, 1], [""uint"", 5, 0], [""uint"", 1, 1], [""str"", ""路人丁""], [""uint"", 2, 1], [""absent"", 2] ] },
              { ""type"": 50170, ""name"": ""s2c_add_buddy_res"", ""fields"": [ [""int"", 16, 1], [""uint"", 4, 2], [""present""],
                [""uint"", 24, 20003], [""uint"", 10, 28], [""absent"", 1], [""uint"", 4, 3], [""uint"", 5, 0], [""uint"", 1, 1], [""str"", ""路人丙""], [""uint"", 2, 1], [""absent"", 2] ] } ] },
            { ""type"": 10023, ""name"": ""c2s_get_buddy"", ""when"": [[""uint"", 4, 1]], ""send"": [
              { ""type"": 50172, ""name"": ""s2c_get_buddy_res"", ""fields"": [ [""uint"", 4, 1], [""uint"", 8, 1],
                [""uint"", 24, 20009], [""uint"", 10, 33], [""absent"", 2], [""uint"", 4, 2], [""uint"", 5, 1], [""uint"", 1, 1], [""str"", ""好友乙""], [""uint"", 2, 1], [""absent"", 1] ] } ],
              ""then"": [
              { ""type"": 50172, ""name"": ""s2c_get_buddy_res"", ""fields"": [ [""uint"", 4, 1], [""uint"", 8, 2],
                [""uint"", 24, 20009], [""uint"", 10, 33], [""absent"", 2], [""uint"", 4, 2], [""uint"", 5, 1], [""uint"", 1, 1], [""str"", ""好友乙""], [""uint"", 2, 1], [""absent"", 1],
                [""uint"", 24, 20002], [""uint"", 10, 25], [""absent"", 2], [""uint"", 4, 2], [""uint"", 5, 0], [""uint"", 1, 1], [""str"", ""路人甲""], [""uint"", 2, 1], [""absent"", 1] ] } ] },
            { ""type"": 10023, ""name"": ""c2s_get_buddy"", ""when"": [[""uint"", 4, 2]], ""send"": [
              { ""type"": 50172, ""name"": ""s2c_get_buddy_res"", ""fields"": [ [""uint"", 4, 2], [""uint"", 8, 0] ] } ] },
            { ""type"": 10023, ""name"": ""c2s_get_buddy"", ""when"": [[""uint"", 4, 3]], ""send"": [
              { ""type"": 50172, ""name"": ""s2c_get_buddy_res"", ""fields"": [ [""uint"", 4, 3], [""uint"", 8, 0] ] } ] },
            { ""type"": 10905, ""name"": ""c2s_query_ply_info"", ""when"": [[""uint"", 32, 20004]], ""send"": [
              { ""type"": 50072, ""name"": ""s2c_query_ply_info_res"", ""fields"": [ [""uint"", 32, 20004], [""str"", ""路人丁""], [""uint"", 16, 22], [""uint"", 4, 1],
                [""uint"", 4, 1], [""uint"", 8, 0], [""uint"", 2, 1], [""uint"", 32, 900], [""absent"", 4] ] } ] },
            { ""type"": 10905, ""name"": ""c2s_query_ply_info"", ""when"": [[""uint"", 32, 20005]], ""send"": [
              { ""type"": 50072, ""name"": ""s2c_query_ply_info_res"", ""fields"": [ [""uint"", 32, 20005], [""str"", ""隊長戊""], [""uint"", 16, 35], [""uint"", 4, 1],
                [""uint"", 4, 1], [""uint"", 8, 0], [""uint"", 2, 1], [""uint"", 32, 1500], [""absent"", 4] ] } ] },
            { ""type"": 10905, ""name"": ""c2s_query_ply_info"", ""when"": [[""uint"", 32, 30001]], ""send"": [
              { ""type"": 50072, ""name"": ""s2c_query_ply_info_res"", ""fields"": [ [""uint"", 32, 30001], [""str"", ""甲""], [""uint"", 16, 80], [""uint"", 4, 1],
                [""uint"", 4, 1], [""uint"", 8, 0], [""uint"", 2, 1], [""uint"", 32, 8000], [""absent"", 1], [""present""], [""uint"", 16, 2],
                [""present""], [""uint"", 32, 1], [""uint"", 32, 1], [""uint"", 32, 2], [""uint"", 32, 0],
                [""present""], [""uint"", 32, 5], [""uint"", 32, 1], [""uint"", 32, 7], [""uint"", 32, 0], [""absent"", 2] ] } ] },
            { ""type"": 10029, ""name"": ""c2s_get_pubed_team"", ""send"": [
              { ""type"": 50131, ""name"": ""s2c_get_pubed_team_res"", ""fields"": [ [""uint"", 8, 1], [""uint"", 8, 0], [""absent"", 1], [""uint"", 8, 1],
                [""uint"", 12, 9], [""uint"", 8, 2], [""uint"", 8, 5], [""uint"", 4, 1], [""uint"", 2, 1], [""uint"", 4, 0], [""uint"", 10, 1],
                [""uint"", 10, 35], [""uint"", 12, 0], [""uint"", 8, 1], [""str"", ""隊長戊""], [""str"", """"] ] } ] },
            { ""type"": 10035, ""name"": ""c2s_join_team_req"", ""send"": [
              { ""type"": 50123, ""name"": ""s2c_refuse_join_team_req"", ""fields"": [ [""uint"", 24, 20005], [""str"", ""隊長戊""] ] } ] },
            { ""type"": 10034, ""name"": ""c2s_invite_join_team"", ""send"": [
              { ""type"": 50127, ""name"": ""s2c_refuse_invite_join_team"", ""fields"": [ [""str"", ""路人丁""] ] } ] },
            { ""type"": 10031, ""name"": ""c2s_get_rank_info"", ""when"": [[""uint"", 8, 1]], ""send"": [
              { ""type"": 50073, ""name"": ""s2c_get_rank_info_res"", ""fields"": [ [""uint"", 8, 1], [""uint"", 8, 0], [""uint"", 16, 0], [""uint"", 16, 100],
                [""int"", 16, 3], [""uint"", 32, 0], [""uint"", 32, 0], [""present""], [""uint"", 16, 3],
                [""present""], [""int"", 32, 30001], [""str"", ""甲""], [""uint"", 32, 80], [""int"", 8, 1], [""int"", 8, 1], [""int"", 8, 0], [""bool"", false],
                [""present""], [""int"", 32, 30002], [""str"", ""乙""], [""uint"", 32, 70], [""int"", 8, 2], [""int"", 8, 2], [""int"", 8, 0], [""bool"", false],
                [""present""], [""int"", 32, 20001], [""str"", ""英雄""], [""uint"", 32, 30], [""int"", 8, 1], [""int"", 8, 1], [""int"", 8, 0], [""bool"", false] ] } ] },
            { ""type"": 10031, ""name"": ""c2s_get_rank_info"", ""when"": [[""uint"", 8, 2]], ""send"": [
              { ""type"": 50073, ""name"": ""s2c_get_rank_info_res"", ""fields"": [ [""uint"", 8, 2], [""uint"", 8, 0], [""uint"", 16, 0], [""uint"", 16, 100],
                [""int"", 16, 1], [""uint"", 32, 0], [""uint"", 32, 0], [""present""], [""uint"", 16, 2],
                [""present""], [""int"", 32, 20001], [""str"", ""英雄""], [""uint"", 32, 9000], [""int"", 8, 1], [""int"", 8, 1], [""int"", 8, 0], [""bool"", false],
                [""present""], [""int"", 32, 30002], [""str"", ""乙""], [""uint"", 32, 7000], [""int"", 8, 2], [""int"", 8, 2], [""int"", 8, 0], [""bool"", false] ] } ] }
          ],
          ""on_connect"": [],
          ""push"": []
        }";

        [Fact]
        public void Run_TeamCardsFriendsAndRankingThroughTheScreens()
        {
            // Tip plus a digit picks the check-info tip's buttons by index from 0: 1 is add
            // friend, 2 kick, 3 blacklist and 4 promote to leader. Ok confirms the dialog.
            const string L = "UI Root/Camera/LoginPanel", M = "UI Root/Camera/Pad_MainGUI", T = "UI Root/Camera/Pad_Team",
                Tip = "UIToolTipManager/UIToolCheckInfoTip/List/CheckInfoBtn(Clone)#", Ok = "click UIToolTipManager/UIToolDialogTip/queding",
                Inv = "UIToolTipManager/UIToolInvitePanel";
            // Each step is click, type, wait (seconds) or dump (prints the object tree under a
            // path). The login steps match the accounts and server in CardsScript.
            ClientRun run = ClientRun.Start(CardsScript,
                "wait 2", "click " + L + "/sdklogin/btn_start", "wait 1",
                "type " + L + "/login/username test", "type " + L + "/login/password 123", "click " + L + "/login/btn_login", "wait 2",
                "click " + L + "/agreement_confirm/agree", "click " + L + "/notice/btn_close", "wait 1",
                "click " + L + "/waitPanel/btn_quick", "wait 3", "click UI Root/Camera/CharacterBuilder/choose/btn_enter", "wait 5",
                "dump UI Root/Camera/Panel_HeadsDisplay", "click " + M + "/left/btn_team", "click " + M + "/left/team/noTeam/btn_create", "wait 1",
                "dump " + M + "/left/team/list", "dump " + T + "/myTeam/cards",
                "click " + T + "/myTeam/cards/card3/add", "wait 0.3", "dump " + Inv, "click " + Inv + "/scroll/list/template(Clone)/btn_invite",
                "wait 0.3", "dump UIToolTipManager/UIToolPopTip", "click " + Inv + "/tabs/toggleB", "click " + Inv + "/btn_close",
                "click " + T + "/myTeam/cards/card4/add", "wait 0.3", "dump " + Inv + "/scroll", "click " + Inv + "/btn_close",  // reopened
                "click " + T + "/myTeam/cards/card1", "dump UIToolTipManager/UIToolCheckInfoTip", "click " + Tip + "1", "wait 1",  // add 路人甲
                "click " + T + "/myTeam/cards/card2", "click " + Tip + "2", "dump UIToolTipManager/UIToolDialogTip", Ok, "wait 1",   // kick 路人丙
                "click " + T + "/myTeam/cards/card1", "click " + Tip + "4", Ok, "wait 1",                                              // 路人甲 leads
                "dump " + T + "/myTeam/cards", "dump " + M + "/left/team/list",
                "click " + T + "/tab_hall", "wait 1", "click " + T + "/hall/list/item0/join", "wait 1", "dump UIToolTipManager/UIToolPopTip",
                "click " + T + "/tab_near", "wait 1", "dump " + T + "/near", "click " + T + "/near/players/player0/btn_invite", "click " + T + "/near/teams/team0/btn_join", "wait 0.3",
                "dump UIToolTipManager/UIToolPopTip",
                "click " + M + "/top/btn_friend", "wait 1", "dump UI Root/Camera/Pad_Friend/scroll",
                "click " + M + "/top/btn_rank", "wait 1", "dump UI Root/Camera/Pad_Rank",
                "click UI Root/Camera/Pad_Rank/scroll/list/001/operate", "wait 0.3", "click " + Tip + "0", "wait 1", "dump UI Root/Camera/Pad_Rank/cloakInfo",  // 甲's 境界信息
                "click UI Root/Camera/Pad_Rank/tab_2", "wait 1", "dump UI Root/Camera/Pad_Rank",
                "click " + M + "/bottom/btn_chat", "click UI Root/Camera/Pad_ChatRoom/scroll/grid/line0/text", "wait 0.5",
                "dump UIToolTipManager/UIToolCheckInfoTip", "click " + Tip + "3", "wait 0.5");     // 路人丁's name link: blacklisted

            // Everything before the first dump of a list: the heads display dumped right after
            // entering the map.
            string heads = run.Out.Substring(0, run.Out.IndexOf("\nlist\n", StringComparison.Ordinal));
            // The brackets are escaped in the regex, and exactly one match means my name shows on
            // a single head.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(heads, "name  \\[UILabel \"英雄\"]"));   // one head, rank or not
            // Repeated parts such as item0 and card1 are matched again later because each search
            // starts after the previous match.
            InOrder(run.Out,
                "item0", "name  [UILabel \"英雄\"]", "leader  [UISprite sprite=队长]",            // the main screen: a row per member
                "item1", "name  [UILabel \"路人甲\"]", "level  [UILabel \"25级\"]", "item2", "name  [UILabel \"路人丙\"]",
                "card0", "name  [UILabel \"[00ff00]英雄[-]\"]", "captain  [UISprite sprite=队长]",   // the team screen: a card each
                "card1", "name  [UILabel \"路人甲\"]", "card2", "name  [UILabel \"路人丙\"]",
                "card3  [UISprite sprite=非选中人物底板]", "add  [UISprite sprite=加号]",
                "toggleA", "附近玩家", "toggleB", "好友", "name  [UILabel \"路人丁\"]", "邀請",            // a free place: the invite list,
                "路人丁拒絕了您的組隊邀請",                                                              // the player in sight invited
                "\nscroll\n  list\n    template(Clone)\n      name  [UILabel \"路人丁\"]", "邀請",          // reopened after the friend tab:
                "name  [UILabel \"隊長戊\"]", "已組隊",                                                   // the players in sight again
                "Name  [UILabel \"路人甲\"]", "查看信息", "加为好友", "踢出队伍", "私聊", "提升队长",         // his card's pop-up
                "labTitle  [UILabel \"确定要将 路人丙 踢出队伍吗？\"]",
                "card1", "name  [UILabel \"路人甲\"]", "captain  [UISprite sprite=队长]", "card2  [UISprite sprite=非选中人物底板]",
                "item1", "name  [UILabel \"路人甲\"]", "leader  [UISprite sprite=队长]",
                "隊長戊拒絕了您的入隊申請",                                                             // joined from the hall's row
                "team0", "name  [UILabel \"隊長戊\"]", "player0", "name  [UILabel \"路人丁\"]", "邀請",
                "路人丁拒絕了您的組隊邀請", "隊長戊拒絕了您的入隊申請",                                      // from the nearby rows
                "item0", "name  [UILabel \"好友乙\"]", "level  [UILabel \"Lv.33\"]", "state  [UILabel \"[00ff00]在線[-]\"]",
                "item1", "name  [UILabel \"路人甲\"]", "state  [UILabel \"[959595]離線[-]\"]",
                "001", "medal  [UISprite sprite=第一名]", "name  [UILabel \"甲\"]", "value  [UILabel \"80\"]", "時裝詳情",
                "003", "name  [UILabel \"英雄\"]", "myRank  [UILabel \"3\"]",
                "cloakInfo", "name  [UILabel \"甲\"]", "c0  [UILabel \" Lv.2\"]", "c4  [UILabel \" Lv.7\"]",     // 甲's 境界 and 隐身术
                "001", "name  [UILabel \"英雄\"]", "value  [UILabel \"9000\"]", "操作", "002", "name  [UILabel \"乙\"]",
                "myRank  [UILabel \"1\"]", "Name  [UILabel \"路人丁\"]", "加入黑名单");
            // Server log lines in arrival order. Ids are little-endian, so 20004 is 0x4E24,
            // written 24-4E-00-00, and 30001 is 0x7531, written 31-75-00-00. The final bytes are
            // 20004 followed by list type 3, matching the blacklist request's when condition.
            InOrder(run.Server, "<- 10023 [01]", "<- 10023 [02]", "<- 10023 [03]", "<- 10034 [", "<- 10905 [24-4E-00-00-00", "<- 10003 [",
                "<- 10036 [", "<- 10012 [", "<- 10029 [", "<- 10035 [",
                "<- 10034 [", "<- 10035 [", "<- 10023 [", "<- 10031 [", "<- 10905 [31-75-00-00", "<- 10031 [", "<- 10003 [24-4E-00-00-03]");  // the three lists on entering,
                                                   // invite, 路人丁 asked again, add friend, kick, leader, teams, join, invite, friends, ranks and 甲, blacklist
            Assert.DoesNotContain("error:", run.Out);
        }

        /// <summary>
        /// Each part must be found after the end of the previous match, so the parts must appear in
        /// the given order without overlapping; a failure prints the missing part and the whole
        /// text.
        /// </summary>
        static void InOrder(string text, params string[] parts)
        {
            int at = 0;
            foreach (string part in parts)
            {
                int i = text.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(i >= 0, "not found (in order): " + part + "\n" + text);
                // The search moves past the whole match, so two identical parts need two
                // occurrences.
                at = i + part.Length;
            }
        }

        [Fact]
        public void Run_TeamAndClanThroughTheScreens()
        {
            const string L = "UI Root/Camera/LoginPanel", M = "UI Root/Camera/Pad_MainGUI", Clan = "UI Root/Camera/Pad_Clan";
            // RunScript's pushes are timed from login, so the waits put the dumps at about 13 s,
            // after the join, and 16 s, after the leave and the invitation.
            var run = ClientRun.Start(RunScript,
                "wait 2", "click " + L + "/sdklogin/btn_start", "wait 1",
                "type " + L + "/login/username test", "type " + L + "/login/password 123", "click " + L + "/login/btn_login", "wait 2",
                "click " + L + "/agreement_confirm/agree", "click " + L + "/notice/btn_close", "wait 1",
                "click " + L + "/waitPanel/btn_quick", "wait 3",                      // logged in: the pushes count from here
                "click UI Root/Camera/CharacterBuilder/choose/btn_enter", "wait 5",
                "click " + M + "/left/btn_team", "click " + M + "/left/team/noTeam/btn_create", "wait 1",
                "dump " + M + "/left/team", "wait 4",                                 // ~13 s: 路人甲 has joined
                "dump " + M + "/left/team", "wait 3",                                 // ~16 s: he has left, the invitation is in
                "dump " + M + "/left/team", "click " + M + "/tips/invite",
                "dump UIToolTipManager/UIToolTeamTip/InvitePage", "click UIToolTipManager/UIToolTeamTip/InvitePage/btn_agree", "wait 1",
                "dump " + M + "/left/team",
                "click " + M + "/top/btn_clan", "click " + Clan + "/noClan/btn_create", "click " + Clan + "/creat/btn_ok",
                "dump UIToolTipManager/UIToolDialogTip", "click UIToolTipManager/UIToolDialogTip/queding", "dump " + Clan + "/creat",
                "click " + Clan + "/creat/btn_buyvip", "dump UIToolTipManager/UIToolTipShop", "click UIToolTipManager/UIToolTipShop/buy", "wait 1",
                "dump " + Clan + "/creat", "click " + Clan + "/creat/btn_ok",
                "dump UIToolTipManager/UIToolDialogTip", "click UIToolTipManager/UIToolDialogTip/queding",
                "type " + Clan + "/creat/name 龍門", "click " + Clan + "/creat/btn_ok",
                "dump UIToolTipManager/UIToolDialogTip", "click UIToolTipManager/UIToolDialogTip/queding", "wait 1",
                "dump " + Clan + "/members");
            // The clan steps run in this order: refused as no VIP, VIP bought, empty name refused,
            // named clan confirmed, then the members list with the joined player.
            InOrder(run.Out,
                "item0", "name  [UILabel \"英雄\"]", "leader  [UISprite sprite=队长]",     // the main screen's team rows
                "item0", "name  [UILabel \"英雄\"]", "item1", "name  [UILabel \"路人甲\"]", "level  [UILabel \"25级\"]",
                "item0", "name  [UILabel \"英雄\"]",
                "label  [UILabel \"[00ff00]隊長丙[-]邀請您加入隊伍\"]",
                "item0", "name  [UILabel \"隊長丙\"]", "leader  [UISprite sprite=队长]", "item1", "name  [UILabel \"英雄\"]",
                "labTitle  [UILabel \"VIP玩家才能創建軍團\"]", "vip  [UILabel \"[F90808]您是否VIP：否\"]", "btn_buyvip",   // not a VIP: refused
                "ItemName  [UILabel \"VIP卡\"]", "Price  [UILabel \"300\"]", "vip  [UILabel \"[5bff2f]您是否VIP：是\"]",   // 購買VIP: item 80 bought
                "labTitle  [UILabel \"軍團名稱不能為空，且不能超過16個字\"]",
                "labTitle  [UILabel \"您確認創建龍門軍團\"]",
                "clanName  [UILabel \"龍門\"]",
                "job  [UILabel \"[ffd700]團長[-]\"]", "name  [UILabel \"英雄\"]",
                "job  [UILabel \"成員\"]", "name  [UILabel \"路人甲\"]");
            // c2s_buy_item with npc 0 as 00-00-00-00 and item 80 as 50-00-00-00, then a count byte
            // of 01.
            Assert.Contains("<- 10906 [00-00-00-00-50-00-00-00-01", run.Server);   // c2s_buy_item: npc 0, item 80, one
            // The client prints error: for a failed step, so any such line fails the run.
            Assert.DoesNotContain("error:", run.Out);
        }
    }
}
