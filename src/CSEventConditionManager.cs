/// <summary>
/// Holds at most one active cutscene condition at a time. SetCondition builds that condition from
/// an EventType, replacing the previous one, and passes the parameter array to its OnEnter. Callers
/// then poll Check every frame until it reports true, and call OnExit once so the condition can
/// clean up. PauseResumeCutscene drives it in exactly this order.
/// </summary>
public class CSEventConditionManager
{
	/// <summary>
	/// Values are explicit integers, and PauseResumeCutscene keeps one in a public field, so
	/// changing a number changes which condition a stored value selects.
	/// </summary>
	public enum EventType
	{
        joystick = 1,
        moveto = 2,
        kill_all_monsters = 3,
        pause_times = 4,
        clickskill = 5,
        showui = 6,
        SpawnMonster = 7,
        bloodpercent = 8,
		cameraeffect = 9,
        kmTrigger = 10,
		aiMove = 11,
		isPlayMusicDone = 12,
	}
	
	CSEventCondition condition;
	
	public CSEventConditionManager()
	{
	}
	
	/// <summary>
	/// A type with no matching case leaves condition unchanged, so any previous condition has
	/// OnEnter called again with the new param.
	/// </summary>
	public void SetCondition(EventType type ,object[] param)
	{	
		switch(type)
		{
            case EventType.joystick:
                condition = new CSEventCondition_Joystick();
                break;
            case EventType.moveto:
                condition = new CSEventCondition_Moveto();
                break;
            case EventType.kill_all_monsters:
                condition = new CSEventCondition_KillAllMonster();
                break;
            case EventType.pause_times:
                condition = new CSEventCondition_PauseTimes();
                break;
            case EventType.clickskill:
                condition = new CSEventCondition_ClickSkillButton();
                break;
            case EventType.showui:
                condition = new CSEventCondition_ShowUI();
                break;
            case EventType.SpawnMonster:
                condition = new CSEventCondition_SpawnMonster();
                break;
            case EventType.bloodpercent:
                condition = new CSEventCondition_BloodPercent();
                break;
			case EventType.cameraeffect:
				condition = new CSEventCondition_CameraEffect();
				break;
			case EventType.kmTrigger:
				condition = new CSEventCondition_KmTrigger();
				break;
			case EventType.aiMove:
				condition = new CSEventConditon_AiMoeveTo();
				break;
			case EventType.isPlayMusicDone:
				condition = new CSEventConditon_isPlayMusicDone();
				break;
		}
        if (condition != null)
        {
            condition.OnEnter(param);
        }
	}
	
	public bool Check()
	{
		// With no condition set this reports false, so a poller keeps waiting instead of
		// proceeding.
		if (condition == null)
			return false;
		
		return condition.OnCheck();
	}
	
	public void OnExit()
	{
        if (condition != null)
        {
		    condition.OnExit();
        }
    }
}
