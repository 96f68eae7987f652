/// <summary>
/// Holds game-wide values in one static class: rich-text fragments, debug switches, animator
/// hashes, numeric codes for messages, shops, UI and results, bit flags, and two methods that map
/// between state ids 1 to 8 and their lowercase names. No instance state is kept. Most fields are
/// static readonly and set once when the class is first initialized. The debug and timing fields
/// are plain statics that any code can reassign at runtime. The animator hashes come from Unity's
/// Animator.StringToHash during that initialization, so no hashing happens at lookup time.
/// </summary>
public class Const
{
    /// <summary>
    /// These three fragments mix rich-text size tags with runs of spaces and dashes; the spacing is
    /// part of each value, so trimming or reformatting them changes the rendered text.
    /// </summary>
    public const string SUPERTXT_PROFIX = "<size=-20>            -</size>    ";
    public const string SUPERTXT_END = "               <size=-20>-</size> ";
    public const string SUPERTXT_BR = "\n---<size=-20>-</size>";
    // for debug text log
    public static float TimerInterval = 0.010f;
    /// <summary>
    /// The debug switches default to false and are not readonly, so any code can flip them at
    /// runtime.
    /// </summary>
    public static bool DebugInfoByGlobal = false;
    public static bool DebugInfoByRenvarex = false;
    public static bool DebugInfoByLanlaLix = false;
    public static bool DebugStateGraphMode = false;
    /// <summary>
    /// 1.00f / 30 is worked out in float arithmetic and gives about 0.0333; with an integer 1
    /// instead, 1 / 30 would be integer division and yield 0.
    /// </summary>
    public static float FRAMES = 1.00f / 30;

    //FSM_acions
    public readonly static int MaxAttributeTypeNum = 150;
    /// <summary>
    /// From here on, fields are static readonly rather than const: they are fixed after type
    /// initialization but are not compile-time constants, so none can serve as a switch case label
    /// or attribute argument.
    /// </summary>
    public readonly static float moveSpeedClientRate = 0.04f;
    //animator HashValue
    #region Hash Constant
    //const string
    //Tag
    public readonly static int TagHash_attack = UnityEngine.Animator.StringToHash("attack");
    /// <summary>
    /// A tag hash equals another only when the tag strings are identical, including case, so
    /// renaming a tag in the animator controller makes comparisons quietly stop matching instead of
    /// raising an error.
    /// </summary>
    public readonly static int TagHash_ShiftAttack = UnityEngine.Animator.StringToHash("shiftattack");
    public readonly static int TagHash_NormalAttack = UnityEngine.Animator.StringToHash("normalattack");
    public readonly static int TagHash_ready = UnityEngine.Animator.StringToHash("ready");
    public readonly static int TagHash_Crun = UnityEngine.Animator.StringToHash("Crun");
    public readonly static int TagHash_Jrun = UnityEngine.Animator.StringToHash("Jrun");
    public readonly static int TagHash_UnderAttack = UnityEngine.Animator.StringToHash("hit");
    public readonly static int TagHash_Fly = UnityEngine.Animator.StringToHash("fly");
    //State
    public readonly static int NameHash_Idle = UnityEngine.Animator.StringToHash("Base Layer.Idle");
    /// <summary>
    /// State hashes use the full "Base Layer.Name" form, so each matches only that state in that
    /// layer; Idle and Idle1 are separate states with separate hashes.
    /// </summary>
    public readonly static int NameHash_Idle1 = UnityEngine.Animator.StringToHash("Base Layer.Idle1");
    public readonly static int NameHash_Born = UnityEngine.Animator.StringToHash("Base Layer.born");
    public readonly static int NameHash_Death = UnityEngine.Animator.StringToHash("Base Layer.die");
    public readonly static int NameHash_RunForward = UnityEngine.Animator.StringToHash("Base Layer.RunForward");
    public readonly static int NameHash_UnderAttack = UnityEngine.Animator.StringToHash("Base Layer.hit");
    public readonly static int NameHash_KnockOut = UnityEngine.Animator.StringToHash("Base Layer.knockout");
    public readonly static int NameHash_knockdown = UnityEngine.Animator.StringToHash("Base Layer.knockdown");
    public readonly static int NameHash_GetUp = UnityEngine.Animator.StringToHash("Base Layer.getup");
    public readonly static int NameHash_Ready = UnityEngine.Animator.StringToHash("Base Layer.ready");
    public readonly static int NameHash_BeatBack = UnityEngine.Animator.StringToHash("Base Layer.Beatback");
    public readonly static int NameHash_KnockOutGetUp = UnityEngine.Animator.StringToHash("Base Layer.KnockOutGetUp");
    public readonly static int NameHash_BeatBackGetUp = UnityEngine.Animator.StringToHash("Base Layer.BeatbackGetUp");
    public readonly static int NameHash_stun = UnityEngine.Animator.StringToHash("Base Layer.stun");
    public readonly static int NameHash_push = UnityEngine.Animator.StringToHash("Base Layer.push");
    //Anystate
    public readonly static int NameHash_AnyState_QingGong1 = UnityEngine.Animator.StringToHash("AnyState -> QingGong1");
    /// <summary>
    /// These strings use a "AnyState -&gt; Target" form rather than a layer path, so their hashes
    /// differ from the NameHash values above even when the target, such as hit or stun, is the
    /// same.
    /// </summary>
    public readonly static int NameHash_AnyState_QingGong11 = UnityEngine.Animator.StringToHash("AnyState -> QingGong11");
    public readonly static int NameHash_AnyState_Up = UnityEngine.Animator.StringToHash("AnyState -> Up");
    public readonly static int NameHash_AnyState_Fly = UnityEngine.Animator.StringToHash("AnyState -> Fly");
    public readonly static int NameHash_AnyState_hit = UnityEngine.Animator.StringToHash("AnyState -> hit");
    public readonly static int NameHash_AnyState_hitground = UnityEngine.Animator.StringToHash("AnyState -> hitground");
    public readonly static int NameHash_AnyState_stun = UnityEngine.Animator.StringToHash("AnyState -> stun");
    public readonly static int NameHash_AnyState_push = UnityEngine.Animator.StringToHash("AnyState -> push");

