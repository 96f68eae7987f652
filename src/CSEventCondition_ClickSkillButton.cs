/*
 * Tutorial condition that shows a skill-button hint on the cutscene pad and enables the joystick.
 * It then waits until the pad reports that button as clicked, and marks the skill tutorial over on
 * exit.
 */
using UnityEngine;

public class CSEventCondition_ClickSkillButton : CSEventCondition
{
    public int currentStep;
    public string tips;
    public int skillbtnid;

    public CSEventCondition_ClickSkillButton()
    {

    }

    public override void OnEnter(object[] param)
    {
        if (param.Length < 3)
        {
            Debug.LogError("param is not correct!");
            return;
        }


        // TryParse leaves 0 when the text is not a number; param[1] is used as the hint text as
        // given.
        int.TryParse((string)param[0], out currentStep);
        tips = (string)param[1];
        int.TryParse((string)param[2], out skillbtnid);
       
        GUIManager.CutscenePad.ShowSkillTutorial(currentStep,skillbtnid, tips);
        
        if (WorldManager.Instance != null)
            WorldManager.Instance.ShowJoyStick(true);
    }

    public override bool OnCheck()
    {
        // Until a player controller exists, no click counts.
        if (PlayController.Instance == null)
        {
            return false;
        }
        return GUIManager.CutscenePad.isSkillClicked(skillbtnid);
    }

    public override void OnExit()
    {
        GUIManager.CutscenePad.SetThisGuildOver(CutsTutType.skill);
    }
}
