/*
 * Drives the pad's animations for results, level-up, joining a camp and learning a new skill. It
 * does this by enabling child objects, restarting NGUI tweens and sprite animations, and chaining
 * Invoke calls by method name. Awake stores the instance that Instance returns. ShowEffect picks
 * one of two sprites, then BeginAnimation1 schedules either the star sequence that ends in Close
 * or the fade in FailedAnim. ShowLevelUp fills the stat labels and leaves Update to hide the
 * banner after 2.5 seconds.
 */
using UnityEngine;

public class EffectManager : PadBase
{
    public GameObject parent;
    //光效动画
    public UISprite animationSprite;
    public UISprite animationSuccss;
    public GameObject animationSpriteTf;
    public TweenScale tsSprite;
    public TweenScale sucSprite;
    public UISpriteAnimation star1;
    public UISpriteAnimation star2;
    /// <summary>
    /// Set by ShowEffect for a 转职成功 effect when IsEquip is false, and cleared again in Star2Effect.
    /// </summary>
    private bool isTransfer;
	private static EffectManager _instance;
    
    //关闭灵魂炸弹
    public GameObject CloseLv;

    //升级特效
    public UISprite LevelUp;  //升级动画母体
    public TweenScale tsLevelUp;
    public TweenPosition tpLevelUp;
    public UISpriteAnimation LevelUpStar1;
    public UISpriteAnimation LevelUpStar2;
    public bool isSuccess;
    private bool isLevelUp;
    /// <summary>
    /// Time.time when ShowLevelUp last ran; Update measures the banner's lifetime from it.
    /// </summary>
    private float currentTime;

    //升级特效相关
    public UILabel UIlevel;
    public UILabel hitpoint1, hitpoint2;
    public UILabel attack1, attack2;
    public UILabel def1, def2;
    public UILabel skp1, skp2;


    /// <summary>
    /// Last name passed to ShowEffect; BeginAnimation1 reads it to choose which scale tween to
    /// play.
    /// </summary>
    public string currName = string.Empty;


    public static EffectManager Instance
    {
        get
        {
            
            return _instance;
        }
    }

    void Awake()
    {
        // Instance returns null until this Awake has run.
        _instance = this.GetComponent<EffectManager>();
    }

    public void OnClickCloseLV()
    {
        if (CloseLv)
            CloseLv.SetActive(false);

    }

    public void ShowLevelUp()
    {
        if (!gameObject.activeSelf)
            ShowPad(true);

        // Both tweens restart from their start values, so a repeated level-up replays in full.
        LevelUp.cachedGameObject.SetActive(true);
        tsLevelUp.ResetToBeginning();
        tsLevelUp.PlayForward();

        tpLevelUp.ResetToBeginning();
        tpLevelUp.PlayForward();

        // The star bursts start at 0.4 s and 0.6 s, and each one hides itself 2 s or 1 s later.
        Invoke("LevelUpStar1Effect", 0.4f);
        Invoke("LevelUpStar2Effect", 0.6f);

        currentTime = Time.time;
        isLevelUp = true;

        string level = PlayerManager.characterInfo.level.ToString();
        UIlevel.text = level;
        hitpoint1.text = PlayerManager.temp_info.hp.ToString();
        hitpoint2.text = PlayerManager.characterInfo.max_hp.ToString();
        attack1.text = PlayerManager.temp_info.attack.ToString();
        attack2.text = PlayerManager.characterInfo.atk.ToString();
        def1.text = PlayerManager.temp_info.def.ToString();
        def2.text = PlayerManager.characterInfo.def.ToString();
        // When qexp is below 1, the left-hand skill value shows 0 instead of
        // temp_info.skill_point.
        if (PlayerManager.characterInfo.qexp < 1)
        {
            skp1.text = "0";
        }
        else
        {
            skp1.text = PlayerManager.temp_info.skill_point.ToString();
        }
        skp2.text = PlayerManager.characterInfo.qexp.ToString();
    }

    void LevelUpStar1Effect()
    {
        LevelUpStar1.gameObject.SetActive(true);
        LevelUpStar1.ResetToBeginning();
        Invoke("LevelUpStarEffect1False", 2f);
    }

    void LevelUpStarEffect1False()
    {
        LevelUpStar1.gameObject.SetActive(false);
    }

    void LevelUpStar2Effect()
    {
        LevelUpStar2.gameObject.SetActive(true);
        LevelUpStar2.ResetToBeginning();
        Invoke("LevelUpStarEffect2False", 1f);
    }

