/*
 * One item slot in the UI. Maincreat finds the Bg, Icon, Num and Lock children and hooks up click
 * events, and each setter calls it first, so a slot works whether or not Awake has run. Contents
 * come from a BagItem, a template id or an award entry. Clicks go to the caller's handlers or,
 * without one, open the item tooltip, and a locked slot ignores clicks.
 */
using System;
using UnityEngine;
using Cross;

/// <summary>
/// 界面上的一个物品格子：图标、数量、背景、锁；点击默认弹出物品说明，也可由界面指定单击、双击的处理
/// 子节点（预设 UI/GuiBagItem）：Bg 背景、Icon 图标、Num 数量、Lock 锁
/// </summary>
public class GuiBagItem : MonoBehaviour
{
    public UISprite icon;
    public UILabel numLabel;
    public GameObject bg;
    public GameObject lockObj;

    /// <summary>格子里的物品，空格子为 null</summary>
    public BagItem bagItem;
    /// <summary>格子所在的位置（仓库、临时仓库……）</summary>
    public PositionType posType = PositionType.None;

    /// <summary>单击；为 null 时弹出物品说明</summary>
    public Action<GuiBagItem> ActionOnClick;
    /// <summary>双击</summary>
    public Action<GuiBagItem> ActionOnDoubleClick;
    /// <summary>物品说明关闭时（由打开本格子的界面给出）</summary>
    public Action closeCallback;

    private bool _created;
    private bool _locked;

    void Awake()
    {
        Maincreat();
    }

    /// <summary>
    /// 找到子节点并挂上点击事件（创建格子后调用，重复调用无妨）
    /// </summary>
    public void Maincreat()
    {
        // The flag makes repeat calls cheap; children already set in the inspector are kept, and
        // only missing ones are looked up.
        if (_created)
        {
            return;
        }
        _created = true;
        if (icon == null)
        {
            icon = _find<UISprite>("Icon");
        }
        if (numLabel == null)
        {
            numLabel = _find<UILabel>("Num");
        }
        if (bg == null)
        {
            Transform t = transform.Find("Bg");
            bg = t != null ? t.gameObject : null;
        }
        if (lockObj == null)
        {
            Transform t = transform.Find("Lock");
            lockObj = t != null ? t.gameObject : null;
        }
        UIEventListener listener = UIEventListener.Get(gameObject);
        // These handlers are assigned rather than added, so they replace any set earlier on the
        // listener.
        listener.onClick = _onClick;
        listener.onDoubleClick = _onDoubleClick;
    }

    private T _find<T>(string name) where T : Component
    {
        Transform t = transform.Find(name);
        return t != null ? t.GetComponent<T>() : null;
    }

    /// <summary>放入物品（null 为清空格子）</summary>
    public void SetValue(BagItem item)
    {
        Maincreat();
        bagItem = item;
        // A slot without an item, or with an item that has no info, clears both icon and number.
        if (item == null || item.info == null)
        {
            SetIcon(string.Empty);
            _setNum(string.Empty);
            return;
        }
        SetIcon(item.iconName);
        SetItemNum((int)item.info.cnt);
    }

    /// <summary>按模板id（技能时按技能id）放入一个物品；data 为服务器的物品数据（有时按它显示）</summary>
    public void SetValue(int tpid, BagItemType type = BagItemType.Generic, ItemInfo data = null, Action closeCallback = null)
    {
        // This is set before the tpid check, so even an empty slot takes the new callback,
        // including null when none is given.
        this.closeCallback = closeCallback;
        if (tpid <= 0)
        {
            SetValue((BagItem)null);
            return;
        }
        BagItem item = BagItem.Create(type);
        if (data != null)
        {
            // Server data, when given, initialises the item instead of the bare template id.
            item.Init(data);
        }
        else
        {
            item.Init((uint)tpid);
        }
        SetValue(item);
    }

