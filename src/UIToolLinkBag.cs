/*
 * Shows one tooltip for a forge link: strengthening, inlay or soul, chosen by index 0, 1 or 2 in
 * show. Each index picks the button text, help strings, title texture and click handler. Level and
 * attribute labels start with default texts and are replaced by the BagLinkInfo fields unless a
 * "not open" message is given. The click handlers compare the player's level with showlevel. They
 * open the forge panel on the matching pad or pop up a level-requirement message.
 */
using UnityEngine;
using NetSocket.Request;
using Cross;

public class UIToolLinkBag : MonoBehaviour
{
    public TextureManager Title;
    public UILabel curlevel;
    public UILabel nextlevel;
    public UILabel curatt;
    public UILabel nextatt;
    public UILabel CurLvL;
    public UILabel NotOpen;
    public GameObject Btn;
    public UILabel BtnLabel;
    public UILabel HelpStr;
    public UILabel CurLvLStr;
    /// <summary>
    /// Button captions for the three indices, loaded from language keys tool19 to tool21 in Awake
    /// or, if still empty, in show.
    /// </summary>
    private string[] BtnStrs;//强化，镶嵌，附魂
    UIEventListener listener;

    /// <summary>
    /// Index of the link last shown; it selects the title texture through GetName.
    /// </summary>
    public int i;
    /// <summary>
    /// Level needed to use the button, copied from needlvl in show and read by all three click
    /// handlers.
    /// </summary>
    int showlevel;
    /// <summary>
    /// Gets or attaches the UIEventListener on Btn. If none is found, the captions are not loaded
    /// here, and show loads them later.
    /// </summary>
    public void Awake()
    {
        listener = UIEventListener.Get(Btn);
        if (listener == null)
        {
            Debug.LogError("there is no UIEventListener on " + Btn.name);
            return;
        }
        if (BtnStrs == null || BtnStrs.Length <= 0)
        {
            string qianghuaStr = SystemManager.database.GetLanguagePark("newpanel", "tool19");
            string xiangshiStr = SystemManager.database.GetLanguagePark("newpanel", "tool20");
            string fuhunStr = SystemManager.database.GetLanguagePark("newpanel", "tool21");
            BtnStrs = new string[3] { qianghuaStr, xiangshiStr, fuhunStr };
        }
    }