    void Update()
    {
        // Polled every frame. For example, if ShowLevelUp ran at Time.time 10.0, the banner hides
        // on the first frame after 12.5.
        if (isLevelUp && Time.time - currentTime > 2.5f)
        {
            isLevelUp = false;
            LevelUpOver();
        }
    }

    void LevelUpStarEffect2False()
    {
        LevelUpStar2.gameObject.SetActive(false);
    }

    void LevelUpOver()
    {
        LevelUp.cachedGameObject.SetActive(false);
    }

    /// <summary>
    /// 动画入口
    /// </summary>
    public void ShowEffect(string EffectName,bool isSucc, bool IsEquip = false)
    {
        isSuccess = isSucc;
        currName = EffectName;


        // Task completion and every failure use animationSprite; any other success uses
        // animationSuccss inside animationSpriteTf.
        if (EffectName == "完成任务" || !isSuccess)
        {
            animationSprite.spriteName = EffectName;
            animationSprite.MakePixelPerfect();
            animationSprite.gameObject.SetActive(true);
            animationSpriteTf.gameObject.SetActive(false);
        }
        else
        {
            animationSuccss.spriteName = EffectName;
            animationSprite.gameObject.SetActive(false);
            animationSpriteTf.SetActive(true);
        }


		if(!gameObject.activeSelf)
				ShowPad(true);

        parent.SetActive(true);
        // Cancels steps still pending from an earlier effect, so its Close cannot hide this one
        // mid-play.
        CancelEffectInvokes();
        // Position and alpha are reset because FailedAnim tweens the sprite to (0,45) and alpha 0.
        animationSprite.cachedTransform.localPosition = new Vector3(-90f, 80f, 0);
        animationSprite.alpha=1f;
        // For 完成任务 the same setup repeats, but the sprite is centred at x 0 instead of -90.
        if (EffectName == "完成任务")
        {
			ShowPad(true);
            parent.SetActive(true);
            CancelEffectInvokes();
            animationSprite.cachedTransform.localPosition = new Vector3(0f, 80f, 0);
            animationSprite.alpha=1f;
        }
        animationSpriteTf.transform.localPosition = new Vector3(-140f, 80f, 0);
        // While WuxunPanel is active, a 进阶成功 effect is raised to y 221.
        if (GUIManager.WuxunPanel.gameObject.activeInHierarchy)
        {
            if (EffectName == "进阶成功")
            {
                animationSpriteTf.transform.localPosition = new Vector3(0f, 221f, 0);
            }

        }
        star1.gameObject.SetActive(false);
        star2.gameObject.SetActive(false);
        // isTransfer is set after this call, but Star2Effect only fires 0.6 s later, so it still
        // sees the flag.
        BeginAnimation1();
        if (EffectName=="转职成功")
        {
            if(!IsEquip)
                isTransfer = true;
        }
    }

    private void CancelEffectInvokes()
    {
        // Only the result-effect steps are cancelled; level-up, camp and new-skill invokes keep
        // running.
        CancelInvoke("Star1Effect");
        CancelInvoke("Star2Effect");
        CancelInvoke("StarEffect1False");
        CancelInvoke("StarEffect2False");
        CancelInvoke("FailedAnim");
        CancelInvoke("Close");
    }

    void BeginAnimation1()
    {
        if (currName == "完成任务" || !isSuccess)
        {
            tsSprite.ResetToBeginning();
            tsSprite.PlayForward();
        }
        else
        {
            sucSprite.ResetToBeginning();
            sucSprite.PlayForward();
        }
        // On success, star1 shows at 0.2 s, star2 at 0.6 s, star1 hides at 1.0 s, and star2 hides
        // and the pad closes at 1.4 s.
        if (isSuccess)
        {
            Invoke("Star1Effect", 0.2f);
            Invoke("Star2Effect", 0.6f);
            Invoke("StarEffect1False", 1f);
            Invoke("StarEffect2False", 1.4f);
        }
        else
        {
            Invoke("FailedAnim", 0.8f);
        }
    }

    void Star1Effect()
    {
        star1.gameObject.SetActive(true);
        star1.ResetToBeginning();
    }

    void StarEffect1False()
    {
        star1.gameObject.SetActive(false); 
    }

    void Star2Effect()
    {
        star2.gameObject.SetActive(true);
        star2.ResetToBeginning();
        // The flag is cleared first, so the transfer pad closes and the new-skill effect starts
        // once per ShowEffect.
        if (isTransfer)
        {
            isTransfer = false;
            GUIManager.TranferPad.ClosePad();
            ShowNewSkillEffect();
        }
    }

