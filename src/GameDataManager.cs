/// <summary>
/// 游戏数据模块的持有者。各模块在首次用到 GameDataManager 时创建（进入游戏：SystemManager 处理
/// s2c_ret_map_change 进图时即用到它），模块在构造时向 MessageDispatch 注册自己的消息处理函数，
/// 所以此后服务器的消息都能到达。退出到登录/选角时 SystemManager 调 Dispos：丢掉旧模块里上一个角色的数据，
/// 换上新建的一套（新模块的注册接替旧模块的）。
/// </summary>
public static class GameDataManager
{
    //队伍、好友、军团、婚姻、排行
    public static TeamData teamData;
    public static TeamMsgHandler teamMsgHandler;
    public static BuddyData buddyData;
    public static BuddyMsgHandler buddyMsgHandler;
    public static ClanData clanData;
    public static MarryData marryData;
    public static RankData rankData;

    //任务、副本、活动、成长
    public static MissionData missionData;
    public static RMissionData rmissionData;
    public static DmissionData dmissionData;
    public static LevelData levelData;
    public static PlayerEnterData playerEnterData;
    public static PlayerFunData playerFunData;
    public static NewActivityData newActivityData;
    public static LGUINewKfActivityData lguiNewKfActivityData;
    public static ActivityData activityData;
    public static AwardData awardData;
    public static OlAwardData olAwardData;
    public static CardData cardData;
    public static WorldBossData worldboss;
    public static AchivesData achivesData;

    //物品、技能、护盾、系统设置、VIP、其它
    public static ItemData itemData;
    public static SkillData skillData;
    public static SheildData sheildData;
    public static SystemData systemData;
    public static VipInfoData vipInfoData;
    public static GeneralData generalData;
    public static EducationData educationData;

    /// <summary>
    /// Runs once, before the first read of any field here, so every module exists before other code
    /// touches it.
    /// </summary>
    static GameDataManager()
    {
        _create();
    }

    /// <summary>
    /// Fields are assigned one after another. A module constructor that reads a field here for a
    /// module later in this list sees null on the first run, or the previous instance after Dispos.
    /// </summary>
    private static void _create()
    {
        teamData = new TeamData();
        teamMsgHandler = new TeamMsgHandler();
        buddyData = new BuddyData();
        buddyMsgHandler = new BuddyMsgHandler();
        clanData = new ClanData();
        marryData = new MarryData();
        rankData = new RankData();

        missionData = new MissionData();
        rmissionData = new RMissionData();
        dmissionData = new DmissionData();
        levelData = new LevelData();
        playerEnterData = new PlayerEnterData();
        playerFunData = new PlayerFunData();
        newActivityData = new NewActivityData();
        lguiNewKfActivityData = new LGUINewKfActivityData();
        activityData = new ActivityData();
        awardData = new AwardData();
        olAwardData = new OlAwardData();
        cardData = new CardData();
        worldboss = new WorldBossData();
        achivesData = new AchivesData();

        itemData = new ItemData();
        skillData = new SkillData();
        sheildData = new SheildData();
        systemData = new SystemData();
        vipInfoData = new VipInfoData();
        generalData = new GeneralData();
        educationData = new EducationData();
        // The chat handler is a static ChatRoom method and is registered on every run of _create,
        // alongside the modules' own registrations.
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_chat_msg>(ChatRoom.OnChatMsg);
    }

    /// <summary>
    /// 退出当前角色时释放其数据：各模块换成新建的（空的）一套
    /// </summary>
    public static void Dispos()
    {
        // Only the static fields are replaced; code still holding a reference to an old module
        // keeps seeing that module's data.
        _create();
    }
}
