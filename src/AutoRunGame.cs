/*
 * Plays the game unattended by calling the same UI handlers a player's clicks would, reading panel
 * references and their visibility from GUIManager. Update runs dialogue, cutscene, mission and
 * dungeon handling in a fixed order on every frame. Mission handling is throttled to one pass per
 * autoMisGap seconds and takes at most one action per pass.
 */
using UnityEngine;

public class AutoRunGame : MonoBehaviour {

    // Use this for initialization
    void Awake()
    {
        Debug.LogError("start auto game");
             
    }
    /// <summary>
    /// Time of the last mission pass; starting at zero, the first pass runs once Time.time reaches
    /// autoMisGap.
    /// </summary>
    float autoMisTimer = 0.0f;
    float autoMisGap = 5f;
	// Update is called once per frame
	void Update () {
        AutoTurotial();
        AutoTalk();
        AutoCutscene();
        AutoMission();
        AutoFb();
	}

    public void AutoTurotial()
    {
    }

    public void AutoTalk()
    {
        // OnClickOk is called again on each frame while the NPC panel stays active.
        if (GUIManager.NpcPanel == null || !GUIManager.NpcPanel.gameObject.activeSelf)
        {
            return;
        }
        GUIManager.NpcPanel.OnClickOk();

    }

    public void AutoMission()
    {
        // With autoMisTimer 10 and gap 5, calls before Time.time 15 return; at 15 the pass runs.
        if (autoMisTimer + autoMisGap > Time.time)
        {
            return;
        }
        // The timer is reset before the checks below, so a pass that bails out still waits a full
        // gap.
        autoMisTimer = Time.time;
        if (GUIManager.NpcPanel != null && GUIManager.NpcPanel.gameObject.activeSelf)
        {
            return;
        }
        if (GUIManager.TutorialPad != null && GUIManager.TutorialPad.gameObject.activeSelf)
        {
            return;
        }
        if (GUIManager.Bossinfo != null && GUIManager.Bossinfo.gameObject.activeSelf)
        {
            return;
        }

        if (GUIManager.MainGUIPanel == null || !GUIManager.MainGUIPanel._taskTrack.activeSelf)
        {
            return;
        }
        // At most one pad is closed per pass; the next pad waits for the next pass.
        if (GUIManager.PadGiftBad != null && GUIManager.PadGiftBad.gameObject.activeSelf&&(GUIManager.TutorialPad == null || !GUIManager.TutorialPad.gameObject.activeSelf))
        {
            GUIManager.PadGiftBad.Closed(); return;

        }
        if (GUIManager.SkillPanel != null && GUIManager.SkillPanel.gameObject.activeSelf&&(GUIManager.TutorialPad == null || !GUIManager.TutorialPad.gameObject.activeSelf))
        {
            GUIManager.SkillPanel.closebtn(); return;
        }
        if (GUIManager.PadCloak != null && GUIManager.PadCloak.gameObject.activeSelf && (GUIManager.TutorialPad == null || !GUIManager.TutorialPad.gameObject.activeSelf))
        {
            GUIManager.PadCloak.ClosePad();
            return;
        }
        if (GUIManager.TranferPad != null && GUIManager.TranferPad.gameObject.activeSelf && (GUIManager.TutorialPad == null || !GUIManager.TutorialPad.gameObject.activeSelf))
        {
            GUIManager.TranferPad.ClosePad();
            return;
        }
        if (GUIManager.ExperiencePanel != null && GUIManager.ExperiencePanel.gameObject.activeSelf)
        {
            // The pressed button depends on the visible page; the pass ends even if neither page
            // shows.
            if (GUIManager.ExperiencePanel.BuyTigerPage.activeSelf)
            {
                GUIManager.ExperiencePanel.OnClickGet();
            }
            else if (GUIManager.ExperiencePanel.ExperiencePandaPage.activeSelf)
            {
                GUIManager.ExperiencePanel.OnClickSure();
            }
            return;
        }

        if (GUIManager.ChoseCampPanel != null && GUIManager.ChoseCampPanel.gameObject.activeSelf)
        {
            Transform ButtonList = GUIManager.ChoseCampPanel.transform.FindChild("btn_random");
            UIButton item = ButtonList.GetComponent<UIButton>();
                // OnClickChoseCamp reads UIButton.current to learn which button was pressed, so
                // the random button is set for the call and cleared afterwards.
                UIButton.current = item;
                GUIManager.ChoseCampPanel.OnClickChoseCamp();
                UIButton.current = null;
            return;
        }


        // Reached only when no earlier case acted; OnClickMain runs while the main panel's alpha
        // is above 0.01.
        if (GUIManager.MainGUIPanel != null && GUIManager.MainGUIPanel.transform.GetComponent<UIPanel>().alpha>0.01)
        {
            GUIManager.MainGUIPanel.OnClickMain();

        }
    }
    public void AutoFb()
    {
        if (!GameDataManager.levelData.in_level)
        {
            return;
        }
        if (GUIManager.CopyEndPanel.gameObject.activeSelf)
        {
            GUIManager.CopyEndPanel.OnClickExit();
        }
    }
    public void AutoCutscene()
    {
        if (GUIManager.CutscenePad == null || !GUIManager.CutscenePad.gameObject.activeSelf)
        {
            return;
        }
        if (GUIManager.CutscenePad.skip.activeSelf)
        {
            // Invokes the skip object's click delegate directly, passing the skip object as
            // sender.
            UIEventListener.Get(GUIManager.CutscenePad.skip).onClick(GUIManager.CutscenePad.skip);
        }
    }
}