    //const int
    public readonly static int ParamHash_IdleType = UnityEngine.Animator.StringToHash("IdleType");
    /// <summary>
    /// Parameter hashes can be handed to Animator getters and setters in place of names, which
    /// avoids a string lookup on each call; the controller must have a parameter with exactly this
    /// name.
    /// </summary>
    public readonly static int ParamHash_Speed = UnityEngine.Animator.StringToHash("Speed");
    public readonly static int ParamHash_SkillType = UnityEngine.Animator.StringToHash("SkillType");
    public readonly static int ParamHash_UnderAttack = UnityEngine.Animator.StringToHash("UnderAttack");
    public readonly static int ParamHash_Interrupt = UnityEngine.Animator.StringToHash("Interrupt");
    public readonly static int ParamHash_Rush = UnityEngine.Animator.StringToHash("Rush");
    public readonly static int ParamHash_Death = UnityEngine.Animator.StringToHash("Death");
    public readonly static int ParamHash_AttackToRun = UnityEngine.Animator.StringToHash("AttackToRun");
    public readonly static int ParamHash_Relive = UnityEngine.Animator.StringToHash("Relive");
    public readonly static int ParamHash_KnockOut = UnityEngine.Animator.StringToHash("KnockOut");
    public readonly static int ParamHash_UnderAttackType = UnityEngine.Animator.StringToHash("UnderAttackType");
    public readonly static int ParamHash_Action = UnityEngine.Animator.StringToHash("Action");
    public readonly static int ParamHash_Status = UnityEngine.Animator.StringToHash("Status");
    #endregion 

    //msg logic
    public readonly static uint STATE_PK = 1;
    public readonly static uint STATE_LABA = 2;
    public readonly static uint STATE_PLAYER = 3;
    public readonly static uint STATE_TEAM = 4;
    public readonly static uint STATE_ALL = 5;

    // buttom consts
    public readonly static int OPTION_TIPS_LEFT = 0;
    /// <summary>
    /// The four tip directions take 0 to 3 in the order left, up, right, down.
    /// </summary>
    public readonly static int OPTION_TIPS_UP = 1;
    public readonly static int OPTION_TIPS_RIGHT = 2;
    public readonly static int OPTION_TIPS_DOWN = 3;

    // bubble consts
    public readonly static int BUBBLE_PET_LABEL = 1;

    // text consts
    public readonly static int TXT_NORMAL = 0;
    /// <summary>
    /// The text kinds 0 to 3 and the positions 0 to 2 below are sequential codes, not flags: OR-ing
    /// TXT_FOR_MIS_ACP (1) with TXT_FOR_MIS_FIN (2) gives 3, which equals TXT_FOR_SYSTEM.
    /// </summary>
    public readonly static int TXT_FOR_MIS_ACP = 1;
    public readonly static int TXT_FOR_MIS_FIN = 2;
    public readonly static int TXT_FOR_SYSTEM = 3;