    void StarEffect2False()
    {
        star2.gameObject.SetActive(false);
        Close();
    }

    void FailedAnim()
    {
        // Fades to alpha 0 and drifts to (0,45) over 0.4 s; Close at 0.45 s waits until both
        // tweens end.
        TweenAlpha.Begin(animationSprite.cachedGameObject, 0.4f, 0);
        TweenPosition.Begin(animationSprite.cachedGameObject, 0.4f, new Vector3(0f, 45f, 0f));
        Invoke("Close", 0.45f);
    }

    void Close()
    {
        parent.SetActive(false);
    }

    #region 入营特效
    public GameObject CampParent;
    public UISprite CampSprite;
    public UISpriteAnimation StarEffect;
    public GameObject BombObj;
    public GameObject BombStar;

    /// <summary>
    /// 入营特效
    /// </summary>
    public void ShowCampEffect(int camp)
    {
		if(!gameObject.activeSelf)
				ShowPad(true);
        CampParent.SetActive(true);
        CampSprite.cachedGameObject.SetActive(true);
        // camp 1 picks the 正 sprite; any other value picks 邪.
        CampSprite.spriteName = camp == 1 ? "正" : "邪";
        // Starts small and faint so StarEffStart can grow it to full size and opacity over 0.25 s.
        CampSprite.cachedTransform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        CampSprite.alpha = 0.1f;
        StarEffect.gameObject.SetActive(true);
        StarEffect.ResetToBeginning();
        StarEffect.Play();
        // Timeline: the sprite grows at 0.07 s, moves at 1.4 s, the bomb appears at 1.7 s and dims
        // at 1.9 s, and the parent hides at 2.2 s.
        Invoke("StarEffStart", 0.07f);
        Invoke("MoveCamp", 1.4f);
    }

    void StarEffStart()
    {
        TweenScale.Begin(CampSprite.cachedGameObject, 0.25f, Vector3.one);
        TweenAlpha.Begin(CampSprite.cachedGameObject, 0.25f, 1);
    }

    void MoveCamp()
    {
        StarEffect.gameObject.SetActive(false);
        // Shrinks to 0.3 scale while it flies to (-345,300).
        TweenPosition.Begin(CampSprite.cachedGameObject, 0.3f, new Vector3(-345f, 300f, 0));
        TweenScale.Begin(CampSprite.cachedGameObject, 0.3f, new Vector3(0.3f, 0.3f, 0.3f));
        Invoke("ShowBombEffect", 0.3f);
    }

    void ShowBombEffect()
    {
        BombObj.SetActive(true);
        BombStar.SetActive(true);
        // Zero scale before the 0.1 s scale tween makes the bomb pop in from nothing.
        BombObj.transform.localScale = Vector3.zero;
        UISprite bomb = BombObj.GetComponent<UISprite>();
        bomb.alpha = 0.4f;
        TweenAlpha.Begin(CampSprite.cachedGameObject, 0.2f, 0);
        TweenScale.Begin(BombObj, 0.1f, Vector3.one);
        TweenAlpha.Begin(BombObj, 0.1f, 1f);
        Invoke("BombOver", 0.2f);

    }

    void BombOver()
    {
        // Dims the bomb only to alpha 0.3; CloseCampEff then hides the whole parent 0.3 s later.
        TweenAlpha.Begin(BombObj, 0.3f, 0.3f);

        Invoke("CloseCampEff", 0.3f);
    }

    void CloseCampEff()
    {
        CampParent.SetActive(false);
    }

    #endregion

    #region 新技能特效

    public GameObject AnimParent;
    public UISpriteAnimation Anim;

    /// <summary>
    /// 学习新技能特效
    /// </summary>
    public void ShowNewSkillEffect()
    {
		if(!gameObject.activeSelf)
				ShowPad(true);
        AnimParent.SetActive(true);
        Anim.ResetToBeginning();
        Anim.Play();
        // The skill pad opens at 0.5 s, and the animation parent hides at 1.5 s.
        Invoke("ShowSkillPad", 0.5f);
        Invoke("ShowNewSkillFalse", 1.5f);
    }

    void ShowSkillPad()
    {
        GUIManager.SkillPanel.ShowPad(true);
        // A carrlvl above 5 sets the bar to 1; otherwise it is set to 0.
        if (PlayerManager.characterInfo.carrlvl > 5)
            GUIManager.SkillPanel.setBar(1f);
        else
            GUIManager.SkillPanel.setBar(0f);
    }

    void ShowNewSkillFalse()
    {
        AnimParent.SetActive(false);
    }

    #endregion
}
