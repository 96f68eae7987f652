/*
 * Drives the currency header: it shows the three currency amounts from the player's character info
 * and sends the add buttons to shop or activity windows. ShowTitle reference-counts visibility.
 * The add buttons share a one-second click throttle, and a click that passes it also resets
 * PadBase callback state before a window opens.
 */
using UnityEngine;

public class TitleShow : MonoBehaviour
{
    public UILabel YbLabel;
    public UILabel BndYbLabel;
    public UILabel GoldLabel;
    public UITexture uibg;

    /// <summary>
    /// ShowCount is the number of outstanding show requests; ClickTime is the real time of the last
    /// accepted click.
    /// </summary>
    int ShowCount;
    float ClickTime;

    public void ShowTitle(bool isShow)
    {
        if (isShow)
        {
            ShowCount++;
        }
        else
        {
            ShowCount--;
        }
        // Clamped so extra hide calls cannot build up a debt. Example: show, show, hide gives 1
        // and the header stays active; two more hides give 0 and deactivate it.
        if (ShowCount < 0)
        {
            ShowCount = 0;
        }
        gameObject.SetActive(ShowCount > 0);
    }

    void Awake()
    {
        UpdateMoney();
    }

    void Update()
    {
    }

    void OnEnable()
    {
    }

    public void UpdateMoney()
    {
        YbLabel.text = PlayerManager.characterInfo.yb.ToString();
        BndYbLabel.text = PlayerManager.characterInfo.bndyb.ToString();
        // Gold of 10000 or more is shown in units of 10000 with a localized suffix, using integer
        // division: 25300 shows as 2 plus the suffix.
        if (PlayerManager.characterInfo.gold >= 10000)
        {
            GoldLabel.text = (PlayerManager.characterInfo.gold / 10000).ToString() + SystemManager.database.GetLanguagePark("newpanel", "bagpad45");
        }
        else
        {
            GoldLabel.text = PlayerManager.characterInfo.gold.ToString();
        }
    }

    bool CheckClickTooFast()
    {
        // Uses realtimeSinceStartup, so the one-second window ignores time scale. A rejected click
        // does not move ClickTime, so clicks are blocked only until one second after the last
        // accepted click.
        if (Time.realtimeSinceStartup - ClickTime < 1f)
        {
            UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("newpanel", "bagpad44"), PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            return true;
        }
        ClickTime = Time.realtimeSinceStartup;
        PadBase.needCallBack = true;
        PadBase.cachePb = null;
        PadBase.callback = null;
        return false;
    }

    public void OnCLickAddGold()
    {
        // The level gate runs before the throttle, so a refused low-level click does not start the
        // one-second window.
        if (PlayerManager.characterInfo.level < 51)
        {
            UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("newpanel", "bagpad40"), PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            return;
        }
        if (CheckClickTooFast())
        {
            return;
        }
        GUIManager.OpenWindow(open_window_type.PlayerShopPanel, true);
    }

    public void OnCLickAddYB()
    {
        if (CheckClickTooFast())
        {
            return;
        }
        // The toggle is set before the window opens, so the shop shows that page when it appears.
        GUIManager.PadShop.SetCurrentToggle(2);
        GUIManager.OpenWindow(open_window_type.ShopPanel, true);
    }

    public void OnCLickAddBndYB()
    {
        OpenSystemPageData pageData = SystemManager.database.getOpenSystemPageDataById(6, 1);
        if (PlayerManager.characterInfo.level < pageData.OpenLevel)
        {
            UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("newpanel", "bagpad43"), PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            return;
        }
        if (CheckClickTooFast())
        {
            return;
        }
        GUIManager.NewServerActive.SetCurrentType(2, 6, 0);
        GUIManager.NewServerActive.ShowPad(true);
    }

    public void NotOpen()
    {
    }
}