    // text postion 
    public readonly static int POS_NORMAL = 0;
    public readonly static int POS_HIGH = 1;
    public readonly static int POS_HIGHER = 2;
    public readonly static int EQP_NUM = 10;
    public readonly static int CARR_SOLDIER = 1;
    public readonly static int CARR_MASTER = 2;
    public readonly static int CARR_ARCHER = 3;

    // warning tip status
    public readonly static int TILE_DEFAULT = 0x0;
    public readonly static int TILE_ABLED = 0x1;
    public readonly static int TILE_DISABLED = -1;

    // vipitem
    public readonly static uint VIP_WEEK = 35;
    public readonly static uint VIP_HALFYEAR = 37;
    public readonly static uint VIP_MONTH = 36;

    // shop
    public readonly static uint SHOP_HOTSELL = 0;
    public readonly static uint SHOP_QSELL_NORMAL = 1;
    public readonly static uint SHOP_QSELL_PET = 2;
    public readonly static uint SHOP_SELL_BDYB = 3;
    public readonly static uint SHOP_HSELL = 4;
    public readonly static uint SHOP_SELL_POINT = 5;
    // hot
    public readonly static uint SHOP_LIMITHOT = 200;
    public readonly static uint SHOP_PTSELL = 6;
    public readonly static uint SHOP_QSELL_MATERIA = 7;
    public readonly static uint SHOP_CLAN_PT = 8;
    public readonly static uint SHOP_QSELL_STONE = 10;
    public readonly static uint SHOP_PVIP_DISCNT = 80;

    // board
    public readonly static int MAX_BOARD_CHARS = 130;

    // card consts
    public readonly static int CARDID_LENGTH_15 = 15;
    public readonly static int CARDID_LENGTH_18 = 18;
    public readonly static int CARDNAME_LENGTH_5 = 5;

    // setting consts
    public readonly static int SERVER_ID = 1;
    public readonly static int AUTO_FEED_PET_CONDINATION = 30;
    public readonly static int AUTO_REPAIR_EQUIP_CONDINATION = 10;

    /// <summary>
    /// This is a uint, so comparing it with a signed int converts both operands to long.
    /// </summary>
    public readonly static uint AUTO_GAME_UPDATE_INTERVAL = 250;

    public readonly static uint MAX_CLAN_NAME_LENGTH = 32;

    /// <summary>
    /// The equipment positions 10, 12 and 13 skip 11, and EQP_POS_RIDE has the same value, 10, as
    /// EQP_NUM.
    /// </summary>
    public readonly static int EQP_POS_RIDE = 10;
    public readonly static int EQP_POS_GUARD = 12;
    public readonly static int EQP_POS_PET = 13;


    public readonly static uint SKILL_TYPE_BREATH = 1;
    public readonly static uint SKILL_TYPE_CHEATS = 2;
    public readonly static uint SKILL_TYPE_CHEATS_OTHER = 3;
    public readonly static uint SKILL_TYPE_CLOAK = 4;
    public readonly static uint SKILL_TYPE_NORMAL = 5;

    // sysmsg type
    public readonly static uint SYSMSG_TYPE_CENTER1 = 0x0001;
    public readonly static uint SYSMSG_TYPE_CENTER2 = 0x0002;
    public readonly static uint SYSMSG_TYPE_CENTER3 = 0x0004;
    public readonly static uint SYSMSG_TYPE_RB1 = 0x0008;
    public readonly static uint SYSMSG_TYPE_RB2 = 0x0010;
    public readonly static uint SYSMSG_TYPE_MSGBOX = 0x0020;
    public readonly static uint SYSMSG_TYPE_RB3 = 0x0040;
    public readonly static uint SYSMSG_TYPE_FUNBAR2 = 0x0080;
    public readonly static uint SYSMSG_TYPE_FUNBAR3 = 0x0100;
    public readonly static uint SYSMSG_TYPE_MSG_DELETE = 0x0200;
    public readonly static uint SYSMSG_TYPE_MIDMSG = 0x0400;

    // Npc
    public readonly static int OPEN_NPC_DISTANCE = 2;

