/// <summary>
/// @AI generated file by script
/// </summary>
public class ConstStrings
{
    /// <summary>
    /// These are static readonly, not const, so they cannot be switch case labels; most values are
    /// lowercase, but this one is "onJoystickMove" with capitals, so a lowercased comparison would
    /// miss it.
    /// </summary>
    public static readonly string SgEvent_JoystickMove = "onJoystickMove";
    public static readonly string SgEvent_Idle = "onidle";
    public static readonly string SgEvent_Turn = "onturn";
    public static readonly string SgEvent_Step = "onstep";
    public static readonly string SgEvent_GoToSleep = "onsleep";
    public static readonly string SgEvent_Freeze = "onfreeze";
    public static readonly string SgEvent_Attacked = "onattacked";
    public static readonly string SgEvent_KnockDown = "onknockdown";
    /// <summary>
    /// The field name is spelled SgEvevt, so a search for the SgEvent prefix will not find it.
    /// </summary>
    public static readonly string SgEvevt_BeatBack = "onbeatback";
    public static readonly string SgEvent_HitAir = "onhitair";
    public static readonly string SgEvent_DoNormalAttack = "onnormalattack";
    public static readonly string SgEvent_DoAttack = "onattack";
    public static readonly string SgEvent_JumpAirAttack = "onjumpairattack";
    public static readonly string SgEvent_OnDeath = "ondeath";
    public static readonly string SgEvent_Locomote = "onlocomote";
    public static readonly string SgEvent_StopRun = "onstoprun";
    public static readonly string SgEvent_Stun = "onstun";
    public static readonly string SgEvent_Born = "onborn";
    public static readonly string SgEvent_Push = "onpush";
    public static readonly string SgEvent_TakeLift = "ontakelift";
    /// <summary>
    /// This field has no SgEvent prefix, and the values from statechange through actionsuccess have
    /// no "on" prefix, unlike those before and after them.
    /// </summary>
    public static readonly string JumpUpAndGrabRope = "jumpupandgrabrope";
    public static readonly string SgEvent_Cosplay = "oncosplay";
    public static readonly string SgEvent_StateChange = "statechange";
    public static readonly string SgEvent_Rescue = "rescue";
    public static readonly string SgEvent_Victory = "victory";
    public static readonly string SgEvent_GetOnMount = "getonmount";
    public static readonly string SgEvent_GetDownMount = "getdownmount";
    public static readonly string SgEvent_ActionFailed = "actionfailed";
    public static readonly string SgEvent_ActionSuccess = "actionsuccess";
    public static readonly string SgEvent_TriggerEnter = "ontriggerenter";
    public static readonly string SgEvent_TriggerExit = "ontriggerexit";

    /// <summary>
    /// Message values use a cs prefix for client-to-server and sc for server-to-client; the field
    /// named SkillAttack holds "csUseSkillDamage", so searching by field name and by value gives
    /// different words.
    /// </summary>
    public static readonly string ClientToServerMsg_SkillBegin = "csUseSkillBegin";
    public static readonly string ClientToServerMsg_SkillAttack = "csUseSkillDamage";
    public static readonly string ClientToServerMsg_TransformChanged = "csTransformChanged";
    public static readonly string ServerToClientMsg_TransformChanged = "scTransformChanged";
    public static readonly string ClientToServerMsg_StateChange = "csStateChange";
    public static readonly string ClientToServerMsg_AnimatorStateChange = "csAnimatorChange";
    public static readonly string ClientToServerMsg_Move = "csMove";
    public static readonly string ServerToClientMsg_SkillBegin = "scUseSkillBegin";

    public static readonly string ClientToServerMsg_SendMonsterPos = "csSendMonsterPos";

    public static readonly string Et_Attackable = "attackable";

    // sound
    public static readonly string FORGING_SUCCESS_1     = "forging_success_1";
    public static readonly string FORGING_FAIL_1        = "forging_fail_1";
    public static readonly string FORGING_ADD_1         = "forging_add_1";
}
