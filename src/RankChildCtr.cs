/*
 * Drives one row of the ranking list and pairs a BagItem with an auction item in ShopBagItem. The
 * list panel passes a Variant row to InitChildMessage, which stores the player name and cid and
 * fills the medal or digit sprites, camp texture, job and description. It also sets the operate
 * button's label and width from the panel's selected rank type. Drags and presses on the row are
 * forwarded to the panel. OperateFunction later uses the stored name and cid to open a player-info
 * view or a tip menu.
 */
using UnityEngine;
using Cross;
using System;
using System.Collections.Generic;

public class ShopBagItem
{
    public BagItem bi;
    public NetSocket.Request.auc_itm acuItm;
}

public class RankChildCtr : MonoBehaviour
{
    UIButton operateBtn;
    public UISprite medal;
    public UISprite bg;
    public UILabel name;
    public TextureManager camp;
    public UILabel job;
    public UILabel DesText;
    UISprite operateSprite;
    UILabel operateLable;
    public GameObject operate;
    public UISprite[] rank;
    public static int Index;

    private string thisName;
    private uint thisCid;

    void Start()
    {
		// If no listener comes back, the method returns before the operate components are cached,
		// and InitChildMessage dereferences those fields.
		UIEventListener lis = UIEventListener.Get(this.gameObject);
		if (lis  == null){
            return;
        }
        lis.onDrag = (GameObject o,Vector2 delta)=>{
            GUIManager.PadRank.OnDragItem(o,delta);
        };
        lis.onPress = (GameObject o, bool pressed)=>{
            GUIManager.PadRank.OnPressedChild(o, pressed);
        };

        operateBtn = operate.GetComponent<UIButton>();
        operateSprite = operate.GetComponent<UISprite>();
        operateLable = operate.GetComponentInChildren<UILabel>();

        operateSprite.type = UIBasicSprite.Type.Sliced;
    }

    /// <summary>
    /// Expects Msg._arr to hold rank, name with cid, camp, job and description text at indexes 0 to
    /// 4. A null Msg only hides the row, but the operate label and width below are still set.
    /// </summary>
    public void InitChildMessage(Variant Msg, bool isOperateActive = true, bool isPvpRank = false, int carrlvl = 0)
    {
        if (Msg == null)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            thisName = Msg._arr[1]["text"]._str;
            thisCid = Msg._arr[1]["cid"]._uint;
            string textcolor = string.Empty;
            // An optional fontcolor string is prepended to the index-4 text before it is shown.
            if (Msg._arr[4].ContainsKey("fontcolor"))
            {
                textcolor = Msg._arr[4]["fontcolor"]._str;
            }
            InitChildMessage(Msg._arr[0]["text"]._int, Msg._arr[1]["text"]._str, Msg._arr[2]["text"]._int, Msg._arr[3]["text"]._str, (textcolor + Msg._arr[4]["text"]._str), carrlvl);
            operate.SetActive(isOperateActive);

            // Rows for the local character, or rows the panel's IsThisRankInfoMon check accepts,
            // keep a disabled operate button.
            if (thisCid == PlayerManager.characterInfo.cid || GUIManager.PadRank.IsThisRankInfoMon((int)thisCid))
            {
                operateBtn.isEnabled = false;
            }
            else
            {
                operateBtn.isEnabled = true;
            }
        }