    /// <summary>
    /// Opens forge pad 0 and hides the tooltip when the player is at least showlevel; otherwise
    /// keeps the tooltip open and shows a message.
    /// </summary>
    void OnclickStrengthenTip(GameObject go)//强化
    {
        if (PlayerManager.characterInfo.level >= showlevel)
        {
            GUIManager.ForgePanel.ShowPad(true, 0);
        UIToolTipManager.Instance.SetToolTipsHide();
        }
        else
        {
            // Formats the copymap16 language text with showlevel, so it can name the level that is
            // needed.
            UIToolTipManager.Instance.ShowPopTipMessage(DebugTrace.Printf(SystemManager.database.GetLanguagePark("lan_panel", "copymap16"), showlevel.ToString()), PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        }
        
    }

    void OnclickInlayTip(GameObject go)//镶嵌
    {
        if (PlayerManager.characterInfo.level >= showlevel)
        {
            GUIManager.ForgePanel.ShowPad(true, 1);

            UIToolTipManager.Instance.SetToolTipsHide();
        }
        else
        {
            UIToolTipManager.Instance.ShowPopTipMessage(DebugTrace.Printf(SystemManager.database.GetLanguagePark("lan_panel", "copymap16"), showlevel.ToString()), PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        }
        
    }

    void OnclickSoulTip(GameObject go)//附魂
    {
        if (PlayerManager.characterInfo.level >= showlevel)
        {
            // The soul link opens pad 4, not pad 2, so link indices and pad indices differ here.
            GUIManager.ForgePanel.ShowPad(true, 4);//灵魂
            UIToolTipManager.Instance.SetToolTipsHide();
        }
        else
        {
            UIToolTipManager.Instance.ShowPopTipMessage(DebugTrace.Printf(SystemManager.database.GetLanguagePark("lan_panel", "copymap16"), showlevel.ToString()), PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        }

        
    }

    /// <summary>
    /// Maps a link index to its title texture name; any index outside 0 to 2 gives an empty name.
    /// </summary>
    string GetName(int name)
    {
        int index = name;
        switch (index)
        {
            case 0:
                return "jianghualiansuo";
            case 1:
                return "rangqianliansuo";
            case 2:
                return "fuhunliansuo";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// With isshow false, clears the title texture and hides both the button and the panel.
    /// Otherwise it sets up the panel for index and shows it.
    /// </summary>
    public void show(int index, string name,BagLinkInfo info,bool isshow,int needlvl,string notopen)
    {
        if (isshow)
        {
            if (BtnStrs == null || BtnStrs.Length <= 0)
            {
                string qianghuaStr = SystemManager.database.GetLanguagePark("newpanel", "tool19");
                string xiangshiStr = SystemManager.database.GetLanguagePark("newpanel", "tool20");
                string fuhunStr = SystemManager.database.GetLanguagePark("newpanel", "tool21");
                BtnStrs = new string[3] { qianghuaStr, xiangshiStr, fuhunStr };
            }
            Btn.SetActive(true);
            // showlevel must be set before any click, because the handlers read it rather than
            // needlvl.
            showlevel = needlvl;
            if (index == 0)//强化
            {
                i = 0;
                // onClick is assigned, not added to, so only the handler for the current index
                // stays attached to the button.
                listener = UIEventListener.Get(Btn);
                listener.onClick = OnclickStrengthenTip;
                BtnLabel.text = BtnStrs[0];
                HelpStr.text = SystemManager.database.GetLanguagePark("newpanel", "tool22");
                CurLvLStr.text = SystemManager.database.GetLanguagePark("newpanel", "tool23");
            }
            else if (index == 1)//镶嵌
            {
                i = 1;
                listener = UIEventListener.Get(Btn);
                listener.onClick = OnclickInlayTip;
                BtnLabel.text = BtnStrs[1];
                HelpStr.text = SystemManager.database.GetLanguagePark("newpanel", "tool24");
                CurLvLStr.text = SystemManager.database.GetLanguagePark("newpanel", "tool25");
            }
            else if (index == 2)//附魂==灵魂
            {
                i = 2;
                listener = UIEventListener.Get(Btn);
                listener.onClick = OnclickSoulTip;
                BtnLabel.text = BtnStrs[2];
                HelpStr.text = SystemManager.database.GetLanguagePark("newpanel", "tool26");
                CurLvLStr.text = SystemManager.database.GetLanguagePark("newpanel", "tool27");
            }
            // If index is not 0 to 2, i keeps its previous value, so the title of the earlier link
            // is loaded.
            Title.LoadTextureNow(GetName(i));
            // Defaults shown when the link is locked or info is empty: level 0, the "null" text
            // for the next level, and the tool28 text for the current attribute.
            curlevel.text ="0"+  SystemManager.database.GetLanguagePark("newpanel", "level");
            CurLvL.text = "0" + SystemManager.database.GetLanguagePark("newpanel", "level");
            nextlevel.text = SystemManager.database.GetLanguagePark("newpanel", "null");
            curatt.text = SystemManager.database.GetLanguagePark("newpanel", "tool28");
            nextatt.text = string.Empty;
            // A non-empty notopen shows that message and keeps every default; info is read only
            // when notopen is empty.
            if (!string.IsNullOrEmpty(notopen))
            {
                NotOpen.gameObject.SetActive(true);
                NotOpen.text = notopen;
            }
            else
            {
                NotOpen.gameObject.SetActive(false);
                if (!string.IsNullOrEmpty(info.curlevel))
                {
                    curlevel.text = info.curlevel + SystemManager.database.GetLanguagePark("newpanel", "level");
                    CurLvL.text = info.curlevel + SystemManager.database.GetLanguagePark("newpanel", "level");
                }
                
                if (!string.IsNullOrEmpty(info.nextlevel))
                {
                    nextlevel.text = info.nextlevel + SystemManager.database.GetLanguagePark("newpanel", "level");
                }
                if (!string.IsNullOrEmpty(info.curAtt))
                {
                    curatt.text = info.curAtt;
                }
                if (!string.IsNullOrEmpty(info.nextAtt))
                {
                    nextatt.text = info.nextAtt;
                }
            }

            gameObject.SetActive(true);
        }
        else
        {
            Title.TextureName = string.Empty;
            Btn.SetActive(false);
            gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// 按钮回调关闭
    /// </summary>
    public void OnClickClose()
    {
        UIToolTipManager.Instance.OnClick();
    }
}
