/*
 * Condition keyed by a command string in param[0] that performs a one-off UI or camera action in
 * OnEnter, such as showing end text, scene names or kill tips, or locking the camera on a boss.
 * Most commands are satisfied at once; a few wait in OnCheck for a click flag, a skill refresh or
 * a timer. OnExit closes skill buttons for two commands. Commands that take a second value read
 * param[1] without a length check, so they need at least two entries.
 */
using System.Globalization;
using UnityEngine;
using CameraEffect;

public class CSEventCondition_ShowUI : CSEventCondition
{
    /// <summary>
    /// Seconds accumulated during the showbossAnimator wait; reset to 0 when the wait completes.
    /// </summary>
    float t = 0;
	public string type;
	/// <summary>
	/// Wait length in seconds for showbossAnimator, replaced by param[3].
	/// </summary>
	private float bossAnimatorTime = 1.0f;

	public CSEventCondition_ShowUI()
	{
		
	}
	
	public override void OnEnter(object[] param)
	{
		if(param.Length < 1)
        {
            Debug.LogError("CSEventCondition_ShowUI param not correct");
            return;
        }
		type = (string)param[0];
		if(type.Equals("ShowAllSkill"))
		{
			GUIManager.CutscenePad.ShowAllSkillBtn();
		}
		else if(type.Equals("CloseMainUi"))
		{
			GUIManager.MainGUIPanel.HideMainUIPart(1, true);
		}
		else if(type.Equals("OpenMainUi"))
		{
			GUIManager.MainGUIPanel.HideMainUIPart(1, false);
		}
		else if(type.Equals("showend"))
		{
			string words = (string)param[1];
			GUIManager.CutscenePad.ShowEnd(true, words);
		}
		else if(type.Equals("closeend"))
		{
			string words = (string)param[1];
			GUIManager.CutscenePad.ShowEnd(false, words);
		}
        else if (type.Equals("showscenename"))
        {
            string scenename = (string)param[1];
            GUIManager.CutscenePad.ShowSceneName(true, scenename);
        }
        else if (type.Equals("closescenename"))
        {
            string scenename = (string)param[1];
            GUIManager.CutscenePad.ShowSceneName(false, scenename);
        }
        else if (type.Equals("endmap"))
        {
            GUIManager.CopyEndPanel.OnClickExit();
        }
		else if(type.Equals("showbooks"))
		{
			GUIManager.CutscenePad.ShowBooks();
		}
		else if(type.Equals("showforcekill"))
		{
			string forcekill = (string)param[1];
			GUIManager.CutscenePad.ShowForceKillTip(forcekill);
		}
        else if (type.Equals("showpfkill"))
        {
            string pf = (string)param[1];
            GUIManager.CutscenePad.ShowPfKillTip(pf);
        }
		else if(type.Equals("showmpzkill"))
		{
			string mpz = (string)param[1];
			GUIManager.CutscenePad.ShowmpKillTip(mpz);
		}
		else if(type.Equals("showpfkilltip"))
		{
			int monsterid = int.Parse((string)param[1]);
		}
		else if(type.Equals("showbossAnimator"))
		{
			// param[1] is the monster id and param[2] the animation id. param[3] is the wait in
			// seconds, parsed with the invariant culture so "1.5" reads the same in every locale.
			uint mid = uint.Parse((string)param[1]);
			int animaterid = int.Parse((string)param[2]);
			bossAnimatorTime = float.Parse((string)param[3], CultureInfo.InvariantCulture);

			BaseController boss = MonsterManager.Instance.GetMonsterByMid(mid);
			// If the boss is missing, leaving, dead or has no transform yet, the lock is queued
			// with MonsterManager instead of being applied to the sub camera now.
			if(boss == null || boss.IsLeave() || boss.isDead() || boss.CacheTrans == null)
			{
				MonsterManager.Instance.AddLockBossAction(mid, animaterid);
			}
			else
				CameraEffectManager.Instance.SubCamera.LockBoss(mid, animaterid);
		}
		else if(type.Equals("showbwltip"))
		{
			GUIManager.CutscenePad.ShowbwlKillTip();
		}else if(type.Equals("showChangeTagetGuid")){
			GUIManager.CutscenePad.ShowChangeTargetGuid();
		}else if(type.Equals("showguidwords")){
			string skillGuid = (string)param[1];
			GUIManager.CutscenePad.ShowSKilltip();
		}
		else if(type.Equals("showuilableguid"))
		{
			string id = (string)param[1];
			GUIManager.CutscenePad.ShowKillTaiTanGuidWords(id);
		}
		else if(type.Equals("showTaiTanSkill"))
		{
			string id = (string)param[1];
			// param[1] is a key into the taitanSkillGuid language section, and the looked-up text
			// is what gets shown.
			string str = SystemManager.database.GetLanguagePark("taitanSkillGuid", id);
			GUIManager.CutscenePad.ShowTaiTanSkillGuid(str);
		}
		else if(type.Equals("closeTaiTancloth"))
		{
			GUIManager.CutscenePad.CloseTaitanCloth();
		}
    }

    // 条件满足情况下自动退出
    public override bool OnCheck()
    {
		// type is set only when OnEnter received at least one parameter.
		if (type.Equals("CloseAllSkill"))
		{
			return PlayerManager.SkillRefreshed;
		}

		if (type.Equals("showbooks"))
		{
			return GUIManager.CutscenePad.ExpSkillBtnClicked; 
		}
		if(type.Equals("showTaiTanSkill"))
		{
			return GUIManager.CutscenePad.isClickTaiTanGuidSkillButton;
		}

		if(type.Equals("showbossAnimator"))
		{
			// Example: with bossAnimatorTime 1.0 and 0.02 s frames, this returns true on about the
			// 50th check.
			t += Time.deltaTime;
			if(t >= bossAnimatorTime)
			{ 
				t = 0;
				return true;
			}
			return false;
		}

        // Every other command, including ones not recognised above, is satisfied immediately.
        return true;
    }

    public override void OnExit()
    {
		// CloseAllSkill and CloseSkillsNotNormal act only on exit, passing true and false
		// respectively to CloseAllSkillBtn.
		if (type.Equals("CloseAllSkill"))
		{
			GUIManager.CutscenePad.CloseAllSkillBtn(true);
		}
		if (type.Equals("CloseSkillsNotNormal"))
		{
			GUIManager.CutscenePad.CloseAllSkillBtn(false);
		}
    }
}
