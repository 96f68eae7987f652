/*
 * Keeps one NGUI head widget per character with name, VIP, wuxun and title rows under panel, plus
 * a speech label moved under mRootObj so speech stays visible while panel is hidden. AddHeadInfo
 * creates an entry for a model and returns its index, while Get creates or finds entries for a
 * BaseController on demand. byIndex holds every entry and byOwner maps controllers to entries.
 * UpdateHeadDisplay later binds an index to its controller, carrying rows over from any entry Get
 * made first. LateUpdate places each widget above its target, mirrors the target's active state,
 * and destroys entries whose target is null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 头顶显示：每个角色头顶的名字、VIP、武勋（爵位）、称号与说话气泡，跟随角色模型
/// </summary>
public class HeadsDisplay : MonoBehaviour
{
    /// <summary>飘字的种类</summary>
    public enum eNumType
    {
        normal = 0,
        experience,
        bindCoin,
        bindGoldCoin,
        magic,
        burning,
        absorb_blood,
        mianyi,
        miss,
        shanbi,
        wugongmianyi,
        wudimianyi,
        zhimingyiji,
        lianji,
        wugongzhiming,
        yihuajiemu,
        juewangzhiren,
        siliangqianjin,
        zhenwujueji,
        anyingjuesha,
        baqihujia,
        hushengangqi,
        wujianbucui,
        wuzhongshengyou,
        zhuanshouweigong,
        nuhaikuanglan,
        dunchunijing,
        pojiacihun,
        shellReduceDamage,
        Life,
    }

    /// <summary>一个角色的头顶信息</summary>
    private class HeadInfo
    {
        /// <summary>
        /// Comes from nextIndex, which starts at 1, so 0 is never a real index; UpdateHeadDisplay
        /// treats 0 as "no index".
        /// </summary>
        public int index;
        /// <summary>
        /// Setting this to null marks the entry for removal in the next LateUpdate.
        /// </summary>
        public Transform target;
        public GameObject root;
        public UILabel name;
        public UILabel vip;
        public UILabel wuxun;
        public UILabel title;
        public UILabel speak;
        /// <summary>
        /// The running Speak coroutine, kept so a new speech or StopHeadSpeak can stop it before it
        /// clears the text.
        /// </summary>
        public Coroutine speaking;
    }

    /// <summary>所有头顶信息（名字等）的父节点：过场里隐藏名字就是隐藏它</summary>
    public UIPanel panel;
    /// <summary>头顶说话（气泡）的父节点：名字隐藏时说话照样显示</summary>
    public GameObject mRootObj;
    /// <summary>一个头顶信息的模板（子节点 name、vip、wuxun、title、speak 各带 UILabel；speak 挪到 mRootObj 下）</summary>
    public GameObject headTemplate;
    /// <summary>头顶信息在模型上方的高度</summary>
    public float headHeight = 2.2f;

    private int nextIndex = 1;
    private readonly Dictionary<int, HeadInfo> byIndex = new Dictionary<int, HeadInfo>();
    /// <summary>
    /// Every entry reachable here is also in byIndex. LateUpdate removes an entry from both
    /// dictionaries together.
    /// </summary>
    private readonly Dictionary<BaseController, HeadInfo> byOwner = new Dictionary<BaseController, HeadInfo>();

    private HeadInfo Create(Transform target, string name)
    {
        // Instantiates the template under panel, or adds an empty child when no template is set.
        // The result is then activated whatever the template's own state.
        GameObject go = headTemplate != null ? NGUITools.AddChild(panel.gameObject, headTemplate) : NGUITools.AddChild(panel.gameObject);
        go.SetActive(true);
        HeadInfo info = new HeadInfo();
        info.index = nextIndex++;
        info.target = target;
        info.root = go;
        // Rows are found by direct child name. A missing child leaves its field null, and SetText
        // then skips that row.
        info.name = Label(go, "name");
        info.vip = Label(go, "vip");
        info.wuxun = Label(go, "wuxun");
        info.title = Label(go, "title");
        info.speak = Label(go, "speak");
        if (info.speak != null)
        {
            // The speech label is reparented under mRootObj so hiding panel does not hide it;
            // LateUpdate keeps it at the widget's position. mRootObj must be set whenever the
            // template has a speak child.
            info.speak.transform.parent = mRootObj.transform;
        }
        // Only the name row starts visible, because SetText hides rows whose text is null or
        // empty.
        SetText(info.name, name);
        SetText(info.vip, null);
        SetText(info.wuxun, null);
        SetText(info.title, null);
        SetText(info.speak, null);
        // Only byIndex is filled here; the caller decides which controller, if any, owns the
        // entry.
        byIndex[info.index] = info;
        return info;
    }

    private static UILabel Label(GameObject go, string child)
    {
        Transform t = go.transform.Find(child);
        return t != null ? t.GetComponent<UILabel>() : null;
    }

    /// <summary>文字为空时隐藏该行</summary>
    private static void SetText(UILabel label, string text)
    {
        if (label == null)
        {
            return;
        }
        // Null is stored as an empty string, so the later text.Length checks in Carry and
        // HeadInfoShowModeChange never meet null.
        label.text = text ?? string.Empty;
        NGUITools.SetActive(label.gameObject, !string.IsNullOrEmpty(text));
    }

    private HeadInfo Get(BaseController bc)
    {
        HeadInfo info;
        if (bc == null)
        {
            return null;
        }
        // The lookup order is: an existing owner entry, then an unowned entry AddHeadInfo made for
        // bc.CoreModel, then a new entry following bc.CacheTrans and named from the base
        // attributes, or with an empty name when those are missing.
        if (!byOwner.TryGetValue(bc, out info))
        {
            info = ForModel(bc.CoreModel);
            if (info == null)
            {
                info = Create(bc.CacheTrans, bc.components != null && bc.components.attr != null ? bc.components.attr.mBaseAttrib.name : string.Empty);
            }
            // The result is cached so later calls for the same controller reuse it.
            byOwner[bc] = info;
        }
        return info;
    }

    /// <summary>AddHeadInfo 给这个模型加过、还没有主人的头顶信息（没有时为 null）</summary>
    private HeadInfo ForModel(GameObject model)
    {
        if (model == null)
        {
            return null;
        }
        // Linear scan that returns the first entry that follows this model's transform and that no
        // controller owns yet. ContainsValue is a linear scan as well.
        foreach (KeyValuePair<int, HeadInfo> kv in byIndex)
        {
            if (kv.Value.target == model.transform && !byOwner.ContainsValue(kv.Value))
            {
                return kv.Value;
            }
        }
        return null;
    }

    /// <summary>给模型加头顶信息，返回编号</summary>
    public int AddHeadInfo(GameObject model, int obType, string name, string title, bool onlyName)
    {
        // A null model gives a null target, so the entry is removed in the next LateUpdate unless
        // UpdateHeadDisplay binds it first.
        HeadInfo info = Create(model != null ? model.transform : null, name);
        if (!onlyName)
        {
            SetText(info.title, title);
        }
        // This index is what callers later pass to UpdateHeadDisplay.
        return info.index;
    }

    /// <summary>把编号为 index 的头顶信息交给 bc（show 为 false 时只显示名字）</summary>
    public void UpdateHeadDisplay(BaseController bc, bool show, int index)
    {
        HeadInfo info, early;
        // An index of 0, or one already removed, falls back to Get, which finds or creates the
        // entry.
        if (index != 0 && byIndex.TryGetValue(index, out info))
        {
            // 模型建好前先到的消息（如随换图来的爵位）已给 bc 建过一个：各行交给这一个，那个去掉（每人一个头顶）
            if (byOwner.TryGetValue(bc, out early) && early != info)
            {
                // Carry copies only non-empty rows, and the name is not carried, so the indexed
                // entry keeps its own name.
                Carry(early.vip, info.vip);
                Carry(early.wuxun, info.wuxun);
                Carry(early.title, info.title);
                // The early entry loses its target and is destroyed in the next LateUpdate. By
                // then bc maps to info, so its owner scan removes nothing for bc.
                early.target = null;
            }
            byOwner[bc] = info;
        }
        else
        {
            info = Get(bc);
        }
        // From now on the widget follows the controller's transform rather than the model it was
        // created for.
        info.target = bc.CacheTrans;
        if (!show)
        {
            // Hiding clears the VIP and wuxun rows but leaves the title as it was.
            SetText(info.vip, null);
            SetText(info.wuxun, null);
        }
    }

    private static void Carry(UILabel from, UILabel to)
    {
        if (from != null && from.text.Length > 0)
        {
            SetText(to, from.text);
        }
    }

    /// <summary>角色换了模型（上下坐骑）后重新跟随</summary>
    public void UpdateHeadinfoOwner(BaseController bc)
    {
        HeadInfo info = Get(bc);
        if (info != null)
        {
            info.target = bc.CacheTrans;
        }
    }

    /// <summary>只显示名字模式：隐藏其他行，名字换成 name</summary>
    public void HeadInfoShowModeChange(BaseController bc, bool onlyNameMode, string name)
    {
        HeadInfo info = Get(bc);
        SetText(info.name, name);
        // Title and wuxun come back only when leaving only-name mode, and only if they still hold
        // text. The VIP row is not touched.
        NGUITools.SetActive(info.title != null ? info.title.gameObject : null, !onlyNameMode && info.title != null && info.title.text.Length > 0);
        NGUITools.SetActive(info.wuxun != null ? info.wuxun.gameObject : null, !onlyNameMode && info.wuxun != null && info.wuxun.text.Length > 0);
    }

    public void UpdateVip(BaseController bc, bool show, uint vip)
    {
        // For example, show true with vip 3 gives "VIP3". A vip of 0 or show false hides the row.
        SetText(Get(bc).vip, show && vip > 0 ? "VIP" + vip : null);
    }

    public void UpdateWuxun(BaseController bc, string wuxun, bool onlyName)
    {
        SetText(Get(bc).wuxun, onlyName ? null : wuxun);
    }

    public void UpdateTitles(BaseController bc, bool show, string title)
    {
        SetText(Get(bc).title, show ? title : null);
    }

    /// <summary>头顶说话 showTime 秒</summary>
    public void HeadSpeakByParam(BaseController talker, string words, float showTime)
    {
        HeadInfo info = Get(talker);
        // The earlier speech coroutine is stopped so it cannot clear the new words before their
        // time is up.
        if (info.speaking != null)
        {
            StopCoroutine(info.speaking);
        }
        info.speaking = StartCoroutine(Speak(info, words, showTime));
    }

    /// <summary>按说话表（音效名 → 文字、时长）头顶说话</summary>
    public void HeadSpeakByTalkConfig(BaseController talker, string audioName)
    {
        // An audio name with no entry in the table produces no speech.
        TalkWordsConfig words = SystemManager.database.GetTalkWords(audioName);
        if (words != null)
        {
            HeadSpeakByParam(talker, words.speakWords, words.speakTime);
        }
    }

    public void StopHeadSpeak(BaseController talker)
    {
        HeadInfo info;
        // Only byOwner is read, so stopping speech never creates an entry for a controller that
        // has none.
        if (byOwner.TryGetValue(talker, out info))
        {
            if (info.speaking != null)
            {
                StopCoroutine(info.speaking);
                info.speaking = null;
            }
            SetText(info.speak, null);
        }
    }

    private IEnumerator Speak(HeadInfo info, string words, float showTime)
    {
        SetText(info.speak, words);
        // WaitForSeconds counts scaled game time, so the speech lasts longer when Time.timeScale
        // is below 1.
        yield return new WaitForSeconds(showTime);
        SetText(info.speak, null);
        // The handle is cleared so a later stop does not target a finished coroutine.
        info.speaking = null;
    }

    /// <summary>头顶信息跟随目标、随目标显隐；目标没了就移除</summary>
    void LateUpdate()
    {
        // Dead keys are collected and removed after the loop, because a Dictionary cannot be
        // changed while it is enumerated.
        List<int> gone = null;
        foreach (KeyValuePair<int, HeadInfo> kv in byIndex)
        {
            HeadInfo info = kv.Value;
            // A destroyed Unity target also compares equal to null here, so a removed model
            // retires its widget.
            if (info.target == null)
            {
                if (gone == null)
                {
                    gone = new List<int>();
                }
                gone.Add(kv.Key);
                continue;
            }
            // 目标隐藏（离开视野等）时头顶信息也隐藏
            bool shown = info.target.gameObject.activeInHierarchy;
            // SetActive is called only when the state actually changes.
            if (info.root.activeSelf != shown)
            {
                info.root.SetActive(shown);
            }
            // For example, a target at (5, 0, 3) with headHeight 2.2 puts the widget at (5, 2.2,
            // 3).
            info.root.transform.position = info.target.position + new Vector3(0f, headHeight, 0f);
            if (info.speak != null)
            {
                info.speak.transform.position = info.root.transform.position;
            }
        }
        if (gone == null)
        {
            return;
        }
        for (int i = 0; i < gone.Count; i++)
        {
            HeadInfo info = byIndex[gone[i]];
            byIndex.Remove(gone[i]);
            // Every controller mapped to this entry is unmapped, so Get cannot return a destroyed
            // widget.
            List<BaseController> owners = new List<BaseController>();
            foreach (KeyValuePair<BaseController, HeadInfo> kv in byOwner)
            {
                if (kv.Value == info)
                {
                    owners.Add(kv.Key);
                }
            }
            for (int j = 0; j < owners.Count; j++)
            {
                byOwner.Remove(owners[j]);
            }
            Destroy(info.root);
            // The speech label lives under mRootObj rather than the root, so it has to be
            // destroyed on its own.
            if (info.speak != null)
            {
                Destroy(info.speak.gameObject);
            }
        }
    }
}
