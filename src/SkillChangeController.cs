/*
 * A picker for a skill slot. OpenChangeSKill stores the callback, opens the panel, destroys the
 * previous items and clones itemTemplate under grid once per skill. Each clone is named after its
 * skill id and gets a click handler. A click reads the id back from the clone's name, drops the
 * stored callback, closes the panel and then calls that callback. Instance is set in Awake and
 * cleared on destroy only if it still points at this object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 换技能的选择框：列出可放到某个技能位上的技能（图标 + 名字），点中一个就回调它的 id 并关闭
/// </summary>
public class SkillChangeController : MonoBehaviour
{
    private static SkillChangeController _instance;

    public static SkillChangeController Instance
    {
        get { return _instance; }
    }

    /// <summary>选择框（打开/关闭的就是它）</summary>
    public GameObject panel;
    /// <summary>技能项排列在这里</summary>
    public UIGrid grid;
    /// <summary>技能项模板：子物体里有图标 UISprite 和名字 UILabel</summary>
    public GameObject itemTemplate;

    private Action<int> _onChoose;
    private readonly List<GameObject> _items = new List<GameObject>();

    void Awake()
    {
        _instance = this;
        if (itemTemplate != null)
        {
            // The template is hidden so it never shows up as an item; each clone is activated on
            // its own when it is created.
            itemTemplate.SetActive(false);
        }
        if (panel != null)
        {
            panel.SetActive(false);
        }
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>列出 sks 供选择，选中后以技能 id 回调 onChoose</summary>
    public void OpenChangeSKill(List<skillsInfo> sks, Action<int> onChoose)
    {
        _onChoose = onChoose;
        if (panel != null)
        {
            panel.SetActive(true);      // 先打开：技能项要在打开的框里才找得到它的图标和名字
        }
        for (int i = 0; i < _items.Count; i++)
        {
            // Destroy only takes effect at the end of the frame, so old items are unparented
            // first; otherwise grid.Reposition later in this call would still lay them out.
            _items[i].transform.parent = null;
            Destroy(_items[i]);
        }
        _items.Clear();
        if (sks != null && grid != null && itemTemplate != null)
        {
            for (int i = 0; i < sks.Count; i++)
            {
                GameObject go = NGUITools.AddChild(grid.gameObject, itemTemplate);
                // The name carries the skill id for _onClickItem: skid 1203 gives the name "1203",
                // and the click parses it back to 1203.
                go.name = sks[i].skid.ToString();
                go.SetActive(true);
                UISprite icon = go.GetComponentInChildren<UISprite>();
                if (icon != null)
                {
                    string iconName = LoadConfigManager.svrSkillConfig.GetSkillIconName((int)sks[i].skid);
                    if (GUIManager.Instance != null)
                    {
                        GUIManager.Instance._LoadTexture(iconName, icon);
                    }
                    else
                    {
                        icon.spriteName = iconName;
                    }
                }
                UILabel label = go.GetComponentInChildren<UILabel>();
                if (label != null)
                {
                    label.text = SystemManager.database.GetLanguagePark("skillName", sks[i].skid.ToString());
                }
                UIEventListener.Get(go).onClick = _onClickItem;
                _items.Add(go);
            }
            grid.Reposition();
        }
    }

    public void Close()
    {
        if (panel != null)
        {
            panel.SetActive(false);
        }
    }

    private void _onClickItem(GameObject go)
    {
        int id;
        // A clicked object whose name is not an integer is ignored, and the panel stays open.
        if (!int.TryParse(go.name, out id))
        {
            return;
        }
        Action<int> cb = _onChoose;
        // Cleared before Close and before the call, so a choice fires at most once per opening,
        // and a callback that reopens the picker keeps its new callback.
        _onChoose = null;
        Close();
        if (cb != null)
        {
            cb(id);
        }
    }
}
