using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Linq;
using Ionic.Zlib;

#region 活动配置部分



/// <summary>
/// Row type for the activity icon table: ParserTextAsset fills ActiveIconDatas with these through
/// CsvImporter, and GetActiveIconByID finds a row by a linear scan on TaskID.
/// </summary>
public class ActiveIconData
{
    public int TaskID;
    public string ActiveName;
    public int SpriteName;
    public int taskCycle;
    public string JumpModeName;
    public string PageClassname;
    public int ItemMoney;
    public int needcost;
    public int maximum;
    public int dropMin;
    public int dropMax;
    public int joinmaxnum;
    public int totalsign;
    public int showSerDay;
    public int taskFreshType;
    public int ActiveIconType;
}

#endregion

#region 帮派经验部分


#endregion




/// <summary>
/// 加载模型和动画配置文件并保存成数组
/// </summary>
public class DataBase : MonoBehaviour
{

    /// <summary>
    /// When true, ParserTextAsset returns without touching any row array, so the builders in
    /// Initial index whatever the arrays already hold.
    /// </summary>
    public bool disableCsvImporter;

    public TextAsset NewServerActiveAsset;

    [HideInInspector]
    public NewServerActiveData[] NewServerActiveDatas;

    public TextAsset FestivalActiveAsset;

    [HideInInspector]
    public FestivalAcitveData[] FestivalActiveDatas;

    public TextAsset ActiveIconAsset;

    [HideInInspector]
    public ActiveIconData[] ActiveIconDatas;

    public TextAsset GuildAsset;

    [HideInInspector]
    public GuildData[] GuildDatas;

    public TextAsset ExpernenceGuildAsset;

    [HideInInspector]
    public GuildData[] ExpernenceGuildDatas;

    public TextAsset OpenSystemAsset;

    [HideInInspector]
    public OpenSystemData[] OpenSystemDatas;

    public TextAsset OpenSystemPageAsset;

    [HideInInspector]
    public OpenSystemPageData[] OpenSystemPageDatas;

    public TextAsset artResAsset;

    [HideInInspector]
    public ArtRes[] artResVector;

    /// <summary>
    /// 状态资源  动画id有对应
    /// </summary>
    public TextAsset StateAsset;

    /// <summary>
    /// 状态资源 动画id有对应
    /// </summary>
    [HideInInspector]
    public StateConfig[] stateConfigs;

    //技能资源配置
    public TextAsset PlayerSkillAsset;
    [HideInInspector]
    public SkillTemplate[] PlayerSkillConfigs;


    public TextAsset SkillDamangeShowAsset;
    /// <summary>
    /// 技能伤害飘字配置
    /// </summary>
    [HideInInspector]
    public SkillDamageShowConfig[] skilldamagershows;


    //跳跃动作配置
    public TextAsset JumpActionAsset;
    
    [HideInInspector]
    public JumpActionConfig[] JumpActions;
    

    //技能特效配置
    public SkillsData skilldata;

    //摄像机配置相关
    public CameraCurveData cameraCurveData;

    //NPC
    public TextAsset npcModelAsset;

    [HideInInspector]
    public NpcModel[] npcModels;
    //坐骑
    public TextAsset mountModelAsset;

    [HideInInspector]
    public MountModel[] mountModels;
    //怪物模型
    public TextAsset monsterModelAsset;

    [HideInInspector]
    public MonsterModel[] monsterModels;

    //角色模型、装备、翅膀
    public TextAsset playerAndEquipModelAsset;

    [HideInInspector]
    public PlayerAndEquipModel[] playerAndEquipModels;

    //系统提示错误
    public TextAsset SystemErrorCodeAsset;
    [HideInInspector]
    public SystemErrorCode[] SystemErrorCodes;

    //经验配置表
    public TextAsset LevelExperienceDataAsset;
    [HideInInspector]
    public LevelExperienceData[] LevelExperienceDatas;

    //npc数据配置
    public TextAsset npcAsset;

    [HideInInspector]
    public NpcData[] npcs;

    public TextAsset LanguagePackAsset;

    public TextAsset LanguagePackAsset1;

    public TextAsset LanguagePackAsset2;

    [HideInInspector]
    public LanguagePackConfig[] LanguagePacks;
    [HideInInspector]
    public LanguagePackConfig[] LanguagePacks1;
    [HideInInspector]
    public LanguagePackConfig[] LanguagePacks2;

    /// <summary>
    /// 屏蔽词配置文件
    /// </summary>
    public TextAsset ShieldStringAsset;

    [HideInInspector]
    public string[] ShieldStrings;

    /// <summary>
    /// 地图名配置
    /// </summary>
    public TextAsset MapNameAsset;

    [HideInInspector]
    public MapInfoConfig[] mapNames;

    /// <summary>
    /// 怪物配置
    /// </summary>
    public TextAsset monsterAsset;

    [HideInInspector]
    public Monster[] monsters;



    //充值模块配置
    public TextAsset RechargeAsset;
    [HideInInspector]
    public Rechargeinfo[] Recharges;

    //头顶名称字体的颜色
    public TextAsset NameColorAsset;
    [HideInInspector]
    public NameColor[] NameColors;

    // UI的Tiptip
    public TextAsset ItemTipConfigAsset;
    [HideInInspector]
    public ItemTipConfig[] ItemTipConfigs;

    public TextAsset generalConfigAsset;
    /// <summary>
    /// These four tables are kept as the raw bundle bytes, with no CsvImporter pass; a failed
    /// bundle load leaves the field null.
    /// </summary>
    [HideInInspector]
    public byte[] _generalConfigData;

    public TextAsset activityConfigAsset;
    [HideInInspector]
    public byte[] _activityConfigData;

    public TextAsset aiConfigAsset;
    [HideInInspector]
    public byte[] _aiConfigData;

    public TextAsset clientItemConfigAsset;
    [HideInInspector]
    public byte[] _clientItemConfigData;

    /// <summary>
    /// 震屏参数
    /// </summary>
    public TextAsset ShakeParamAsset;
    [HideInInspector]
    public ShakeParamConfig[] ShakeParamConfigs;

    //镜头参数
    public TextAsset CmViewParaAsset;

    [HideInInspector]
    public CameraViewParamConfig[] CmViewParamConfigs;

    public TextAsset AtlasCtrlConfigAsset;

    [HideInInspector]
    public AtlasCtrlConfig[] atlasCtrlConfigs;

    public TextAsset HeadColorAsset;

    [HideInInspector]
    public HeadColorConifg[] headColorConfigs;

    public TextAsset SystemSettingConfigAsset;

    [HideInInspector]
    public SystemSettingConfig[] SystemSettingConfigs;

    //角色名资源配置
    public TextAsset SurnameAsset;

    [HideInInspector]
    public SurnameLibrary[] SurnameInfor;


    //加载提示
    public TextAsset LoadingTipsAsset;

    [HideInInspector]
    public LoadingTips[] LoadingTips;

    //远程Boss锁定镜头配置表
    public TextAsset BossLockCameraAsset;
    [HideInInspector]
    public LockBossCameraConfig[] LockBossCameraConfigs;

    //预加载配置读取
    public TextAsset mapcacheAsset;

    [HideInInspector]
    public MapCacheConfig[] mapcacheArray;

    //安全区
    public TextAsset mapsafetyzoneasset;

    [HideInInspector]
    public MapSafetyZoneConfig[] mapsafetyzxones;

    //熊猫人提示
    public TextAsset ElfSpeakTipsAsset;

    [HideInInspector]
    public LoadingTips[] ElfSpeakTips;

