/*
 * Shows the death prompt with respawn options. Every time the object is enabled it asks the server
 * for VIP data. The reply handler registered in Awake fills the label with "n/5", stores the
 * remaining respawns and schedules an auto-respawn check 10 seconds later. Show(killName, sure,
 * cancel) opens the prompt with the killer's name and callbacks. Confirming runs the sure callback
 * only if VIP respawns remain or the bag holds the item configured for "live"; otherwise it opens
 * a purchase dialog. Update counts tmLong down against server time and closes the prompt when the
 * countdown runs out.
 */
using System;
using System.Collections.Generic;
using NetSocket.Request;
using Cross;
using UnityEngine;

public class UIToolDeathTip : MonoBehaviour
{
    public UILabel vipLabTex;
    public UILabel reBrithLabTex;
    public UILabel deathLabTex;
    public UIButton closeBtn;
    public UIButton dzBtn;
    public UIButton hcBtn;
    public UIButton vipBtn;
    /// <summary>
    /// Compared in seconds against server time in Update. The countdown runs only while it is above
    /// 0, and only other code sets it.
    /// </summary>
    public long tmLong = 0;
    /// <summary>
    /// Remaining VIP respawns from the last server reply. OnClickSure only reads it and never
    /// decreases it.
    /// </summary>
    private uint vipNum;
    /// <summary>
    /// 是否购买@Add 2016-09-02 10:00
    /// </summary>
    public bool bolDeal;
    private event Action ActionOnSure;
    private event Action ActionOnCancel;

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void OnClickClosePanel()
    {
        Show(false);
    }


    public void OnClickDzPanel()
    {
        UrlTrigger.Linkfun("openui_smithy");
    }

    public void OnClickHcPanel()
    {
        UrlTrigger.Linkfun("openui_compose");
    }

    public void OnClickVipPanel()
    {
        GUIManager.PadShop.SetCurrentToggle(3);
        GUIManager.PadShop.ShowPad(true);
    }

    /// <summary>
    /// Hiding always re-shows the joystick. Showing leaves the joystick as it is.
    /// </summary>
    public void Show(bool isShow)
    {
        gameObject.SetActive(isShow);

        if (!isShow)
        {
            //主动关闭复活确认窗口显示摇杆
            WorldManager.Instance.ShowJoyStick(true);
        }
    }

    void Awake()
    {
        // Registered in Awake, so the handler is added once per instance, while the request in
        // OnEnable goes out on every activation.
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_get_vip_res>(ShowMsg);
    }

    private void OnEnable()
    {
        // Asking again on each enable keeps the label and vipNum current before the player can
        // confirm.
        c2s_get_vip reqes = new c2s_get_vip();
        NetworkManager.ClientHandle.Send(reqes);
    }
    private void Update()
    {
        if (tmLong > 0)
        {
            // Server time is divided by 1000 so it is in the same seconds as tmLong.
            var curLong = NetSocket.Connection.cur_server_tm / 1000L;

            var timeStr = UIUtility.get_time((uint)(tmLong - curLong), true, true);
            
            var braiths = SystemManager.database.GetLanguagePark("deathTip", "rebrithLab");
            // The formatted time is split on ':' and only the third part is shown as seconds. With
            // fewer than three parts, the prompt closes and shows 0 seconds.
            var timEle = timeStr.split(":");
            
            if (timEle.Length > 2)
	        {
                reBrithLabTex.text = DebugTrace.Printf(braiths, new string[] { timEle[2] + "秒" });
	        }
            else
	        {
                Show(false);
                reBrithLabTex.text = DebugTrace.Printf(braiths, new string[] { "0秒", });
	        }
        }
    }

