/*
 * Builds the per-character head display for NGUI: an HP slider with a hurt sprite, timed floating
 * labels, and a combo counter that hides itself. HeadTextDisplay's Awake finds or adds a
 * HeadHudText, so hudText is set before anything calls it. Each floating label is its own child
 * GameObject. It stays inactive until its delay passes and is destroyed by Update once its stay
 * time ends. ComboHudText also relies on its own Update to hide the count once stayTime has passed
 * since the last ShowAttackCombo.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 一个角色的头顶显示（HeadTextEffectManager 的缓存池里的一项）：血条、飘字
/// </summary>
public class HeadTextDisplay : MonoBehaviour
{
    /// <summary>跟随的挂点（角色的名字挂点）</summary>
    public Transform target;
    public BaseController basecontroller;
    /// <summary>飘字</summary>
    public HeadHudText hudText;
    /// <summary>血条</summary>
    public UISlider hpBar;
    /// <summary>血条上的图（受伤时显示）</summary>
    public UISprite hpSprite;

    /// <summary>
    /// Starts true, and only the HpEnable setter changes it; the setter also shows or hides the bar
    /// object when one is assigned.
    /// </summary>
    private bool hpEnable = true;

    void Awake()
    {
        // Looks in the children first and only then adds a HeadHudText to this GameObject itself,
        // so hudText is never null after Awake.
        if (hudText == null)
        {
            hudText = GetComponentInChildren<HeadHudText>();
            if (hudText == null)
            {
                hudText = gameObject.AddComponent<HeadHudText>();
            }
        }
    }

    /// <summary>血条是否显示</summary>
    public bool HpEnable
    {
        get { return hpEnable; }
        set
        {
            hpEnable = value;
            if (hpBar != null)
            {
                hpBar.gameObject.SetActive(value);
            }
        }
    }

    public void ShowHideSprite(bool show)
    {
        if (hpSprite != null)
        {
            hpSprite.gameObject.SetActive(show);
        }
    }

    public void UpdateHp(int hp, int maxhp)
    {
        if (hpBar != null)
        {
            // The ratio is clamped into 0..1. For example, hp 30 and maxhp 120 give 0.25, and hp
            // above maxhp gives 1. A maxhp of 0 or less gives 0 instead of dividing by zero.
            hpBar.value = maxhp > 0 ? Mathf.Clamp01((float)hp / maxhp) : 0f;
        }
        // The hurt sprite shows only when maxhp is positive and hp is below it. Full HP and a
        // maxhp of 0 both hide it.
        ShowHideSprite(maxhp > 0 && hp < maxhp);
    }

}

/// <summary>
/// 头顶飘字：每条字显示一段时间后消失
/// </summary>
public class HeadHudText : MonoBehaviour
{
    /// <summary>
    /// One floating label, with the absolute Time.time moments at which it appears and at which
    /// Update destroys it.
    /// </summary>
    private class Entry
    {
        public UILabel label;
        public float showTime;
        public float endTime;
    }

    /// <summary>
    /// Kept in the order labels were added; Update walks it backwards so RemoveAt does not skip the
    /// next entry.
    /// </summary>
    private readonly List<Entry> entries = new List<Entry>();

    /// <summary>当前显示中的飘字</summary>
    public List<string> Texts
    {
        get
        {
            // A new list is built on each read. It includes labels still waiting out their delay,
            // because those are already in entries while inactive.
            List<string> list = new List<string>();
            for (int i = 0; i < entries.Count; i++)
            {
                list.Add(entries[i].label.text);
            }
            return list;
        }
    }

    /// <summary>
    /// 加一条飘字：delay 秒后出现，停留 stayTime 秒；curveflag 为飘动方式（0 向上，8 向下，其余随机方向）
    /// </summary>
    public void Add(HeadWordsUsage usage, string text, float delay, float stayTime, Vector3 right, Vector3 up, Vector3 forward,
        Camera targetCamera, Camera uiCamera, Vector3 worldPos, int curveflag)
    {
        // Null or empty text adds no label and no entry.
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        GameObject go = new GameObject(usage.ToString());
        go.transform.SetParent(transform, false);
        // The layer is copied from this object so the camera that draws the head display also
        // draws the new label.
        go.layer = gameObject.layer;
        UILabel label = go.AddComponent<UILabel>();
        label.text = text;
        Entry e = new Entry();
        e.label = label;
        e.showTime = Time.time + delay;
        // The stay time is at least 0.1 s. For example, with delay 0.5 and stayTime 0 at Time.time
        // 10, showTime is 10.5 and endTime is 10.6.
        e.endTime = e.showTime + Mathf.Max(0.1f, stayTime);
        // A label is active at once only when delay is 0 or less; otherwise Update activates it
        // when showTime is reached.
        go.SetActive(delay <= 0);
        float dir = curveflag == 8 ? -1f : 1f;
        // curveflag 8 puts the label 10 units below, and every other value puts it 10 above. Only
        // flags 1 to 7 get an x offset of (curveflag - 4) * 10, so 1 gives -30, 4 gives 0 and 7
        // gives 30.
        go.transform.localPosition = new Vector3(curveflag > 0 && curveflag < 8 ? (curveflag - 4) * 10f : 0f, dir * 10f, 0f);
        entries.Add(e);
    }

    void Update()
    {
        for (int i = entries.Count - 1; i >= 0; i--)
        {
            Entry e = entries[i];
            // A label destroyed elsewhere leaves a null reference, and its entry is simply
            // dropped.
            if (e.label == null)
            {
                entries.RemoveAt(i);
                continue;
            }
            if (!e.label.gameObject.activeSelf && Time.time >= e.showTime)
            {
                e.label.gameObject.SetActive(true);
            }
            // The end check follows the show check, so a label whose endTime has already passed
            // can be activated and destroyed in the same frame.
            if (Time.time >= e.endTime)
            {
                Destroy(e.label.gameObject);
                entries.RemoveAt(i);
            }
        }
    }
}

/// <summary>
/// 连击数显示
/// </summary>
public class ComboHudText : MonoBehaviour
{
    public UILabel comboLabel;
    /// <summary>连击数显示多久后消失（秒）</summary>
    public float stayTime = 2f;
    private float hideTime;

    public void ShowAttackCombo(int num)
    {
        // Resolved lazily on the first call: first a UILabel among the children, otherwise one
        // added to this GameObject.
        if (comboLabel == null)
        {
            comboLabel = GetComponentInChildren<UILabel>();
            if (comboLabel == null)
            {
                comboLabel = gameObject.AddComponent<UILabel>();
            }
        }
        // A count of 0 or less hides the label at once and leaves hideTime unchanged.
        if (num <= 0)
        {
            comboLabel.gameObject.SetActive(false);
            return;
        }
        comboLabel.text = num.ToString();
        comboLabel.gameObject.SetActive(true);
        // Each call pushes the hide moment forward. With stayTime 2, a call at Time.time 5 keeps
        // the count visible until 7.
        hideTime = Time.time + stayTime;
    }

    void Update()
    {
        // A label sitting on this GameObject itself is never auto-hidden here, since deactivating
        // it would also deactivate this component.
        if (comboLabel != null && comboLabel.gameObject.activeSelf && comboLabel.gameObject != gameObject && Time.time >= hideTime)
        {
            comboLabel.gameObject.SetActive(false);
        }
    }
}