    //题库
    public TextAsset questioinsA;
    public TextAsset questioinsB;

    [HideInInspector]
    public Questions[] questioinsAs;

    [HideInInspector]
    public Questions[] questioinsBs;

    //数值话
    public TextAsset talkwordsAsset;

    [HideInInspector]
    public TalkWordsConfig[] talkwords;



    //聊天框文字配色
    public TextAsset chatColorAsset;

    [HideInInspector]
    public chatColor[] chatColors;

    /// <summary>
    /// 调试模式下是否直接从StreameAssets下载Database文件
    /// </summary>
    public bool loadDataBaseFromStreamingAsset;

    /// <summary>
    /// Set by the first Initial; it makes later calls return early and, on a forced forTest call,
    /// triggers ClearDatabaseDict before the rebuild.
    /// </summary>
    private bool isInitialed;

    /// <summary>
    /// Keyed by ArtRes.matName; DoLoadArtRes lets a later row with the same name replace an earlier
    /// one.
    /// </summary>
    public readonly Dictionary<string, ArtRes> artResIndexs = new Dictionary<string, ArtRes>();

    public readonly Dictionary<int, SkillTemplate> skillInfoIndexs = new Dictionary<int, SkillTemplate>();

    /// <summary>
    /// Player and monster effects are kept apart; GetSkillEff checks the monster table first, while
    /// GetPlayerSkillEff reads only this one.
    /// </summary>
    public readonly Dictionary<int, Skill> skillEffIndexs = new Dictionary<int, Skill>();
    public readonly Dictionary<int, Skill> skillEffMonsterIndexs = new Dictionary<int, Skill>();

    public readonly Dictionary<int, CameraCurve> cameraCurvesDict = new Dictionary<int, CameraCurve>();

    /// <summary>
    /// One id space shared by monster, NPC, mount and player/equipment models; LoadModel writes
    /// them in that order, so on a shared id the later table's row is kept.
    /// </summary>
    public Dictionary<int, BaseModelTemplate> modelIndexs = new Dictionary<int, BaseModelTemplate>();
    public Dictionary<int, PlayerAndEquipModel> playermodelIndex = new Dictionary<int, PlayerAndEquipModel>();

    public readonly Dictionary<int, NpcData> npcIndexs = new Dictionary<int, NpcData>();

    public readonly Dictionary<int, SystemErrorCode> SystemErrorCodeIndexs = new Dictionary<int, SystemErrorCode>();

    public readonly Dictionary<int, LevelExperienceData> LevelExperienceDataIndexs = new Dictionary<int, LevelExperienceData>();

    /// <summary>
    /// 状态配置的索引字典
    /// </summary>
    public Dictionary<int, Dictionary<int, StateConfig>> StatesDic = new Dictionary<int, Dictionary<int, StateConfig>>();

    /// <summary>
    /// Group id to key to text, merged from three language tables, with the first table taking
    /// precedence on a repeated group and key.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> LanguagePackValList = new Dictionary<string, Dictionary<string, string>>();

    /// <summary>
    /// Lower-cased shield words with no repeats, rebuilt by DoShield and scanned in order by
    /// ShieldString.
    /// </summary>
    [HideInInspector]
    public List<string> listShieldWorlds = new List<string>();

    public Dictionary<int, MapInfoConfig> mapNameList = new Dictionary<int, MapInfoConfig>();
    public readonly Dictionary<int, Monster> monsterIndexs = new Dictionary<int, Monster>();

    /// <summary>
    ///震屏 经验字典
    /// </summary>
    public Dictionary<int, ShakeParamConfig> shakeParamConfigList = new Dictionary<int, ShakeParamConfig>();

    public Dictionary<int, CameraViewParamConfig> cmViewParamCongfiglist=new Dictionary<int, CameraViewParamConfig>();

    [HideInInspector]
    public List<string> Surname_surname_list = new List<string>();        // 姓

    [HideInInspector]
    public List<string> Surname_boyname_List = new List<string>();       // 男名

    [HideInInspector]
    public List<string> Surname_girlname_List = new List<string>();      // 女名

    /// <summary>
    /// Player skill templates by skillID with the last duplicate row kept; skillInfoIndexs holds
    /// the same rows but keeps the first duplicate.
    /// </summary>
    public Dictionary<int, SkillTemplate> playerFightSkill = new Dictionary<int, SkillTemplate>();
    //伤害飘字字典
    public Dictionary<int, SkillDamageShowConfig> skilldamageshowDict = new Dictionary<int, SkillDamageShowConfig>();

    /// <summary>
    /// Jump configs grouped by CarrType; GetJumpConfig filters one group's list per call.
    /// </summary>
    public Dictionary<int, List<JumpActionConfig>> JumpActionDic = new Dictionary<int, List<JumpActionConfig>>();

    public Dictionary<int, List<MapCacheConfig>> mapcacheDict = new Dictionary<int, List<MapCacheConfig>>();

    /// <summary>
    /// Every safety-zone position for a map, in row order; maps with no rows have no entry.
    /// </summary>
    public Dictionary<int, List<Vector2>> mapsafetyzoneDict = new Dictionary<int, List<Vector2>>();


    public Dictionary<int, Questions> questioinsAPack = new Dictionary<int, Questions>();

    public Dictionary<int, Questions> questioinsBPack = new Dictionary<int, Questions>();

    //数值化字体
    public Dictionary<string, TalkWordsConfig> talkwordsDict = new Dictionary<string, TalkWordsConfig>();

    //聊天框字体颜色
    public Dictionary<string, string> chatColorDict = new Dictionary<string, string>();

    /// <summary>
    /// On a miss this logs an error and returns null; GetNpcDataById does the same lookup without
    /// logging.
    /// </summary>
    public NpcData GetNpcDataByType(int type)
    {
        NpcData ret;
        if (!npcIndexs.TryGetValue(type, out ret))
        {
            UnityEngine.Debug.LogError("cannot find npcId config: " + type);
        }
        return ret;
    }

    /// <summary>
    /// Returns null for ids never indexed, including id 0, which LoadModel skips.
    /// </summary>
    [DoNotToLua]
    public BaseModelTemplate GetModle(int modelId)
    {
        if (!modelIndexs.ContainsKey(modelId))
        {
            return null;
        }
        return modelIndexs[modelId];
    }

    [DoNotToLua]
    public PlayerAndEquipModel GetPlayerModel(int modelId)
    {
        if (!playermodelIndex.ContainsKey(modelId))
        {
            return null;
        }
        return playermodelIndex[modelId];
    }

    /// <summary>
    /// Falls back to a fixed placeholder text instead of null when the code has no row, so callers
    /// can show the result directly.
    /// </summary>
    [DoNotToLua]
    public string GetSystemErrorMsg(int id)
    {
        if (!SystemErrorCodeIndexs.ContainsKey(id))
        {
            return "???????";
        }
        return SystemErrorCodeIndexs[id].val;
    }

    #region 解析加载XmlDataBase

    /// <summary>
    /// Only forwards to ParserTextAsset, so the row arrays are refilled but no dictionary is
    /// rebuilt; the Do* builders must run afterwards or lookups keep serving the old rows.
    /// </summary>
    public void ParserTextAssetHook()
    {
        ParserTextAsset();
    }