    public void ShowMsg(s2c_get_vip_res msg)
    {
        var vips = SystemManager.database.GetLanguagePark("deathTip", "vipLab");
        if (msg.vip_data != null)
        {
            vipLabTex.text = DebugTrace.Printf(vips, new string[] { msg.vip_data.respawn + "/5" });
            vipNum = msg.vip_data.respawn;
        }
        else
        {
            vipLabTex.text = DebugTrace.Printf(vips, new string[] { "0/5" });
            vipNum = 0;
        }
        // Each reply schedules another AutoBrith call by name, 10 seconds later.
        Invoke("AutoBrith", 10.0f);
    }
    private void AutoBrith()
    {
        // Acts only when systemData exists and the autoRespawn setting is true. It then confirms
        // in the same cases OnClickSure would succeed in without buying.
        if (GameDataManager.systemData != null&&GameDataManager.systemData._autoData["autoRespawn"]._bool)
        {
            if (vipNum > 0)
            {
                OnClickSure();
            }
            else
            {
                // Scans for any bag item whose tpid equals the item id configured for "live",
                // stopping at the first match.
                foreach (KeyValuePair<uint, BagItem> item in PlayerManager.bagPacks.BagItemPackIndexs)
                {
                    if (item.Value.info.tpid == LoadConfigManager.clientGeneralConfig.get_itemId_byFeatures("live"))
                    {
                        OnClickSure();
                        break;
                    }
                }
            }   
        }
    }
    public void valueRefresh()
    {
        var vips = SystemManager.database.GetLanguagePark("deathTip", "vipLab");
        // Writes the VIP template with an empty argument into the death label.
        deathLabTex.text = DebugTrace.Printf(vips, new string[]{string.Empty});
    }
    public void valueRefresh(string killName)
    {

        deathLabTex.text = DebugTrace.Printf(SystemManager.database.GetLanguagePark("newpanel", "tool18"), new string[] { killName });
        
    }

    /// <summary>
    /// 今日复活判断
    /// </summary>
    /// <param name="sure"></param>
    /// <param name="cancel"></param>
    public void Show(string killName, Action sure, Action cancel)
    {
        Show(true);

        valueRefresh(killName);
        // A null argument leaves the earlier callback in place. A non-null one replaces it instead
        // of adding to it, because the event is cleared first.
        if (sure != null)
        {
            ActionOnSure = null;
            ActionOnSure += sure;
        }         
        if (cancel != null)
        {
            ActionOnCancel = null;
            ActionOnCancel += cancel;
        }
    }

    public void OnClickSure()
    {
        if (ActionOnSure != null)
        {
            if (vipNum > 0)
            {
                ActionOnSure();
                Show(false);
            }
            else
            {
                // hasLive stays true only when no matching item was found. In that case the buy
                // dialog opens and bolDeal becomes true; when an item is found, bolDeal becomes
                // false. The VIP path leaves bolDeal unchanged.
                bool hasLive = true;
                foreach (KeyValuePair<uint, BagItem> item in PlayerManager.bagPacks.BagItemPackIndexs)
                {
                    
                    if (item.Value.info.tpid == LoadConfigManager.clientGeneralConfig.get_itemId_byFeatures("live"))
                    {
                        ActionOnSure();
                        Show(false);
                        hasLive = false;
                        break;
                    }
                }
                if (hasLive)
                {
                    OnClickBuy();
                    bolDeal = true;
                }
                else
                {
                    bolDeal = false;
                }
            }
        }
        // The joystick is shown even when the buy dialog opened and the prompt stays visible.
        if (WorldManager.Instance!=null)
        {
            WorldManager.Instance.ShowJoyStick(true);
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1",false,true);
    }

    public void OnClickCancel()
    {
        // The prompt closes before the cancel callback runs.
        Show(false);
        if (WorldManager.Instance != null)
        {
            WorldManager.Instance.ShowJoyStick(true);
        }
        if (ActionOnCancel != null)
        {
            ActionOnCancel();
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1",false,true);
    }

    #region 购买活力
    public void OnClickBuy()
    {
        // Builds a shop request for the "live" item and passes the fixed mktp and gift_cid values
        // to the second shop pad.
        TempShop tpShop = new TempShop();
        tpShop.buyType = "shop";
        tpShop.tpid = LoadConfigManager.clientGeneralConfig.get_itemId_byFeatures("live");
        tpShop.mktp = 1;
        tpShop.gift_cid = -1;
        UIToolTipManager.Instance.ShowShopSecondPad(true, tpShop);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1",false,true);
    }

    #endregion

    #region
    public void OnClickBirth()
    {

        // Sends the respawn message directly with fixed arguments, without running the stored
        // callbacks.
        PlayController.Instance.SendRespawnMessage(1u, 1);


    }

    #endregion


}
