/*
 * Runs the overlay shown during cutscenes: skip button, countdown, ending and scene-name text,
 * kill tips, Titan and skill-button tutorials, and timed NPC talk or head speech. Talk uses one
 * coroutine slot and one pending callback. Starting a new talk replaces the old one without
 * calling its callback, and EndTalk runs the callback once, after the wait or a tap. Skipping the
 * cutscene drops the callback unrun, jumps the cutscene and restores the HUD, hero and head names.
 * Clicked skill ids are kept in a set that tutorial steps and resets clear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 过场界面：跳过按钮、倒计时、结束语和场景名、击杀提示、技能按钮引导、NPC 对话与头顶说话的等待
/// </summary>
public class Pad_cutscene : PadBase
{
    public GameObject skip;
    public GameObject exitForForce;
    public UILabel clockLabel;
    public GameObject endRoot;
    public UILabel endLabel;
    public GameObject sceneNameRoot;
    public UILabel sceneNameLabel;
    public GameObject books;
    public UILabel killTipLabel;
    public GameObject changeTargetGuid;
    public GameObject skillTip;
    /// <summary>技能按钮（按 id 顺序）</summary>
    public GameObject[] skillBtns = new GameObject[0];
    public GameObject taitanBtn_Skill;
    public GameObject taitanCloth;
    public UILabel taitanGuidLabel;
    public GameObject skillTutorialRoot;
    public UILabel skillTutorialLabel;
    public GameObject talkRoot;
    public UILabel talkLabel;

    /// <summary>泰坦引导技能按钮是否已点</summary>
    public bool isClickTaiTanGuidSkillButton;
    /// <summary>体验技能按钮是否已点</summary>
    public bool ExpSkillBtnClicked;

    private readonly HashSet<int> clickedSkills = new HashSet<int>();
    private int tutorialSkill = -1;
    private Coroutine clock;
    private Coroutine waitTalk;

    protected override void Awake()
    {
        base.Awake();
        if (skip != null)
        {
            // The skip handler is attached in code, so OnClickSkip takes the clicked object as
            // NGUI's click delegate expects.
            UIEventListener.Get(skip).onClick = OnClickSkip;
        }
    }

    /// <summary>
    /// 点跳过：停下并清掉正在播的过场（CutSceneManager.JumpCutscene、ClearRef），界面上的说话和 NPC 对话结束而不再续播过场，
    /// 过场里藏起的主界面、主角和头顶名字显示回来
    /// </summary>
    public void OnClickSkip(GameObject go)
    {
        NGUITools.SetActive(skip, false);
        // The pending talk callback is discarded, not run, so skipping ends the talk without
        // continuing the cutscene from it.
        talkDone = null;
        if (waitTalk != null)
        {
            // Stopping the wait keeps EndTalk from firing later.
            StopCoroutine(waitTalk);
            waitTalk = null;
        }
        NGUITools.SetActive(talkRoot, false);
        // 过场里的 NPC 对话一起结束：关掉对话框（它的计时随之停下，不会到时再藏起主界面）
        if (GUIManager.NpcPanel != null && GUIManager.NpcPanel.gameObject.activeSelf)
        {
            GUIManager.NpcPanel.ShowPad(false, 0);
        }
        if (GameManager.Cutscenemgr != null)
        {
            GameManager.Cutscenemgr.JumpCutscene();
            GameManager.Cutscenemgr.ClearRef();
        }
        if (GUIManager.MainGUIPanel != null)
        {
            // Restores what the cutscene hid: HUD alpha back to 1, the hero object, the head-name
            // panel and head text.
            GUIManager.MainGUIPanel.ChangeAlpha(true);
        }
        if (PlayController.Instance != null && PlayController.Instance.MainObject != null)
        {
            PlayController.Instance.MainObject.SetActive(true);
        }
        if (GUIManager.headsDisplay != null && GUIManager.headsDisplay.panel != null)
        {
            GUIManager.headsDisplay.panel.gameObject.SetActive(true);
        }
        if (HeadTextEffectManager.Instance != null)
        {
            HeadTextEffectManager.Instance.CanShowHeadText = true;
        }
    }

    /// <summary>过场播完（自己结束或被停下）：跳过按钮收起</summary>
    public void OnCutsceneFinished(object sender, CinemaDirector.CutsceneEventArgs e)
    {
        NGUITools.SetActive(skip, false);
    }

    /// <summary>回到过场开始时的样子</summary>
    public void ResetCutScenePad()
    {
        // Shows the pad and puts each element back to its start state: skip visible, the other
        // overlays hidden, and the clicked skills and experience-skill flag cleared.
        ShowPad(true);
        NGUITools.SetActive(skip, true);
        NGUITools.SetActive(exitForForce, false);
        NGUITools.SetActive(endRoot, false);
        NGUITools.SetActive(sceneNameRoot, false);
        NGUITools.SetActive(books, false);
        NGUITools.SetActive(killTipLabel != null ? killTipLabel.gameObject : null, false);
        NGUITools.SetActive(talkRoot, false);
        clickedSkills.Clear();
        ExpSkillBtnClicked = false;
    }

    /// <summary>倒计时 seconds 秒</summary>
    public void StartClock(int seconds)
    {
        // Only one countdown runs at a time; a new call stops the old one first.
        if (clock != null)
        {
            StopCoroutine(clock);
        }
        clock = StartCoroutine(Clock(seconds));
    }

    private IEnumerator Clock(int seconds)
    {
        // Counts down to 0 inclusive. For 3 seconds it shows 3, 2, 1 and 0, waiting 1 s after
        // each, so it finishes about 4 s later.
        for (int left = seconds; left >= 0; left--)
        {
            if (clockLabel != null)
            {
                clockLabel.text = UIUtility.get_time((uint)left, false, true);
            }
            yield return new WaitForSeconds(1f);
        }
        // Cleared when done, so the field only ever holds a running countdown.
        clock = null;
    }

    public void ShowExitForForce()
    {
        NGUITools.SetActive(exitForForce, true);
    }

    /// <summary>关闭（close 为 true）或打开全部技能按钮</summary>
    public void CloseAllSkillBtn(bool close)
    {
        for (int i = 0; i < skillBtns.Length; i++)
        {
            // close true hides every skill button; false shows them all.
            NGUITools.SetActive(skillBtns[i], !close);
        }
    }

    public void ShowAllSkillBtn()
    {
        CloseAllSkillBtn(false);
    }

    public void ResetSkillBtn()
    {
        // Also ends any skill tutorial: the pending id goes back to -1 and the hint is hidden.
        CloseAllSkillBtn(false);
        clickedSkills.Clear();
        tutorialSkill = -1;
        NGUITools.SetActive(skillTutorialRoot, false);
    }

    public void CloseTaitanCloth()
    {
        NGUITools.SetActive(taitanCloth, false);
        NGUITools.SetActive(taitanGuidLabel != null ? taitanGuidLabel.gameObject : null, false);
    }

    public void ShowEnd(bool show, string words)
    {
        NGUITools.SetActive(endRoot, show);
        if (endLabel != null)
        {
            endLabel.text = words;
        }
    }

    public void ShowSceneName(bool show, string scenename)
    {
        NGUITools.SetActive(sceneNameRoot, show);
        if (sceneNameLabel != null)
        {
            sceneNameLabel.text = scenename;
        }
    }

    public void ShowBooks()
    {
        NGUITools.SetActive(books, true);
    }

    /// <summary>
    /// All kill-tip variants share this label, so each new tip replaces the last text.
    /// </summary>
    private void ShowKillTip(string text)
    {
        if (killTipLabel != null)
        {
            killTipLabel.text = text;
            NGUITools.SetActive(killTipLabel.gameObject, true);
        }
    }

    public void ShowForceKillTip(string forcekill)
    {
        ShowKillTip(forcekill);
    }

    public void ShowPfKillTip(string pf)
    {
        ShowKillTip(pf);
    }

    public void ShowmpKillTip(string mpz)
    {
        ShowKillTip(mpz);
    }

    public void ShowbwlKillTip()
    {
        ShowKillTip(SystemManager.database.GetLanguagePark("cutscene", "bwl_kill"));
    }

    public void ShowChangeTargetGuid()
    {
        NGUITools.SetActive(changeTargetGuid, true);
    }

    public void ShowSKilltip()
    {
        NGUITools.SetActive(skillTip, true);
    }

    public void ShowKillTaiTanGuidWords(string id)
    {
        if (taitanGuidLabel != null)
        {
            taitanGuidLabel.text = SystemManager.database.GetLanguagePark("cutscene", id);
            NGUITools.SetActive(taitanGuidLabel.gameObject, true);
        }
    }

    public void ShowTaiTanSkillGuid(string str)
    {
        // The click flag is reset when a guide starts, so it reflects only a click made during
        // this guide.
        isClickTaiTanGuidSkillButton = false;
        NGUITools.SetActive(taitanBtn_Skill, true);
        NGUITools.SetActive(taitanCloth, true);
        if (taitanGuidLabel != null)
        {
            taitanGuidLabel.text = str;
        }
    }

    /// <summary>点泰坦引导的技能按钮</summary>
    public void OnClickTaiTanSkill()
    {
        isClickTaiTanGuidSkillButton = true;
        // A click here also counts as an experience-skill click.
        ExpSkillBtnClicked = true;
    }

    /// <summary>引导第 step 步：提示点 skillbtnid 号技能按钮</summary>
    public void ShowSkillTutorial(int step, int skillbtnid, string tips)
    {
        tutorialSkill = skillbtnid;
        // The id is removed from the clicked set, so a click made before this step does not count.
        // isSkillClicked becomes true only after a click following the hint.
        clickedSkills.Remove(skillbtnid);
        NGUITools.SetActive(skillTutorialRoot, true);
        if (skillTutorialLabel != null)
        {
            skillTutorialLabel.text = tips;
        }
        // Only an id within skillBtns shows a button. Other ids still show the hint text.
        if (skillbtnid >= 0 && skillbtnid < skillBtns.Length)
        {
            NGUITools.SetActive(skillBtns[skillbtnid], true);
        }
    }

    /// <summary>技能按钮被点了（按钮 id）</summary>
    public void OnClickSkill(int skillbtnid)
    {
        // Every id is recorded, whether or not it is the guided one.
        clickedSkills.Add(skillbtnid);
        ExpSkillBtnClicked = true;
    }

    public bool isSkillClicked(int skillbtnid)
    {
        return clickedSkills.Contains(skillbtnid);
    }

    public void SetThisGuildOver(CutsTutType type)
    {
        // Only the skill tutorial type ends here; other types do nothing.
        if (type == CutsTutType.skill)
        {
            tutorialSkill = -1;
            NGUITools.SetActive(skillTutorialRoot, false);
        }
    }

    /// <summary>头顶说话：等 showTime 秒（可跳过时点击也结束）后回调</summary>
    public void ShowHeadSpeak(bool canSkip, float showTime, Action done)
    {
        // Head speech uses the same talk wait as NPC talk but does not show the talk box.
        StartTalk(canSkip, showTime, done);
    }

    /// <summary>NPC 对话：显示话语（播语音）等 showTime 秒后回调</summary>
    public void ShowGuildTalk(string words, float xPos, int npcId, bool isMirror, string audioName, bool canSkip, float showTime, Action done)
    {
        NGUITools.SetActive(talkRoot, true);
        if (talkLabel != null)
        {
            talkLabel.text = words;
            Vector3 p = talkLabel.transform.localPosition;
            // Mirrored talk places the label at -xPos, so xPos 200 gives -200. y and z are kept.
            talkLabel.transform.localPosition = new Vector3(isMirror ? -xPos : xPos, p.y, p.z);
        }
        // Audio plays only when there is a non-empty name and an audio manager.
        if (!string.IsNullOrEmpty(audioName) && GameManager.audioManager != null)
        {
            GameManager.audioManager.PlayPeristSoundWithName("CutsceneAudioObj", audioName);
        }
        StartTalk(canSkip, showTime, done);
    }

    private Action talkDone;

    private void StartTalk(bool canSkip, float showTime, Action done)
    {
        // A new talk stops the old wait, and the old callback is overwritten without being called.
        if (waitTalk != null)
        {
            StopCoroutine(waitTalk);
        }
        talkDone = done;
        // The skip button's visibility follows canSkip for each talk, so a line that cannot be
        // skipped hides it.
        NGUITools.SetActive(skip, canSkip);
        waitTalk = StartCoroutine(WaitTalk(showTime));
    }

    private IEnumerator WaitTalk(float showTime)
    {
        yield return new WaitForSeconds(showTime);
        EndTalk();
    }

    /// <summary>点击跳过当前对话</summary>
    public void OnClickSkipTalk()
    {
        if (waitTalk != null)
        {
            StopCoroutine(waitTalk);
        }
        // A tap ends the talk at once and runs its callback. With no talk pending, it only hides
        // the box.
        EndTalk();
    }

    private void EndTalk()
    {
        waitTalk = null;
        NGUITools.SetActive(talkRoot, false);
        // The callback is cleared before it runs, so it cannot run twice, and a callback that
        // starts a new talk keeps that new callback in place.
        Action a = talkDone;
        talkDone = null;
        if (a != null)
        {
            a();
        }
    }
}