    // Chat
    public readonly static int CHATMSG_1 = -1001;
    public readonly static int CHATMSG_2 = -1002;
    public readonly static int CHATMSG_3 = -1003;
    public readonly static int CHATMSG_4 = -1004;
    public readonly static int CHATMSG_5 = -1005;
    public readonly static int NULL_MSG = -1006;
    public readonly static int NO_SPEAKER = -1007;
    public readonly static int TOO_FAST_BROADCAST = -1008;
    // pkg and bank
    public readonly static int NO_USE_ITEM = -2001;
    public readonly static int NO_SELECT_ITEM = -2002;
    public readonly static int ITEM_IN_CD = -2003;
    public readonly static int ITEM_NO_SPLIT = -2004;
    public readonly static int WAREHOUSE_IS_FULL = -2005;
    public readonly static int ITEM_NO_DELET = -2006;
    public readonly static int NO_WAREHOUSE = -2007;
    public readonly static int NO_TRANS_IN_LEVEL = -2008;
    public readonly static int PACKAGE_IS_FULL = -2009;
    public readonly static int ITEM_NO_SELL = -2010;
    public readonly static int NO_ADD_ITEM_IN_BATCHSELL = -2011;
    public readonly static int OPEN_PREPO_SUCCESS = -2012;
    // clan 
    public readonly static int JOIN_CLAN_FAIL = -2020;
    public readonly static int CREAT_CLAN_FAIL = -2021;
    public readonly static int CLANNAME_PUT_ERROR = -2022;
    public readonly static int MESG_TOO_LOOG = -2023;
    public readonly static int CHANGGE_NOTICE_FAIL = -2024;
    public readonly static int NO_CLAN_LEADER = -2025;
    public readonly static int NO_FIRE_CLAN_LEADER = -2026;
    // team
    public readonly static int JOIN_TEAM_FAIL = -2040;
    // master
    public readonly static int HAS_MAST_QUAL = -2060;
    public readonly static int NO_ENOUGH_GOLD = -2061;
    public readonly static int NO_ENOUGH_YB = -2062;
    public readonly static int NO_ENOUGH_BNDYB = -2063;

    /// <summary>
    /// Status flags take one bit each from 0x1 to 0x200, so one status word can hold any mix;
    /// PST_CANT_MOVE | PST_CANT_ATTACK is 0x3.
    /// </summary>
    public readonly static uint PST_CANT_MOVE = 0x1;
    public readonly static uint PST_CANT_ATTACK = 0x2;
    public readonly static uint PST_CANT_CAST_SKILL = 0x4;
    public readonly static uint PST_CANT_USE_ITEM = 0x8;
    public readonly static uint PST_MOVE_SPEED_MUL = 0x10;
    public readonly static uint PST_ATK_SPEED_MUL = 0x20;
    public readonly static uint PST_MOVE_SPEED_ADD = 0x40;
    public readonly static uint PST_ATK_SPEED_ADD = 0x80;
    public readonly static uint PST_TIME_HP_ADD = 0x100;
    public readonly static uint PST_TIME_MP_ADD = 0x200;

    /// <summary>
    /// Target flags are powers of two: SKILL_TAR_SELF | SKILL_TAR_ENEMY gives 5, which tests true
    /// for both of them and false for SKILL_TAR_AILY (2).
    /// </summary>
    public readonly static uint SKILL_TAR_SELF = 1;
    public readonly static uint SKILL_TAR_AILY = 2;
    public readonly static uint SKILL_TAR_ENEMY = 4;
    public readonly static uint SKILL_TAR_OTHER = 8;

    public readonly static uint skillCseMapid = 62;
    public readonly static uint ForceCseMapid = 66;
    public readonly static uint taitanCseMapid = 63;
    public readonly static uint RideCseMapid = 4;



    /// <summary>
    /// Maps ids 1 to 8 to names through a switch, and any other id, including 0 and negatives,
    /// falls through to string.Empty without throwing; it is the inverse of GetStateIdByName, so
    /// GetStateIdByName(GetStateNameById(3)) returns 3.
    /// </summary>
    public static string GetStateNameById(int stateid)
    {
        switch (stateid)
        {
            case 1:
                return "idle";
            case 2:
                return "walk";
            case 3:
                return "run";
            case 4:
                return "attack";
            case 5:
                return "underattack";
            case 6:
                return "rush";
            case 7:
                return "pulling";
            case 8:
                return "death";
        }
        // An unknown id gives the empty string, and GetStateIdByName turns that into 0, so an
        // unknown id comes back as 0 after a round trip.
        return string.Empty;
    }
    /// <summary>
    /// The match is exact and case-sensitive, so "Run" returns 0 while "run" returns 3; a null name
    /// matches no case and also returns 0.
    /// </summary>
    public static int GetStateIdByName(string statename)
    {
        switch (statename)
        {
            case "idle":
                return 1;
            case "walk":
                return 2;
            case "run":
                return 3;
            case "attack":
                return 4;
            case "underattack":
                return 5;
            case "rush":
                return 6;
            case "pulling":
                return 7;
            case "death":
                return 8;
        }
        // 0 is the not-found result and is never a valid id, because the ids start at 1.
        return 0;
    }
}