    public void ParserTextAsset() {
        // Every table below is loaded through GetDataBaseBytes, so a missing bundle passes null
        // into CsvImporter for that table.
        bool Desable = disableCsvImporter;
        if (!Desable)
        {
            Mogo.Util.LoggerHelper.Debug("ParserTextAsset ");

            NewServerActiveDatas = CsvImporter.Parser<NewServerActiveData>(GetDataBaseBytes(NewServerActiveAsset));
            FestivalActiveDatas = CsvImporter.Parser<FestivalAcitveData>(GetDataBaseBytes(FestivalActiveAsset));
            ActiveIconDatas = CsvImporter.Parser<ActiveIconData>(GetDataBaseBytes(ActiveIconAsset));

            GuildDatas = CsvImporter.Parser<GuildData>(GetDataBaseBytes(GuildAsset));
            ExpernenceGuildDatas = CsvImporter.Parser<GuildData>(GetDataBaseBytes(ExpernenceGuildAsset));
            OpenSystemDatas = CsvImporter.Parser<OpenSystemData>(GetDataBaseBytes(OpenSystemAsset));
            OpenSystemPageDatas = CsvImporter.Parser<OpenSystemPageData>(GetDataBaseBytes(OpenSystemPageAsset));

            artResVector = CsvImporter.Parser<ArtRes>(GetDataBaseBytes(artResAsset));

            stateConfigs = CsvImporter.Parser<StateConfig>(GetDataBaseBytes(StateAsset));
            npcModels = CsvImporter.Parser<NpcModel>(GetDataBaseBytes(npcModelAsset));

            mountModels = CsvImporter.Parser<MountModel>(GetDataBaseBytes(mountModelAsset));

            monsterModels = CsvImporter.Parser<MonsterModel>(GetDataBaseBytes(monsterModelAsset));

            monsters = CsvImporter.Parser<Monster>(GetDataBaseBytes(monsterAsset));

            Recharges = CsvImporter.Parser<Rechargeinfo>(GetDataBaseBytes(RechargeAsset));

            playerAndEquipModels = CsvImporter.Parser<PlayerAndEquipModel>(GetDataBaseBytes(playerAndEquipModelAsset));

            SystemErrorCodes = CsvImporter.Parser<SystemErrorCode>(GetDataBaseBytes(SystemErrorCodeAsset));
            LevelExperienceDatas = CsvImporter.Parser<LevelExperienceData>(GetDataBaseBytes(LevelExperienceDataAsset));

            PlayerSkillConfigs = CsvImporter.Parser<SkillTemplate>(GetDataBaseBytes(PlayerSkillAsset));

            skilldamagershows = CsvImporter.Parser<SkillDamageShowConfig>(GetDataBaseBytes(SkillDamangeShowAsset));

            JumpActions = CsvImporter.Parser<JumpActionConfig>(GetDataBaseBytes(JumpActionAsset));


            mapNames = CsvImporter.Parser<MapInfoConfig>(GetDataBaseBytes(MapNameAsset));

            NameColors = CsvImporter.Parser<NameColor>(GetDataBaseBytes(NameColorAsset));

            ItemTipConfigs = CsvImporter.Parser<ItemTipConfig>(GetDataBaseBytes(ItemTipConfigAsset));

            LanguagePacks = CsvImporter.Parser<LanguagePackConfig>(GetDataBaseBytes(LanguagePackAsset));
            LanguagePacks1 = CsvImporter.Parser<LanguagePackConfig>(GetDataBaseBytes(LanguagePackAsset1));
            LanguagePacks2 = CsvImporter.Parser<LanguagePackConfig>(GetDataBaseBytes(LanguagePackAsset2));
            npcs = CsvImporter.Parser<NpcData>(GetDataBaseBytes(npcAsset));

            ShakeParamConfigs = CsvImporter.Parser<ShakeParamConfig>(GetDataBaseBytes(ShakeParamAsset));

            CmViewParamConfigs = CsvImporter.Parser<CameraViewParamConfig>(GetDataBaseBytes(CmViewParaAsset));

            atlasCtrlConfigs = CsvImporter.Parser<AtlasCtrlConfig>(GetDataBaseBytes(AtlasCtrlConfigAsset));

            headColorConfigs = CsvImporter.Parser<HeadColorConifg>(GetDataBaseBytes(HeadColorAsset));

            SystemSettingConfigs = CsvImporter.Parser<SystemSettingConfig>(GetDataBaseBytes(SystemSettingConfigAsset));

            // The raw-byte tables are read in the same pass as the parsed ones, so all of them
            // reflect the same bundle set.
            _generalConfigData = GetDataBaseBytes(generalConfigAsset);

            _activityConfigData = GetDataBaseBytes(activityConfigAsset);

            _aiConfigData = GetDataBaseBytes(aiConfigAsset);

            _clientItemConfigData = GetDataBaseBytes(clientItemConfigAsset);

            // The shield table goes through a dedicated word-list parser rather than the row
            // parser; DoShield then normalises the result.
            ShieldStrings = CsvImporter.ParserShieldStrings(GetDataBaseBytes(ShieldStringAsset));
            SurnameInfor = CsvImporter.Parser<SurnameLibrary>(GetDataBaseBytes(SurnameAsset));

            LoadingTips = CsvImporter.Parser<LoadingTips>(GetDataBaseBytes(LoadingTipsAsset));
            LockBossCameraConfigs = CsvImporter.Parser<LockBossCameraConfig>(GetDataBaseBytes(BossLockCameraAsset));

            mapcacheArray = CsvImporter.Parser<MapCacheConfig>(GetDataBaseBytes(mapcacheAsset));

            mapsafetyzxones = CsvImporter.Parser<MapSafetyZoneConfig>(GetDataBaseBytes(mapsafetyzoneasset));

            ElfSpeakTips = CsvImporter.Parser<LoadingTips>(GetDataBaseBytes(ElfSpeakTipsAsset));

            questioinsAs = CsvImporter.Parser<Questions>(GetDataBaseBytes(questioinsA));
            questioinsBs = CsvImporter.Parser<Questions>(GetDataBaseBytes(questioinsB));

            talkwords = CsvImporter.Parser<TalkWordsConfig>(GetDataBaseBytes(talkwordsAsset));
            chatColors = CsvImporter.Parser<chatColor>(GetDataBaseBytes(chatColorAsset));
        }
    }

    /// <summary>
    /// Only textAsset.name is used: the content comes from a bundle of the same name under
    /// persistentDataPath, not from the referenced asset itself.
    /// </summary>
    byte[] GetDataBaseBytes(TextAsset textAsset)
    {
            AssetBundle ab = null;

            // For an asset named X the path is persistentDataPath +
            // "/assetbundles_android/DataBase/X.unity3d", and the asset inside the bundle must
            // also be named X.
            ab = AssetBundle.LoadFromFile(Application.persistentDataPath + "/assetbundles_android/DataBase/" + textAsset.name + ".unity3d");


            // A missing or unreadable bundle is logged with the asset name and yields null rather
            // than an exception.
            if (ab == null)
            {
                Debug.Log(textAsset.name + "=============================");
                return null;
            }

           // The loaded asset is instantiated as a copy before the bundle is unloaded, and its
           // bytes are read from that copy.
           TextAsset ta1 = (TextAsset)(Instantiate(ab.LoadAsset(textAsset.name)));

            // Unload(false) drops the bundle but not objects already loaded from it, so the
            // instantiated copy stays valid.
            ab.Unload(false);
            return ta1.bytes;
    }

    /// <summary>
    /// With loadDataBaseFromStreamingAsset set, the text is read from
    /// StreamingAssets/DataBase/&lt;name&gt;.txt; otherwise the embedded asset's text is used.
    /// </summary>
    string GetDataBaseText(TextAsset textAsset)
    {
        if (loadDataBaseFromStreamingAsset)
        {

            return File.ReadAllText(Application.streamingAssetsPath + "/DataBase/" + textAsset.name + ".txt");
        }

        return textAsset.text;
    }