        // Rank type 1 gets the wider 114 width and its own label. Type 8 then overrides the
        // default label, still at width 114.
        if (GUIManager.PadRank._uintCurSelectedRankTypeIndex != 1)
        {
            operateSprite.width = 84;
            operateLable.text = "操作";
        }
        else
        {
            operateSprite.width = 114;
            operateLable.text = "時裝詳情";
        }
        if (GUIManager.PadRank._uintCurSelectedRankTypeIndex == 8)
        {
            operateSprite.width = 114;
            operateLable.text = "查看信息";
        }
    }

    public void InitChildMessage(int rankIndex, string name_, int camp_, string carr_, string text, int carrlvl_)
    {
        // The row object is renamed to the zero-padded rank, so rank 7 becomes "007".
        this.gameObject.name = string.Format("{0:d3}", rankIndex);

        InitRankIndex(rankIndex);
        name.text = name_;
        camp.LoadTextureNow(camp_ == 1 ? "zheng2" : "xie2");
        // Ranks 1 to 3 have their job wrapped in an NGUI color tag.
        if (rankIndex < 4)
            job.text = "[f2da00]" + carr_ + "[-]";
        else
            job.text = carr_;
        string transferStr = string.Empty;
        // Only levels above 6 add a language prefix. Levels 8 and 10 first drop by one, so level 8
        // looks up "transfar_7" and level 10 looks up "transfar_9".
        if (carrlvl_ > 6)
        {
            if (carrlvl_ == 8 || carrlvl_ == 10)
            {
                carrlvl_--;
            }
            transferStr = SystemManager.database.GetLanguagePark("transfer", "transfar_" + carrlvl_);
        }
        DesText.text = transferStr + text;
    }

    /// <summary>
    /// Hides all three digit sprites, then shows either a medal for ranks up to 3 or one, two or
    /// three digits.
    /// </summary>
    private void InitRankIndex(int rankIndex)
    {
        rank[0].gameObject.SetActive(false);
        rank[1].gameObject.SetActive(false);
        rank[2].gameObject.SetActive(false);
        if (rankIndex <= 3)
        {
            medal.gameObject.SetActive(true);
            // Any value up to 3 other than 1 or 2 falls into the default medal.
            switch (rankIndex)
            {
                case 1:
                    medal.spriteName = "第一名"; break;
                case 2:
                    medal.spriteName = "第二名"; break;
                default:
                    medal.spriteName = "第三名"; break;
            }
            bg.spriteName = "长条拉伸底板";
        }
        else
        {
            medal.gameObject.SetActive(false);
            bg.spriteName = "长条拉伸底板";
            if (rankIndex < 10)
            {
                rank[0].gameObject.SetActive(true);
                rank[0].transform.localPosition = Vector3.zero;
                rank[0].spriteName = "y" + rankIndex;
                rank[0].MakePixelPerfect();
            }
            else if (rankIndex < 100)
            {
                // For rank 42, rank[0] shows "y4" at x = -14 and rank[1] shows "y2" at x = 14.
                int unit = rankIndex / 10;
                int ten = rankIndex % 10;
                rank[0].gameObject.SetActive(true);
                rank[1].gameObject.SetActive(true);
                rank[0].transform.localPosition = new Vector3(-14, 0, 0);
                rank[1].transform.localPosition = new Vector3(14, 0, 0);
                rank[0].spriteName = "y" + unit;
                rank[1].spriteName = "y" + ten;
                rank[0].MakePixelPerfect();
                rank[1].MakePixelPerfect();
            }
            else
            {
                // Every rank of 100 or more is drawn as the fixed digits 1, 0, 0.
                rank[0].gameObject.SetActive(true);
                rank[1].gameObject.SetActive(true);
                rank[2].gameObject.SetActive(true);
                rank[0].transform.localPosition = new Vector3(-28, 0, 0);
                rank[1].transform.localPosition = new Vector3(0, 0, 0);
                rank[2].transform.localPosition = new Vector3(28, 0, 0);
                rank[0].spriteName = "y" + "1";
                rank[1].spriteName = "y" + "0";
                rank[2].spriteName = "y" + "0";
                rank[0].MakePixelPerfect();
                rank[1].MakePixelPerfect();
                rank[2].MakePixelPerfect();
            }
        }
    }

	public void OperateFunction()
	{
        // For rank type 8, PadBase gets a callback that restores the toggle captured now and
        // reopens the rank pad. The role info for thisCid is then requested with
        // RoleInfoPanel.setVlaue as the handler.
        if (GUIManager.PadRank._uintCurSelectedRankTypeIndex == 8)
        {
            PadBase.cachePb = null;
            PadBase.needCallBack = true;
            string str = GUIManager.PadRank.GetCurToggle();
            PadBase.callback = () =>
            {
                GUIManager.PadRank.SetCurToggle(str);
                GUIManager.PadRank.ShowPad(true);
            };
            RemotePlayerManager.Instance.GetPlayerInfoByCid(thisCid,GUIManager.RoleInfoPanel.setVlaue,1,true,false);
        }
        else
        {
            // The cloak entry is added only for rank type 1. It sits first, ahead of the four
            // entries every other type also gets.
            List<UIToolTipManager.TipsEnum> l = new List<UIToolTipManager.TipsEnum>();
            if (GUIManager.PadRank._uintCurSelectedRankTypeIndex == 1)
            {
                l.Add(UIToolTipManager.TipsEnum.cloakInfo);
            }
            l.Add(UIToolTipManager.TipsEnum.lookInfo);
            l.Add(UIToolTipManager.TipsEnum.privateChat);
            l.Add(UIToolTipManager.TipsEnum.addFriend);
            l.Add(UIToolTipManager.TipsEnum.addTeam);
            string str = GUIManager.PadRank.GetCurToggle();
            // Symbols are stripped from the stored name before it is shown. The closure restores
            // the toggle captured just above.
            UIToolTipManager.Instance.ShowCheckTip(l, NGUIText.StripSymbols(thisName), thisCid, true, () =>
                    {
                        GUIManager.PadRank.SetCurToggle(str);
                        GUIManager.PadRank.ShowPad(true);
                    });
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1");
        }
    }
}
