/*
 * Draws cooldown overlays for six skill slots. Each slot keeps an end time on
 * Time.realtimeSinceStartup and a total duration, and a per-slot coroutine polls the remaining
 * time each frame and redraws the mask fill and rounded-up seconds until it reaches zero.
 * InitCDTime starts or restarts a slot, ShowActionCd lifts the other slots to a shared minimum,
 * and ResetSkillCd ends one. Because state is stored as timestamps, cooldowns keep elapsing while
 * the object is hidden, and OnEnable picks them up again.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 主界面技能按钮的冷却显示：每个技能位（0 普攻，1~5 技能）一个遮罩（fillAmount 为剩余比例）和剩余秒数标签。
/// 技能释放时 SkillMgr 调 InitCDTime（技能冷却）与 ShowActionCd（公共动作冷却，落在其它技能位上）。
/// </summary>
public class SkillCdController : MonoBehaviour
{
    private static SkillCdController _instance;

    public static SkillCdController Instance
    {
        get { return _instance; }
    }

    /// <summary>技能位的个数（普攻 + 5 个技能位）</summary>
    public const int SKILL_POS_COUNT = 6;

    /// <summary>按技能位排列的冷却遮罩</summary>
    public UISprite[] cdMasks = new UISprite[0];
    /// <summary>按技能位排列的剩余秒数</summary>
    public UILabel[] cdLabels = new UILabel[0];

    /// <summary>
    /// Real-time end stamps, so Time.timeScale does not stretch cooldowns; 0 means idle.
    /// </summary>
    private readonly float[] _cdEnd = new float[SKILL_POS_COUNT];
    private readonly float[] _cdTotal = new float[SKILL_POS_COUNT];
    private readonly Coroutine[] _running = new Coroutine[SKILL_POS_COUNT];

    public int MaxSkillPos
    {
        get { return SKILL_POS_COUNT; }
    }

    void Awake()
    {
        _instance = this;
        for (int i = 0; i < SKILL_POS_COUNT; i++)
        {
            _show(i, 0f);
        }
    }

    void OnEnable()
    {
        // 隐藏期间还在冷却的技能位，重新开始显示
        for (int i = 0; i < SKILL_POS_COUNT; i++)
        {
            // Old handles are dropped before any new coroutine starts.
            _running[i] = null;
            if (GetRemainTime(i) > 0f)
            {
                _running[i] = StartCoroutine(CoolDown(i, _cdTotal[i]));
            }
            else
            {
                _show(i, 0f);
            }
        }
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>技能位 index 开始冷却 CoolTime 秒</summary>
    public void InitCDTime(int index, float CoolTime)
    {
        if (index < 0 || index >= SKILL_POS_COUNT)
        {
            return;
        }
        // A non-positive duration ends the slot's cooldown instead.
        if (CoolTime <= 0f)
        {
            ResetSkillCd(index);
            return;
        }
        _cdTotal[index] = CoolTime;
        _cdEnd[index] = Time.realtimeSinceStartup + CoolTime;
        // The old coroutine is stopped so two loops never draw the same slot.
        if (_running[index] != null)
        {
            StopCoroutine(_running[index]);
            _running[index] = null;
        }
        // StartCoroutine needs an active object; while hidden only one frame is drawn, and
        // OnEnable resumes it.
        if (gameObject.activeInHierarchy)
        {
            _running[index] = StartCoroutine(CoolDown(index, CoolTime));
        }
        else
        {
            _show(index, CoolTime);
        }
    }

    /// <summary>公共动作冷却：放了技能位 index 上的技能后，其它技能位在 actionCd 秒内也不能放</summary>
    public void ShowActionCd(int index, float actionCd)
    {
        if (actionCd <= 0f)
        {
            return;
        }
        for (int i = 0; i < SKILL_POS_COUNT; i++)
        {
            if (i == index)
            {
                continue;
            }
            // Only shorter cooldowns are raised: with actionCd 1, a slot with 4 s left is
            // untouched, while one with 0.5 s restarts at 1 s and its total becomes 1.
            if (GetRemainTime(i) < actionCd)
            {
                InitCDTime(i, actionCd);
            }
        }
    }

    /// <summary>结束技能位 index 的冷却</summary>
    public void ResetSkillCd(int index)
    {
        if (index < 0 || index >= SKILL_POS_COUNT)
        {
            return;
        }
        if (_running[index] != null)
        {
            StopCoroutine(_running[index]);
            _running[index] = null;
        }
        _cdEnd[index] = 0f;
        _cdTotal[index] = 0f;
        _show(index, 0f);
    }

    /// <summary>技能位 index 剩余的冷却秒数</summary>
    public float GetRemainTime(int index)
    {
        if (index < 0 || index >= SKILL_POS_COUNT)
        {
            return 0f;
        }
        return Mathf.Max(0f, _cdEnd[index] - Time.realtimeSinceStartup);
    }

    private IEnumerator CoolDown(int index, float cdTime)
    {
        float remain = GetRemainTime(index);
        while (remain > 0f)
        {
            _show(index, remain);
            yield return null;
            remain = GetRemainTime(index);
        }
        _cdEnd[index] = 0f;
        _cdTotal[index] = 0f;
        _running[index] = null;
        _show(index, 0f);
    }

    private void _show(int index, float remain)
    {
        // Slots beyond the assigned arrays are simply not drawn.
        UISprite mask = index < cdMasks.Length ? cdMasks[index] : null;
        UILabel label = index < cdLabels.Length ? cdLabels[index] : null;
        if (mask != null)
        {
            // Fill is remain over total, clamped, so 2.5 s of 10 gives 0.25, and the label shows
            // CeilToInt(2.5) = 3.
            mask.fillAmount = _cdTotal[index] > 0f ? Mathf.Clamp01(remain / _cdTotal[index]) : 0f;
            mask.enabled = remain > 0f;
        }
        if (label != null)
        {
            label.text = remain > 0f ? Mathf.CeilToInt(remain).ToString() : string.Empty;
        }
    }
}