    /// <summary>
    /// Same switch as GetDataBaseText, but it returns bytes from
    /// StreamingAssets/DataBase/&lt;name&gt;.xml.
    /// </summary>
    byte[] GetXmlDatas(TextAsset textAsset)
    {
        if (loadDataBaseFromStreamingAsset)
        {
            return File.ReadAllBytes(Application.streamingAssetsPath + "/DataBase/" + textAsset.name + ".xml");
        }
        return textAsset.bytes;
    }

    #endregion

    #region 资源配置部分

    /// <summary>
    /// 获取资源路径索引表配置项。该函数在通过路径获取资源时会被大量调用，请确保传入的name为资源路径（不需要写文件后缀），如"Effect/Skill/AT_BaoFengXue_0003"
    /// </summary>
    /// <param name="name">资源路径/name</param>
    /// <returns>返回artRes, 不存在 返回null</returns>
    [DoNotToLua]
    public ArtRes GetArtRes(string name)
    {
        ArtRes ret;

        // A plain dictionary hit on the exact key built from matName; the lookup is case-sensitive
        // and takes no file extension.
        if(!artResIndexs.TryGetValue(name,out ret))
        {
            return null;
        }
        
        return ret;
    }

    #endregion

    #region 技能配置部分

    /// <summary>
    /// 获取技能信息配置
    /// </summary>
    /// <param name="id">skill id</param>
    /// <returns>返回skill基础信息, 不存在 返回null</returns>
    [DoNotToLua]
    public SkillTemplate GetSkill(int id)
    {
        SkillTemplate skill;
        if (skillInfoIndexs.TryGetValue(id, out skill))
        {
            return skill;
        }

        return null;
    }

	/// <summary>
	/// 通过技能id 查找技能特效 
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	[DoNotToLua]
	public Skill GetPlayerRealSkillEffBySkillid(int id)
	{
		// Two-step lookup: the player template for skill id 1001 with resourceId 5001 returns the
		// effect stored under 5001, and only if that is absent is an effect stored under 1001
		// itself tried.
		SkillTemplate temp = GetPlayerSkill (id);
		if (temp == null) {
			return null;
		}
		Skill skill = GetPlayerSkillEff (temp.resourceId);
		if (skill != null) {
			return skill;
		}
		//通过特效id取
 		return GetPlayerSkillEff (id);
	}

    /// <summary>
    /// 获取玩家技能信息配置
    /// </summary>
    /// <param name="id">skill id</param>
    /// <returns>返回skill基础信息, 不存在 返回null</returns>
    [DoNotToLua]
    public SkillTemplate GetPlayerSkill(int id)
    {
        // A miss is logged, so a null result here has already been reported.
        SkillTemplate skill;
        if(playerFightSkill.TryGetValue(id,out skill))
        {
            return skill;
        }

        Debug.Log(id + "is not skillInfo exist");

        return null;
    }

    /// <summary>
    /// 获取技能特效资源信息， 怪物技能优先
    /// </summary>
    /// <param name="resourceId">skill id</param>
    /// <returns></returns>
    [DoNotToLua]
    public Skill GetSkillEff(int resourceId)
    {
        // Monster effects shadow player effects: when both tables hold the same id, the monster
        // one is returned.
        Skill skill;
        if(skillEffMonsterIndexs.TryGetValue(resourceId,out skill))
        {
            return skill;
        }
        else if(skillEffIndexs.TryGetValue(resourceId,out skill))
        {
            return skill;
        }
        else
        {
            return null;
        }
    }

	/// <summary>
	/// 获取怪物技能特效，不存在则获取玩家的
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	[DoNotToLua]
	public Skill GetMonsterSkillEff(int id)
	{
		// Id 0 is treated as no effect before either table is searched; otherwise the monster
		// table is tried, then GetPlayerSkillEff.
		if (id == 0) {
			return null;
		}
		Skill skill;
		if(skillEffMonsterIndexs.TryGetValue(id,out skill))
		{
			return skill;
		}
        else
        {
			return GetPlayerSkillEff(id);
		}
	}

	/// <summary>
	/// Reads only the player table, and id 0 returns null without a lookup.
	/// </summary>
	public Skill GetPlayerSkillEff(int id)
	{
		if (id == 0) {
			return null;
		}
		Skill skill;
		if(skillEffIndexs.TryGetValue(id,out skill))
		{
			return skill;
		}
		else
		{
			return null;
		}
	}

    /// <summary>
    /// 通过技能id获取伤害飘字配置
    /// </summary>
    /// <param name="skid">skill_id</param>
    /// <returns></returns>
    [DoNotToLua]
    public SkillDamageShowConfig GetSkillDamageShowConfig(int skid)
    {
		// Id 0 means no configured damage display and is rejected before the dictionary is read.
		if (skid == 0) {
			return null;		
		}
        if(skilldamageshowDict.ContainsKey(skid))
        {
            return skilldamageshowDict[skid];
        }
		return null;
    }


    public MapInfoConfig GetMapInfo(int id)
    {
        MapInfoConfig info;
        if (mapNameList.TryGetValue(id, out info))
        {
            return info;
        }
        else
        {
            return null;
        }
    }


    /// <summary>
    /// 通过等id获取震屏参数配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public ShakeParamConfig GetShakeParam(int id)
    {
        ShakeParamConfig config;
        if (shakeParamConfigList.TryGetValue(id, out config))
        {
            return config;
        }
        else
        {
            return null;
        }
    }


    /// <summary>
    /// 通过 id 获取充值信息配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [DoNotToLua]
    public Rechargeinfo GetRechargeIndex(int id)
    {
        // Linear scan of the row array returning the first row with this id, or null when none
        // matches.
        return Recharges.FirstOrDefault(obj => obj.id == id);
    }

    /// <summary>
    /// 通过 英文tag 获取充值信息配置
    /// </summary>
    /// <param name="tag"></param>
    /// <returns></returns>
    [DoNotToLua]
    public Rechargeinfo GetRechargeTag(string tag)
    {
        // Matches area exactly, case included; on duplicate areas the earliest row wins.
        return Recharges.FirstOrDefault(obj => obj.area == tag);
    }


