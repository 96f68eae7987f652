/*
 * Drives the faction-choice pad. A 30-second countdown starts when the pad is shown. Picking a
 * side fades the other one out, and the random button confirms at once. When the timer runs out, a
 * random choice is confirmed automatically. Confirming without a choice shows a warning that hides
 * itself after five seconds.
 */
using System;
using UnityEngine;
using Cross;

public class Pad_ChoseCamp : PadBase
{
    public UITexture campBg;
    private float timeLeft=0;
    /// <summary>
    /// 0 means nothing chosen, 1 and 2 are set by the "good" and "evil" buttons, and the random
    /// button stores 3.
    /// </summary>
    private uint camp=0;//阵营选择

    public UILabel labelTime;
    
    public UISprite camp1;
    public UISprite camp2;
    public GameObject alert;//警戒阵营提示

    public GameObject goodBtn;
    public GameObject evilBtn;

    private float alertTime=0;

    protected override void OnEnable()
    {
        base.OnEnable();
        // Both faction images start nearly transparent with their confirm buttons hidden each time
        // the pad is enabled.
        camp1.alpha = 0.01f;
        goodBtn.SetActive(false);
        camp2.alpha = 0.01f;
        evilBtn.SetActive(false);
    }

    private void _setZpBGTexture(Texture2D texture)
    {
        campBg.mainTexture = texture;
    }

    protected override void OnDisable()
    {
        GUIManager.MainGUIPanel.CheckLevelOrMission();
        GUIManager.BagPanel.SetTransShow();
        base.OnDisable();
    }
    /// <summary>
    /// 确认
    /// </summary>
    public void OnSure()
    {
        if (camp != 0)
        {
            uint isActive = 0;
            if (camp == (uint) Camp_tp.ct_random)//点了随机
            {
                // Range with integer bounds excludes the upper one, so this yields 1 or 2, and
                // isActive is set to 1 to mark the choice as random.
                camp = (uint) UnityEngine.Random.Range(1, 3);
                isActive = 1;
            }
            GameDataManager.playerFunData.SetSelfCamp(camp, isActive);
            GUIManager.effectManager.ShowCampEffect((int) camp);
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1");
        }
        else
        {
            alertTime = 5;
            alert.SetActive(true);
        }
    }
    /// <summary>
    /// 选择阵营
    /// </summary>
    public void OnClickChoseCamp()
    {
        // The action depends on the name of the pressed button; a name that matches none leaves
        // camp unchanged and only plays the click sound.
        if (UIButton.current.name == "good")
        {
            camp1.alpha = 1;
            evilBtn.SetActive(false);
            camp2.alpha = 0.01f;
            goodBtn.SetActive(true);
            camp = 1;
        }
        else if (UIButton.current.name == "evil")
        {
            camp2.alpha = 1;
            goodBtn.SetActive(false);
            camp1.alpha = 0.01f;
            evilBtn.SetActive(true);
            camp = 2;
        }
        // Random shows both images fully and hides both confirm buttons before confirming straight
        // away.
        if (UIButton.current.name == "btn_random")
        {
            GameManager.audioManager.PlayAndCacheSoundWithName("new_xy_1");
            camp1.alpha = 1;
             goodBtn.SetActive(false);
             camp2.alpha = 1;
             evilBtn.SetActive(false);
            camp = 3;
            OnSure();
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1");
    }

    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            StartTime();
        }
    }
    private void StartTime()
    {
        timeLeft = 30;
    }

    void Update()
    {
        // Counts down each frame and shows the whole seconds left with the localized suffix.
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            labelTime.text = ((int) timeLeft) +SystemManager.database.GetLanguagePark("lan_panel", "chosecamp1");

            // At zero the timer is clamped so this branch cannot run again, and a random choice is
            // forced.
            if (timeLeft <= 0)
            {
                timeLeft = 0;
                camp = (uint) Camp_tp.ct_random;
                OnSure();
            }
        }
        if (alertTime > 0)
        {
            alertTime -= Time.deltaTime;
            // The warning hides once its five seconds run out.
            if (alertTime < 0)
            {
                alertTime = 0;
                alert.SetActive(false);
            }
        }
    }
}