    /// <summary>奖励的一项：{tpid, cnt} 物品，或 {type, cnt} 货币/经验（图标按货币类型）</summary>
    public void ShowAwdInfo(Variant awd)
    {
        if (awd == null)
        {
            SetValue((BagItem)null);
            return;
        }
        // A missing cnt counts as 1.
        int cnt = awd.ContainsKey("cnt") ? awd["cnt"]._int : 1;
        if (awd.ContainsKey("tpid"))
        {
            // This call leaves closeCallback null, because the overload's default is used.
            SetValue(awd["tpid"]._int);
            SetItemNum(cnt);
        }
        else
        {
            SetValue((BagItem)null);
            SetIcon(_moneySprite(awd["type"]._str));
            // Currency shows any count above 0, but item counts show only above 1, so 1 gold shows
            // "1" while 1 item shows nothing.
            SetItemNum(cnt, 0);
        }
    }

    private static string _moneySprite(string type)
    {
        switch (type)
        {
            case "gld":
                return "铜钱";
            case "yb":
                return "元宝";
            case "bndyb":
                return "绑元";
            case "hexp":
                return "荣誉";
            default:
                // Unknown types are used unchanged as the sprite name.
                return type;
        }
    }

    /// <summary>图标（空串为不显示）</summary>
    public void SetIcon(string spriteName)
    {
        Maincreat();
        if (icon == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(spriteName))
        {
            icon.spriteName = string.Empty;
            icon.gameObject.SetActive(false);
            return;
        }
        icon.gameObject.SetActive(true);
        // Without a GUIManager, the name is set on the sprite directly instead of being loaded
        // through it.
        if (GUIManager.Instance != null)
        {
            GUIManager.Instance._LoadTexture(spriteName, icon);
        }
        else
        {
            icon.spriteName = spriteName;
        }
    }

    /// <summary>数量：大于 minShow 时显示（默认 1 个不显示）</summary>
    public void SetItemNum(int num, int minShow = 1)
    {
        // With the default minShow of 1, a count of 1 hides the label and 5 shows "5".
        _setNum(num > minShow ? num.ToString() : string.Empty);
    }

    /// <summary>在数量处显示一段文字（如“售罄”、“限購:3”）</summary>
    public void ShowSpecialNum(string txt)
    {
        _setNum(txt);
    }

    private void _setNum(string txt)
    {
        Maincreat();
        if (numLabel != null)
        {
            numLabel.text = txt;
            numLabel.gameObject.SetActive(!string.IsNullOrEmpty(txt));
        }
    }

    /// <summary>图标变灰（未选中、不可用）</summary>
    public void SetIconSpriteGray(bool gray)
    {
        Maincreat();
        if (icon != null)
        {
            icon.SetGray(gray);
        }
    }

    /// <summary>上锁（未开启的格子）：锁住的格子不响应点击</summary>
    public void SetLock(bool isLock)
    {
        Maincreat();
        _locked = isLock;
        if (lockObj != null)
        {
            lockObj.SetActive(isLock);
        }
    }

    public void SetBgActive(bool active)
    {
        Maincreat();
        if (bg != null)
        {
            bg.SetActive(active);
        }
    }

    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    private void _onClick(GameObject go)
    {
        // Locked slots ignore clicks before any handler runs.
        if (_locked)
        {
            return;
        }
        if (ActionOnClick != null)
        {
            ActionOnClick(this);
            return;
        }
        // The tooltip only opens for generic items that have info; other types do nothing on click
        // when no handler is set.
        if (bagItem != null && bagItem.info != null && bagItem.type == BagItemType.Generic && UIToolTipManager.Instance != null)
        {
            UIToolTipManager.Instance.ShowPad(true, bagItem);
        }
    }

    private void _onDoubleClick(GameObject go)
    {
        if (_locked)
        {
            return;
        }
        if (ActionOnDoubleClick != null)
        {
            ActionOnDoubleClick(this);
        }
    }

    void OnDisable()
    {
        if (closeCallback != null)
        {
            // The callback is cleared before the call, so it runs once per assignment even if it
            // disables the slot again.
            Action cb = closeCallback;
            closeCallback = null;
            cb();
        }
    }
}