    [DoNotToLua]
    public CameraViewParamConfig GetCameraViewParam(int id)
    {
        CameraViewParamConfig config;
        if (cmViewParamCongfiglist.TryGetValue(id, out config))
        {
            return config;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 通过UI图片名称获取其所在的图集信息配置
    /// </summary>
    /// <param name="atlasName"></param>
    /// <returns></returns>
    [DoNotToLua]
    public AtlasCtrlConfig GetAtlasConfig(string atlasName)
    {
        // First row whose atlasName equals the argument, or null; each call scans from the start.
        return atlasCtrlConfigs.FirstOrDefault(obj => obj.atlasName == atlasName);
    }



    /// <summary>
    /// 通过职业获取头发染色信息配置
    /// </summary>
    /// <param name="job"></param>
    /// <param name="colorid"></param>
    /// <returns></returns>
    [DoNotToLua]
    public HeadColorConifg GetHeadColor(int job, int colorid)
    {
        // Returns the last row in table order for this job whose ColorKindID does not exceed
        // colorid. Rows for job 1 with ColorKindID 0, 3 and 5 and colorid 4 match 0 and 3, so the
        // row with 3 is returned; with rows sorted ascending this is the highest kind not above
        // the request.
        return  headColorConfigs.LastOrDefault(obj => obj.JobId == job && obj.ColorKindID <= colorid);
    }


    /// <summary>
    /// 获取怪物信息
    /// </summary>
    /// <param name="id">monster_id</param>
    /// <returns></returns>
    [DoNotToLua]
    public Monster GetMonster(int id)
    {
        Monster monster;
        if (monsterIndexs.TryGetValue(id, out monster))
        {
            return monster;
        }
        else
        {
			return null;
        }
    }

    #endregion

    #region 屏蔽字部分
    /// <summary>
    /// 屏蔽字
    /// </summary>
    /// <param name="words"></param>
    /// <returns></returns>
    [DoNotToLua]
    public string ShieldString(string words)
    {
        // A null input is turned into an empty string so the replacements below always have a
        // string to work on.
        if (words == null)
        {
            words = string.Empty;
        }

        if (listShieldWorlds != null)
        {
            // Words are applied in list order, so an earlier replacement can remove text that a
            // later word would have matched.
            for (int i = 0; i < listShieldWorlds.Count; i++)
            {
                string resetp = listShieldWorlds[i];
                if (!resetp.IsNullOrEmpty())
                {
                    // Each match collapses to a single asterisk whatever its length, so "abcd"
                    // with the word "bc" becomes "a*d"; string.Replace is case-sensitive, so
                    // upper-case input does not match the lower-cased list.
                    words = words.Replace(resetp, "*");
                }
            }
        }
        return words;
    }
      /// <summary>
      /// 获取名称颜色配置
      /// </summary>
      /// <param name="index"></param>
      /// <returns></returns>
      [DoNotToLua]
      public string GetNameColor(int index)
      {
          // Out-of-range indexes, negative ones included, give an empty string rather than an
          // exception.
          if (index < 0 || index >= NameColors.Length) {
              return string.Empty;            
          }
  
          return NameColors[index].color;
      }
    #endregion

    #region 各种数据库的初始化
    /// <summary>
    /// Builds the model and error-code indexes from the parsed arrays; it must run after
    /// ParserTextAsset, and rows with a zero key are skipped throughout.
    /// </summary>
    void LoadModel()
    {
        modelIndexs.Clear();
        playermodelIndex.Clear();
        // On a shared id the later loop's row is kept: a model 100 in both the monster and NPC
        // tables ends up as the NPC row.
        for (int i = 0; i < monsterModels.Length; i++)
        {
            MonsterModel temp = monsterModels[i];

            if (temp.id == 0)
                continue;

            modelIndexs[temp.id] = temp;
        }

        for (int i = 0; i < npcModels.Length; i++)
        {
            NpcModel temp = npcModels[i];

            if (temp.id == 0)
                continue;

            modelIndexs[temp.id] = temp;
        }

        for (int i = 0; i < mountModels.Length; i++)
        {
            MountModel temp = mountModels[i];

            if (temp.id == 0)
                continue;

            modelIndexs[temp.id] = temp;
        }

        // Player/equipment models go into modelIndexs and again into playermodelIndex, so
        // GetPlayerModel can return the concrete type without a cast.
        for (int i = 0; i < playerAndEquipModels.Length; i++)
        {
            PlayerAndEquipModel temp = playerAndEquipModels[i];

            if (temp.id == 0)
                continue;

            modelIndexs[temp.id] = temp;
        }

        for (int i = 0; i < playerAndEquipModels.Length; i++)
        {
            PlayerAndEquipModel temp = playerAndEquipModels[i];

            if (temp.id == 0)
                continue;

            playermodelIndex[temp.id] = temp;
        }
        SystemErrorCodeIndexs.Clear();
        // A later row with the same key replaces an earlier one.
        for (int i = 0; i < SystemErrorCodes.Length; i++)
        {
            SystemErrorCode temp = SystemErrorCodes[i];

            if (temp.key == 0)
                continue;

            SystemErrorCodeIndexs[temp.key] = temp;
        }

        LevelExperienceDataIndexs.Clear();

        // Level 0 rows are skipped; a later row for the same level replaces the earlier one.
        for (int i = 0; i < LevelExperienceDatas.Length; i++)
        {
            LevelExperienceData temp = LevelExperienceDatas[i];
            if (temp.Level == 0)
                continue;

            LevelExperienceDataIndexs[temp.Level] = temp;
        }
    }


    /// <param name="forTest">
    /// 不受isinitialed 变量影响， 必须初始化
    /// </param>
    public void Initial(bool forTest = false)
    {
        // With forTest false and the database already built, nothing is reloaded; forTest forces
        // the full clear and rebuild below.
        if (!forTest && isInitialed)
            return;
        Mogo.Util.LoggerHelper.Warning("Database Initial");
        // The first run finds empty collections, so the wipe is only needed on a forced repeat.
        if (isInitialed)
        {
            ClearDatabaseDict();
        }
        isInitialed = true;
        #region new 
        // Parsing must come first because every builder below reads the arrays it fills.
        ParserTextAsset();
 
        // Several builders, including the skill, skill-effect and camera-curve ones, never clear
        // their own dictionary, so on a forced repeat they depend on ClearDatabaseDict having
        // emptied it.
        DoLoadArtRes();
        DoLoadStateConfig();
        LoadModel();


        DoLoadSkill();

        DoLoadDamageShowConfig();	
		LoadJumpConfig ();

        DoLoadSkillEffect();

        DoloadCAmeraCurveData();

        DoLoadMapInfo();

        DoLoadShakeParam();

        DoLoadCmViewParam();

        DoLanguagePack();

        DoLoadNpc();

        DoShield();
        DoLoadName();

        DoloadMapcache();

        DoLoadMapSafeTyZone();

        DoLoadQuestion();

        DoloadTalkWord();
        DoloadchatColor();

        // Runs after the raw-byte fields have been refreshed by ParserTextAsset.
        LoadConfigManager.LoadClientConfig();
        // Monster rows with id 0 or no name are ignored, and on a duplicate id the first row is
        // kept.
        for (int i = 0, iMax = monsters.Length; i < iMax; ++i)
        {
            Monster temp = monsters[i];
            if (temp.id == 0 || string.IsNullOrEmpty(temp.name))
                continue;
            if (monsterIndexs.ContainsKey(temp.id))
            {
                continue;
            }
            monsterIndexs.Add(temp.id, temp);
        }

        // Runs last, after the atlas table has been parsed.
        IniialAssetManagerNewAtlas();
        #endregion
    }

    /// <summary>
    /// 使用新图集必须 后续所有的GetPrefabAys方法必须
    /// </summary>
    void IniialAssetManagerNewAtlas()
    {
        // Collects the bundle names of every atlas whose Unload flag is false and passes them to
        // the asset bundle manager in one call.
        List<string> atlases = new List<string>();
        for (int i = 0; i < atlasCtrlConfigs.Length; i++)
        {
            if(!atlasCtrlConfigs[i].Unload)
            {
                const string ABName_prefix = "texture/";
                // An atlas named Common becomes "texture/Common.prefab.unity3d".
                string fileName = string.Format("{0}{1}{2}", ABName_prefix, atlasCtrlConfigs[i].atlasName, ".prefab.unity3d");
                atlases.Add(fileName);
            }
        }
        AssetBundles.AssetBundleManagerNew.SetUseInDyAndStcPanelAtlases(atlases);
    }
    /// <summary>
    /// Empties every index before a forced rebuild; listShieldWorlds and chatColorDict are not
    /// touched here because their builders clear them on each run.
    /// </summary>
    void ClearDatabaseDict()
    {
        artResIndexs.Clear();
        StatesDic.Clear();
        skillInfoIndexs.Clear();
        skilldamageshowDict.Clear();
        JumpActionDic.Clear();
        playerFightSkill.Clear();
        skillEffIndexs.Clear();
        skillEffMonsterIndexs.Clear();
        cameraCurvesDict.Clear();
        modelIndexs.Clear();
        playermodelIndex.Clear();
        npcIndexs.Clear();
        SystemErrorCodeIndexs.Clear();
        LevelExperienceDataIndexs.Clear();
        LanguagePackValList.Clear();
        mapNameList.Clear();
        monsterIndexs.Clear();
        shakeParamConfigList.Clear();
        cmViewParamCongfiglist.Clear();
        mapcacheDict.Clear();
        mapsafetyzoneDict.Clear();
        questioinsAPack.Clear();
        questioinsBPack.Clear();
        talkwordsDict.Clear();
        Surname_surname_list.Clear();
        Surname_boyname_List.Clear();
        Surname_girlname_List.Clear();
        // Releases the client config before the collection so its memory can be reclaimed by the
        // GC.Collect that follows.
        LoadConfigManager.DisPoseClientConfig();
        GC.Collect();
    }

    /// <summary>
    /// Words are lower-cased before storing. Remove-then-Add keeps one copy of each word and moves
    /// a repeated word to the end of the list.
    /// </summary>
    public void DoShield()
    {
        listShieldWorlds.Clear();
        for (int i = 0; i < ShieldStrings.Length; i++)
        {
            string resetp = ShieldStrings[i];
            resetp = resetp.ToLower();
            if (!string.IsNullOrEmpty(resetp))
            {
                listShieldWorlds.Remove(resetp);
                listShieldWorlds.Add(resetp);
            }
        }
    }

    [DoNotToLua]
    public void DoloadMapcache()
    {
        // Groups preload rows by map id in table order, creating each list on the map's first row.
        mapcacheDict.Clear();
        for (int i = 0; i < mapcacheArray.Length; i++)
        {
            if (!mapcacheDict.ContainsKey(mapcacheArray[i].mapid))
            {
                mapcacheDict[mapcacheArray[i].mapid] = new List<MapCacheConfig>();
            }
            mapcacheDict[mapcacheArray[i].mapid].Add(mapcacheArray[i]);
        }
    }


    /// <summary>
    /// Returns the shared list, not a copy, and null for maps with no preload rows.
    /// </summary>
    public List<MapCacheConfig> GetMapCacheConfig(int mapid)
    {
        if (mapcacheDict.ContainsKey(mapid))
            return mapcacheDict[mapid];
        return null;
    }

    [DoNotToLua]
    public void LoadJumpConfig()
    {
        // Groups jump rows by CarrType; the Contains check drops a row that is already present in
        // its group's list.
        JumpActionDic.Clear();
        for (int i = 0; i < JumpActions.Length; i++)
        {
            JumpActionConfig temp = JumpActions[i];
            if (JumpActionDic.ContainsKey(temp.CarrType))
            {
                if (!JumpActionDic[temp.CarrType].Contains(temp))
                {
                    JumpActionDic[temp.CarrType].Add(temp);
                }
            }
            else
            {
                JumpActionDic[temp.CarrType] = new List<JumpActionConfig>() { temp};               
            }
        }
    }

    /// <summary>
    /// A scratch list reused by GetJumpConfig; it is cleared at the start of each call, so its
    /// contents only hold during one call.
    /// </summary>
    List<JumpActionConfig> tempjumps = new List<JumpActionConfig>();

    /// <summary>
    /// 参数类型请参考JumpActionConfig类里
    /// </summary>
    /// <param name="carr"></param>
    /// <param name="type"></param>
    /// <param name="specType"></param>
    /// <param name="id"></param>
    /// <param name="randomIds"></param>
    /// <returns></returns>
    public JumpActionConfig GetJumpConfig(int carr,int type,int specType=0,int id=0,List<int>randomIds=null)
    {
		// Returns null and logs an error when the carrier has no group or nothing in it matches
		// the filters.
		tempjumps.Clear ();
		if(JumpActionDic.ContainsKey(carr)&&JumpActionDic[carr].Count>0)
		{
            for (int i = 0; i < JumpActionDic[carr].Count; i++)
            {
                // With id 0 the call gathers candidates with FlyActionType equal to type, and also
                // SpecialType equal to specType unless specType is 0. When randomIds is given,
                // JumpId must be in it too.
                if (id == 0)
                {
                    if (randomIds != null)
                    {
                        if (JumpActionDic[carr][i].FlyActionType == type)
                        {
                            if (specType == 0)
                            {
                                if (randomIds.Contains(JumpActionDic[carr][i].JumpId))
                                {
                                    tempjumps.Add(JumpActionDic[carr][i]);
                                }
                            }
                            else if (JumpActionDic[carr][i].SpecialType == specType)
                            {
                                if (randomIds.Contains(JumpActionDic[carr][i].JumpId))
                                {
                                    tempjumps.Add(JumpActionDic[carr][i]);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (JumpActionDic[carr][i].FlyActionType == type)
                        {
                            if (specType == 0)
                            {
                                tempjumps.Add(JumpActionDic[carr][i]);
                            }
                            else if (JumpActionDic[carr][i].SpecialType == specType)
                            {
                                tempjumps.Add(JumpActionDic[carr][i]);
                            }
                        }
                    }
                }
            else
            {
                // With a nonzero id, type, specType and randomIds are ignored and the first row in
                // the group with that JumpId is returned.
                if(JumpActionDic[carr][i].JumpId==id)
                {
                    return JumpActionDic[carr][i];
                }
            }
		   
			}
            if(tempjumps.Count>0)
            {
              // Random.Range with int bounds excludes the upper bound, so with 3 candidates the
              // index is 0, 1 or 2, each equally likely.
              int index= UnityEngine.Random.Range(0,tempjumps.Count);
              return tempjumps[index];
            }            
		}
        // Also reached when a nonzero id finds no row in an existing group.
        Debug.LogError(carr + "null GetJumpConfig" + type+"  "+id);
		return null;
    }

    public void DoLoadArtRes()
    {
        // Indexes art resources by matName, with later rows replacing earlier ones.
        artResIndexs.Clear();
        for (int i = 0; i < artResVector.Length; i++)
        {
            ArtRes temp = artResVector[i];
            artResIndexs[temp.matName] = temp;
        }
    }

    public void DoLoadStateConfig()
    {
        // Builds a two-level index, state class then state id; a repeated pair keeps the later
        // row.
        StatesDic.Clear();

        for (int i = 0; i < stateConfigs.Length; i++)
        {
            StateConfig temp = stateConfigs[i];if (StatesDic.ContainsKey(temp.StateClassId))
            {
                if (StatesDic[temp.StateClassId].ContainsKey(temp.State_id))
                {
                    StatesDic[temp.StateClassId][temp.State_id] = temp;
                }
                else
                {
                    StatesDic[temp.StateClassId].Add(temp.State_id, temp);
                }
            }
            else
            {
                StatesDic.Add(temp.StateClassId, new Dictionary<int, StateConfig>());
                StatesDic[temp.StateClassId][temp.State_id] = temp;
            }
        }
    }

    public void DoloadCAmeraCurveData()
    {
        // Reads the serialized curve asset directly rather than a parsed table; a repeated curveID
        // keeps the later curve.
        for (int i = 0; i < cameraCurveData.cameraCurves.Length; i++)
        {
            cameraCurvesDict[cameraCurveData.cameraCurves[i].curveID] = cameraCurveData.cameraCurves[i];
        }
    }

    public CameraCurve GetCameraCurve(int id)
    {
        // Null when no curve with that id was loaded.
        if (cameraCurvesDict.ContainsKey(id))
        {
            return cameraCurvesDict[id];
        }
        return null;
    }

    public void DoLoadSkillEffect()
    {
        // Effect id 0 rows are skipped, and a repeated id keeps the first row in each of the two
        // tables.
        for (int i = 0; i < skilldata.skills.Length; i++)
        {
            Skill temp = skilldata.skills[i];

            if (temp.id == 0)
                continue;
            if (skillEffIndexs.ContainsKey(temp.id))
            { continue;}
            skillEffIndexs.Add(temp.id,temp);
        }

        for (int i = 0; i < skilldata.MonsterSkills.Length; i++)
        {
            Skill temp = skilldata.MonsterSkills[i];

            if (temp.id == 0)
                continue;
            if (skillEffMonsterIndexs.ContainsKey(temp.id))
            { continue; }


            skillEffMonsterIndexs.Add(temp.id, temp);
        }
    }

    public void DoLoadSkill()
    {
        // Only positive skill ids are indexed; zero and negative ids are dropped.
        for (int i = 0, iMax = PlayerSkillConfigs.Length; i < iMax; ++i)
        {
            SkillTemplate temp = PlayerSkillConfigs[i];
            if (temp.skillID > 0)
            {
                // For a repeated skillID, A then B, playerFightSkill ends with B while
                // skillInfoIndexs below keeps A.
                if (playerFightSkill.ContainsKey(temp.skillID))
                {
                    playerFightSkill.Remove(temp.skillID);
                    playerFightSkill.Add(temp.skillID, temp);
                }
                else
                {
                    playerFightSkill.Add(temp.skillID, temp);
                }
              
                if (!skillInfoIndexs.ContainsKey(temp.skillID))
                {
                    skillInfoIndexs.Add(temp.skillID, temp);
                }
            }
        }
    }

    [DoNotToLua]
    public void DoLoadDamageShowConfig()
    {
        // Keyed by skillId with later rows replacing earlier ones; id 0 rows are stored but
        // GetSkillDamageShowConfig never returns them.
        skilldamageshowDict.Clear();
        for(int i=0;i< skilldamagershows.Length;i++)
        {
            SkillDamageShowConfig temp = skilldamagershows[i];
            skilldamageshowDict[temp.skillId] = temp;
        }
    }

    public void DoLoadMapInfo()
    {
        // Map rows keyed by id; a later row replaces an earlier one.
        mapNameList.Clear();
        for (int i = 0; i < mapNames.Length; i++)
        {
            MapInfoConfig temp = mapNames[i];
            mapNameList[temp.id] = temp;
        }
    }

    public void DoLoadShakeParam()
    {
        shakeParamConfigList.Clear();
        for (int i = 0; i < ShakeParamConfigs.Length; i++)
        {
            ShakeParamConfig config = ShakeParamConfigs[i];
            // Dictionary.Add throws on a repeated ShakeLevel, which stops Initial before the later
            // builders run.
            shakeParamConfigList.Add(config.ShakeLevel, config);
        }
    }


    public void DoLoadCmViewParam()
    {
        cmViewParamCongfiglist.Clear();
        for (int i = 0; i < CmViewParamConfigs.Length; i++)
        {
            CameraViewParamConfig param = CmViewParamConfigs[i];
            // As with shake params, a repeated CameraMoveID makes Add throw and ends Initial at
            // this step.
            cmViewParamCongfiglist.Add(param.CameraMoveID, param);
        }
    }

    public void DoLanguagePack()
    {
        // Merges the three packs in order. Rows with an empty key are skipped, and a group/key
        // already present is never overwritten, so the first pack wins over the second and third.
        LanguagePackValList.Clear();
        for (int i = 0; i < LanguagePacks.Length; i++)
        {
            LanguagePackConfig config = LanguagePacks[i];
            if (!config.key.IsNullOrEmpty())
            {
                if (!LanguagePackValList.ContainsKey(config.id))
                {
                    Dictionary<string, string> valDict = new Dictionary<string, string>();
                    // The two-character sequence backslash-n in the table text becomes a real line
                    // break, so "A\nB" as stored displays on two lines.
                    valDict.Add(config.key, config.val.Replace("\\n", Environment.NewLine));
                    LanguagePackValList.Add(config.id, valDict);
                }
                else
                {
                    Dictionary<string, string> valDict = LanguagePackValList[config.id];
                    if (!valDict.ContainsKey(config.key))
                    {
                        valDict.Add(config.key, config.val.Replace("\\n", Environment.NewLine));
                    }
                }
            }
        }
        // The second pack only adds groups and keys missing from the first.
        for (int i = 0; i < LanguagePacks1.Length; i++)
        {
            LanguagePackConfig config = LanguagePacks1[i];
            if (!config.key.IsNullOrEmpty())
            {
                if (!LanguagePackValList.ContainsKey(config.id))
                {
                    Dictionary<string, string> valDict = new Dictionary<string, string>();
                    valDict.Add(config.key, config.val.Replace("\\n", Environment.NewLine));
                    LanguagePackValList.Add(config.id, valDict);
                }
                else
                {
                    Dictionary<string, string> valDict = LanguagePackValList[config.id];
                    if (!valDict.ContainsKey(config.key))
                    {
                        valDict.Add(config.key, config.val.Replace("\\n", Environment.NewLine));
                    }
                }
            }
        }
        // The third pack fills remaining gaps; unlike the first two, an empty value in an existing
        // group is stored as an empty string.
        for (int i = 0; i < LanguagePacks2.Length; i++)
        {
            LanguagePackConfig config = LanguagePacks2[i];
            if (!config.key.IsNullOrEmpty())
            {
                if (!LanguagePackValList.ContainsKey(config.id))
                {
                    Dictionary<string, string> valDict = new Dictionary<string, string>();
                    valDict.Add(config.key, config.val.Replace("\\n", Environment.NewLine));
                    LanguagePackValList.Add(config.id, valDict);
                }
                else
                {
                    Dictionary<string, string> valDict = LanguagePackValList[config.id];
                    if (!valDict.ContainsKey(config.key))
                    {
                        if (config.val.IsNullOrEmpty())
                        {
                            valDict.Add(config.key, string.Empty);
                        }
                        else
                        {
                            valDict.Add(config.key, config.val.Replace("\\n", Environment.NewLine));
                        }
                    }
                }
            }
        }
    }

    public void DoLoadName()
    {
        // Fills three independent name lists from the same rows; empty cells are skipped, so the
        // lists can differ in length and their indexes do not line up by row.
        Surname_surname_list.Clear();
        Surname_boyname_List.Clear();
        Surname_girlname_List.Clear();

        for (int i = 0; i < SurnameInfor.Length; i++)
        {
            SurnameLibrary info = SurnameInfor[i];
            if (!(string.IsNullOrEmpty(info.Surname)))
            {
                Surname_surname_list.Add(info.Surname);
            }
            if (!(string.IsNullOrEmpty(info.boy_name)))
            {
                Surname_boyname_List.Add(info.boy_name);
            }
            if (!(string.IsNullOrEmpty(info.girl_name)))
            {
                Surname_girlname_List.Add(info.girl_name);
            }
        }
    }

	public void DoLoadNpc()
	{
		// A repeated NPC id keeps the first row.
		npcIndexs.Clear ();
		for (int i = 0, maxLength = npcs.Length; i < maxLength; i++) {
            if (!npcIndexs.ContainsKey(npcs[i].id))
            {
				npcIndexs.Add(npcs[i].id, npcs[i]);
			}
		}
	}

	public NpcData GetNpcDataById(int npcId)
	{
		// Silent miss: returns null without logging.
		if (npcIndexs.ContainsKey (npcId)) {
			return npcIndexs [npcId];
		}

		return null;
	}

    [DoNotToLua]
    public void DoLoadMapSafeTyZone()
    {
        // Collects every safety-zone point per map in row order; GetMapSafetyZoneConfig returns
        // the live list.
        mapsafetyzoneDict.Clear();

        for (int i = 0; i < mapsafetyzxones.Length; i++)
        {
            MapSafetyZoneConfig zoneconfig = mapsafetyzxones[i];
            if (!mapsafetyzoneDict.ContainsKey(zoneconfig.mapid))
            {
                mapsafetyzoneDict.Add(zoneconfig.mapid, new List<Vector2>());
            }
            mapsafetyzoneDict[zoneconfig.mapid].Add(zoneconfig.pos);
        }
    }

    /// <summary>
    /// 数据库题库加载
    /// </summary>
    [DoNotToLua]
    public void DoLoadQuestion()
    {
        // Two separate question banks keyed by id, each keeping the first row for a repeated id.
        questioinsAPack.Clear();
        questioinsBPack.Clear();
        for (int i = 0; i < questioinsAs.Length; i++)
        {
            if (!questioinsAPack.ContainsKey(questioinsAs[i].id))
            {
                questioinsAPack.Add(questioinsAs[i].id, questioinsAs[i]);
            }
        }
        for (int i = 0; i < questioinsBs.Length; i++)
        {
            if (!questioinsBPack.ContainsKey(questioinsBs[i].id))
            {
                questioinsBPack.Add(questioinsBs[i].id, questioinsBs[i]);
            }
        }
    }

    [DoNotToLua]
    public List<Vector2> GetMapSafetyZoneConfig(int mapid)
    {
        // Null for maps with no safety-zone rows.
        if (mapsafetyzoneDict.ContainsKey(mapid))
            return mapsafetyzoneDict[mapid];
        return null;
    }

    /// <summary>
    /// 传入状态类型与状态id
    /// </summary>
    /// <param name="type"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    [DoNotToLua]
    public StateConfig GetStateConfig(int type, int id)
    {
        // Null when either the state class or the state id within it is unknown.
        if (StatesDic.ContainsKey(type))
        {
            StateConfig config;
            if (!(StatesDic[type].TryGetValue(id, out config)))
            {
                return null;
            }
            else
            {
                return config;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// AI类型与锁定配置类型一一对应
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    [DoNotToLua]
    public LockBossCameraConfig GetLockBossCameraConfig(int type)
    {
        // The type is used as a zero-based row index; values at or beyond the row count give null.
        if (LockBossCameraConfigs.Length <= type) return null;
        return LockBossCameraConfigs[type];
    }
    /// <summary>
    /// 获取多语言化相应配置的字符
    /// </summary>
    /// <param name="group"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    [DoNotToLua]
    public string GetLanguagePark(string group, string key)
    {

        // Missing groups or keys give an empty string, never null.
        string str = string.Empty;
        if (LanguagePackValList.ContainsKey(group))
        {
            if (LanguagePackValList[group].ContainsKey(key))
            {
                return LanguagePackValList[group][key];
            }
        }
        return str;
    }

    [DoNotToLua]
    public GuildData GetGuildDataByID(int ID,int Index)
    {
        // First row matching both GuildID and GuildIndex, or null.
        return GuildDatas.FirstOrDefault(obj => obj.GuildID == ID && obj.GuildIndex == Index);
    }

    [DoNotToLua]
    public GuildData GetEXGuildDataByID(int lvl, int ID)
    {
        // Returns the first row in table order with OpenLevel at or below lvl and the given task
        // id, which is not necessarily the row with the highest qualifying level.
        return ExpernenceGuildDatas.FirstOrDefault(obj => obj.OpenLevel <= lvl && obj.OpenTaskID == ID);
    }

    [DoNotToLua]
    public ActiveIconData GetActiveIconByID(int Id)
    {
		// Linear scan; the first row with this TaskID wins.
		return ActiveIconDatas.FirstOrDefault (obj => obj.TaskID == Id);
    }

    [DoNotToLua]
    public SystemSettingConfig GetSystemSettingCfg(int level)
    {
        // Accepts 0 through 4, and the level must also be below the row count; both failures log
        // and return null.
        if (level < 0 || level > 4)
        {
            Debug.LogError("SystemSetting Level must be 1~4");
            return null;
        }
        if (level >= SystemSettingConfigs.Length)
        {
            Debug.LogError("error Setting Level " + level);
            return null;
        }
        return SystemSettingConfigs[level];
    }
    [DoNotToLua]
    public List<LoadingTips> PandaTalkTips(int level)
    {
        // Tips whose level band contains the level, with the lower bound exclusive: a tip with
        // minlevel 10 and maxlevel 20 applies to levels 11 through 20.
        List<LoadingTips> talks = new List<LoadingTips>();
        for (int i = 0; i < ElfSpeakTips.Length; i++)
        {
            if(ElfSpeakTips[i].maxlevel>=level&&ElfSpeakTips[i].minlevel<level)
            {
                talks.Add(ElfSpeakTips[i]);
            }
        }
        // An empty result is returned as null, so callers test for null rather than for Count.
        if(talks!=null&&talks.Count>0)
        {
            return talks;
        }
        return null;
    }

    [DoNotToLua]
    public void DoloadTalkWord()
    {
        // Talk words are keyed by audioName, with later rows replacing earlier ones.
        talkwordsDict.Clear();
        for (int i = 0; i < talkwords.Length;i++)
        {
            talkwordsDict[talkwords[i].audioName] = talkwords[i];
        }
    }

    [DoNotToLua]
    public void DoloadchatColor()
    {
        // Maps each chat color value to its replacement, with later rows replacing earlier ones.
        chatColorDict.Clear();
        for (int i = 0; i < chatColors.Length; i++)
        {
            chatColorDict[chatColors[i].color] = chatColors[i].targetColor;
        }
    }

    public TalkWordsConfig GetTalkWords(string speakAudio)
    {
        // Null when no config exists for that audio name.
        if (talkwordsDict.ContainsKey(speakAudio))
        {
            return talkwordsDict[speakAudio];
        }
        return null;
    }

    public int GetServerDays()
    {
        // Difference between the current server time, divided by 1000, and the activity's first
        // time value.
        long servertime = (long)((NetSocket.Connection.cur_server_tm / 1000) - GameDataManager.activityData.firstracttmt);

       // Any part of a day counts as a whole day: a difference of 90000 gives 90000 / 86400 ≈
       // 1.04, rounded up to 2, while 0 gives 0.
       return (int)(Mathf.CeilToInt(servertime / 86400.0f));
    }
    public OpenSystemPageData getOpenSystemPageDataById(int id,int index)
    {
        // First page row matching both system type and page index, or null.
        return OpenSystemPageDatas.FirstOrDefault(obj => obj.SystemType == id && obj.SystemPage == index);
    }

    public NewServerActiveData[] getNewServerActiveDatasbyType(int type)
    {
        // Builds a new array on each call, empty when no row has this type.
        return NewServerActiveDatas.Where(obj => obj.dataType == type).ToArray();
    }

    public FestivalAcitveData[] getFestivalActiveDatasbyType(int activeType)
    {
        // Same filter as the new-server lookup, keyed by activeType, returning a new array each
        // time.
        return FestivalActiveDatas.Where(obj => obj.activeType == activeType).ToArray();
    }
    #endregion
}
