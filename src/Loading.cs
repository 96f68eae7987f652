/*
 * Drives a loading screen that survives scene loads: each activation shows a random background and
 * tip, and FixedUpdate animates the progress bar toward the target that UpadteStep sets. Once the
 * target reaches the maximum, the bar finishes and the one-shot loading-over actions run. The
 * panel then fades out and deactivates, the joystick comes back if ShowJoyStickEnd allows, and the
 * one-shot hide actions run. Disabling unloads the background texture and runs LoadOverAct once.
 */
using UnityEngine;
using System;

public class Loading : MonoBehaviour
{
    public UILabel ProcessText;
    protected float _Max = 1f;
    protected float _step;
    protected float nowStep;
    public UITexture LoadTexture;
    public UISlider _Slider;
    public UILabel loadingTips;

    public static Loading Instance;
    public Action LoadOverAct;
    private float pastTime = 0f;

    private int loadingCount = 4;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Instance = this;

        // Random.Range with int bounds excludes the maximum, so the texture is one of loading0 to
        // loading3.
        string texName = "loading" + UnityEngine.Random.Range(0, loadingCount);
        LoadTexture.mainTexture = Resources.Load(texName) as Texture2D;

        UIRoot root = FindObjectOfType<UIRoot>();
        if (root != null)
        {
            // Sizes the texture in UIRoot units to cover the screen: with activeHeight 720 on a
            // 1920x1080 screen, s is 0.667 and the texture becomes 1280x720.
            float s = ((float)root.activeHeight) / Screen.height;
            LoadTexture.height = Mathf.CeilToInt(Screen.height * s);
            LoadTexture.width = Mathf.CeilToInt(Screen.width * s);
        }
    }

    void OnEnable()
    {
        string texName = "loading" + UnityEngine.Random.Range(0, loadingCount);
        LoadTexture.mainTexture = Resources.Load(texName) as Texture2D;
    }

    void OnDisable()
    {
        if (LoadTexture.mainTexture != null)
        {
            Resources.UnloadAsset(LoadTexture.mainTexture);
        }

        if (GUIManager.Instance != null && GUIManager.MainGUIPanel != null)
        {
            GUIManager.MainGUIPanel.showPower.ClosePowerEff();
            GUIManager.MainGUIPanel.TutorialSetHeadIcon(false);
        }

        // Cleared after the call so that a later disable does not run it again.
        if (LoadOverAct != null)
        {
            LoadOverAct();
            LoadOverAct = null;
        }
    }

    void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// With hideshow true the call does nothing. Otherwise it activates the screen if needed,
    /// picking a new tip, and makes step/max the target; the joystick is hidden while step is below
    /// max.
    /// </summary>
    public void UpadteStep(int step, int max, bool hideshow = false)
    {
        if (WorldManager.Instance != null && step < max && hideshow == false)
        {
            WorldManager.Instance.ShowJoyStick(false);
        }
        if (hideshow == false)
        {
            if (isActiveAndEnabled == false)
            {
                NGUITools.SetActive(gameObject, true);
                loadingTips.text = GetRandomTips();
            }
            _step = step;
            _Max = max;
        }
    }

    /// <summary>
    /// Players at level 60 or below get tips from the first half of the table and others from the
    /// second, so with 10 tips the index is 0-4 or 5-9.
    /// </summary>
    private string GetRandomTips()
    {
        int index = 0;
        if (PlayerManager.characterInfo.level <= 60)
        {
            index = UnityEngine.Random.Range(0, SystemManager.database.LoadingTips.Length / 2);
        }
        else
        {
            index = UnityEngine.Random.Range(SystemManager.database.LoadingTips.Length / 2, SystemManager.database.LoadingTips.Length);
        }
        return SystemManager.database.LoadingTips[index].str;
    }

    private Action loadingoverEvent;

    /// <summary>
    /// Actions are combined, not replaced; TriggerLoadingAction runs all of them once and then
    /// clears them.
    /// </summary>
    public void SetLoadingAction(Action action)
    {
        loadingoverEvent += action;
    }

    public void TriggerLoadingAction()
    {
        if (loadingoverEvent != null)
        {
            loadingoverEvent();
            loadingoverEvent = null;
        }
    }

    private Action loadingHideEvent;

    public void SetLoadingHideAction(Action action)
    {
        loadingHideEvent += action;
    }

    public void TriggerLoadingHideAction()
    {
        if (loadingHideEvent != null)
        {
            loadingHideEvent();
            loadingHideEvent = null;
        }
    }

    /// <summary>
    /// While nowStep has not passed _step it rises 0.1 per fixed step, and once _step reaches _Max
    /// it gains a further 0.4, so with _Max 10 the bar fills in about 20 steps. During the fade
    /// TriggerLoadingAction is called every step, but because it clears its actions they run only
    /// once. Alpha drops by 0.05 per step, so the fade takes 20 steps before the reset and
    /// deactivation.
    /// </summary>
    void FixedUpdate()
    {
        if (isActiveAndEnabled)
        {
            if (nowStep <= _step)
            {
                pastTime += Time.fixedDeltaTime;
                nowStep += 0.1f;
                _Slider.value = nowStep / _Max;
                ProcessText.text = (nowStep / _Max).ToString("0%");
            }
            if (_step >= _Max)
            {
                if (nowStep < _step)
                {
                    nowStep += 0.4f;
                    _Slider.value = nowStep / _Max;
                    ProcessText.text = (nowStep / _Max).ToString("0%");
                }
                else
                {
                    _Slider.value = 1f;
                    ProcessText.text = "100%";
                    TriggerLoadingAction();
                    var panel = GetComponent<UIPanel>();
                    if (panel.alpha > 0f)
                    {
                        panel.alpha -= 0.05F;
                    }
                    if (panel.alpha <= 0f)
                    {
                        nowStep = 0f;
                        _step = 0f;
                        panel.alpha = 1f;
                        ProcessText.text = "0%";
                        _Slider.value = 0f;
                        NGUITools.SetActive(gameObject, false);

                        if (WorldManager.Instance != null && ShowJoyStickEnd())
                        {
                            WorldManager.Instance.ShowJoyStick(true);
                        }
                        TriggerLoadingHideAction();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each check can only turn the result off, so the joystick returns only when none of the four
    /// conditions holds.
    /// </summary>
    public bool ShowJoyStickEnd()
    {
        bool isShow = true;
        //判断npc面板是否显示
        if (GUIManager.NpcPanel != null && GUIManager.NpcPanel.gameObject.activeSelf == true)
        {
            isShow = false;
        }

        //是否引导中
        if (GUIManager.CopyGuidePanel != null && GUIManager.CopyGuidePanel.gameObject.activeSelf == true && GUIManager.CopyGuidePanel.IsLeftContainerShowed() == true)
        {
            isShow = false;
        }

        //判断是否在拿宝箱过程当中
        if (GUIManager.CopyGuidePanel != null && GUIManager.CopyGuidePanel.gameObject.activeSelf == true && GUIManager.CopyGuidePanel.IsGetTreasureLeftShow() == true)
        {
            isShow = false;
        }

        //播cg过程，隐藏摇杆
        if (MapManager.Instance.IsCurmapCutSceneMap() == true)
        {
            isShow = false;
        }

        return isShow;
    }
}
