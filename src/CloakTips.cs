/*
 * Displays a tooltip for a cloak bag item and lets the player equip it as a skill. Show stores the
 * item's template id and builds description and requirement text from the server item config
 * through createItmData and InitItemData. It then fills the icon and title through SetPanel and
 * sets the use button by activation state. Pressing the button hands the stored id to
 * PlayerSkillUseController and refreshes the skill panel's cloak slot. Awake publishes the static
 * instance and wires the button click, so it must run before any clicks or Instance lookups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Cross;

public class CloakTips : MonoBehaviour
{
    public UILabel labTitle;

    public UILabel topText;

    public UILabel artText;

    public GuiBagItem guiBagItem;

    public UIScrollView exScrollView;

    public UILabel uiLabExplanDescribe;

    public GameObject ButtonUse;

    public UILabel buttonName;

    private BagItem currentBagItem;

    /// <summary>
    /// True when the cloak is not activated. It hides the use button and makes OnClickButton do
    /// nothing.
    /// </summary>
    private bool isSetActiva;

    private string btnName;

    /// <summary>
    /// Template id of the shown item. It is both the skill id to add and the key for the cloak name
    /// text.
    /// </summary>
    private int id;

    public UILabel lableActiva;

    public static CloakTips _instance;

    public static CloakTips Instance
    {
        get
        {
            return CloakTips._instance;
        }
    }

    private void Awake()
    {
        CloakTips._instance = this;
        // Subscribed once in Awake. The handler ignores clicks while isSetActiva is true.
        UIEventListener.Get(this.ButtonUse).onClick += new UIEventListener.VoidDelegate(this.OnClickButton);
    }

    public void OnCloseTips()
    {
        base.gameObject.SetActive(false);
    }

    public void OnClickButton(GameObject go)
    {
        if (this.isSetActiva)
        {
            return;
        }
        // Closes the tooltip, sets the cloak flag and clears skillPiFengStr's ready flag. It then
        // adds the skill with the stored template id and asks the skill panel to refresh its cloak
        // item.
        this.OnCloseTips();
        PlayerSkillUseController.Instance.isSetCloak = true;
        if (skillPiFengStr.Instance != null)
        {
            skillPiFengStr.Instance.IsReadyToset = false;
        }
        PlayerSkillUseController.Instance.AddSkill(this.id, 0, false);
        GUIManager.SkillPanel.SetNowCloakItem();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    public void Show(BagItem bagItem, bool isShow, bool activa)
    {
        if (isShow)
        {
            // The id must be stored before SetItemTips runs, because InitItemData reads it to look
            // up the cloak name.
            this.id = (int)bagItem.info.tpid;
            this.SetItemTips(bagItem);
            this.SetPanel(bagItem);
            // The scroll position is reset after the description text is replaced, so the view
            // starts at the top of the new content.
            this.exScrollView.ResetPosition();
            this.SetActiva(activa);
        }
        else
        {
            base.gameObject.SetActive(false);
        }
    }

    public void SetActiva(bool activa)
    {
        // Stored inverted. activa false gives isSetActiva true, which shows the not-activated text
        // and hides the button. activa true clears that text and shows the button with its
        // localized caption.
        this.isSetActiva = !activa;
        if (this.isSetActiva)
        {
            this.lableActiva.text = SystemManager.database.GetLanguagePark("MisTileChapter", "noActivating");
            this.ButtonUse.SetActive(false);
        }
        else
        {
            this.lableActiva.text = string.Empty;
            this.btnName = SystemManager.database.GetLanguagePark("newpanel", "skill0");
            this.buttonName.text = this.btnName;
            this.ButtonUse.SetActive(true);
        }
    }

    public void SetPanel(BagItem guiBagItem)
    {
        this.currentBagItem = guiBagItem;
        this.SetIcon();
        this.SetTitle();
        // The tooltip becomes visible here, after the icon and title are filled.
        base.gameObject.SetActive(true);
    }

    public void SetIcon()
    {
        this.guiBagItem.SetValue(this.currentBagItem);
    }

    public void SetTitle()
    {
        if (this.currentBagItem.baseItemTemp != null)
        {
            // Items whose template tp is 3 get only the quality color tag and its closing tag,
            // with no name text. Other items add the localized item name, keyed by template id.
            if ((int)this.currentBagItem.baseItemTemp["tp"] == 3)
            {
                this.labTitle.text = UIUtility.GetItemColorbyQual((int)this.currentBagItem.info.qual, false) + "[-]";
            }
            else
            {
                this.labTitle.text = UIUtility.GetItemColorbyQual((int)this.currentBagItem.info.qual, false) + SystemManager.database.GetLanguagePark("itemname", this.currentBagItem.info.tpid.ToString()) + "[-]";
            }
        }
    }

    public void SetItemTips(BagItem data)
    {
        if (data == null)
        {
            return;
        }
        // Text is built only when the server item config exists for this template id and its tp is
        // positive. Otherwise the labels keep whatever text they had before.
        Variant item_conf = LoadConfigManager.svrItemConfig.get_item_conf((uint)data.info.tpid);
        if (item_conf == null)
        {
            return;
        }
        if (0 < (int)item_conf["tp"])
        {
            List<Variant> data2 = this.createItmData(data.baseItemTemp["conf"], item_conf["conf"], data);
            this.InitItemData(data2, item_conf["conf"]);
        }
    }

    private void InitItemData(List<Variant> data, Variant conf)
    {
        // Both labels are cleared first so a previous item's text never carries over.
        this.topText.text = string.Empty;
        this.uiLabExplanDescribe.text = string.Empty;
        for (int i = 0; i < data.Count; i++)
        {
            // Only entries with tp 3, made by createItemDescData, fill the description; a later tp
            // 3 entry overwrites an earlier one. Literal backslash-n sequences in the text become
            // real line breaks.
            if ((int)data[i]["tp"] == 3)
            {
                this.uiLabExplanDescribe.text = data[i]["data"]["desc"]._str.Replace("\\n", Environment.NewLine);
            }
        }
        // The type line and the cloak name line are added only when the config has a type key. The
        // cloak name is looked up by the stored template id.
        if (conf.ContainsKey("type"))
        {
            UILabel expr_81 = this.topText;
            expr_81.text = expr_81.text + "[C7BA9C]" + SystemManager.database.GetLanguagePark("newpanel", "skill1") + "[-][00ff00]" + SystemManager.database.GetLanguagePark("typedes", (string)conf["type"]) + "[-]\n[C7BA9C]" + SystemManager.database.GetLanguagePark("newpanel", "skill2") + "[-][2f1603]" + SystemManager.database.GetLanguagePark("cloakname", this.id.ToString()) + "[-]";
        }
        if (conf.ContainsKey("attchk"))
        {
            // Only the first attchk entry with a min key is shown. The requirement is red when the
            // player's level is below min and green otherwise, e.g. level 30 against min 40 shows
            // a red 40.
            for (int j = 0; j < conf["attchk"].Count; j++)
            {
                if (conf["attchk"][j].ContainsKey("min"))
                {
                    UILabel expr_16B = this.topText;
                    expr_16B.text = expr_16B.text + "\n" + SystemManager.database.GetLanguagePark("newpanel", "skill3") + ((PlayerManager.characterInfo.level < (uint)conf["attchk"][j]["min"]) ? "[ff0000]" : "[00ff00]") + (string)conf["attchk"][j]["min"];
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns null when the item has no conf data. Otherwise it returns a list in the order view,
    /// description, sundry, skipping any part that came back null.
    /// </summary>
    private List<Variant> createItmData(Variant itemData, Variant confData, BagItem bi)
    {
        if (itemData == null)
        {
            return null;
        }
        List<Variant> list = new List<Variant>();
        Variant data = this.createItemDescData(itemData, confData);
        Variant data2 = this.createEqpSundryData(itemData, bi, confData);
        Variant data3 = this.createViewData(confData, bi);
        if (data3 != null)
        {
            list.Add(data3);
        }
        if (data != null)
        {
            list.Add(data);
        }
        if (data2 != null)
        {
            list.Add(data2);
        }
        return list;
    }

    private Variant createItemDescData(Variant itemData, Variant confData)
    {
        Variant variant = new Variant();
        string text = string.Empty;
        // The item data's desc wins over the config's desc. When neither exists, or the HTML text
        // is empty, no group is returned.
        if (itemData.ContainsKey("desc"))
        {
            string htmlText = UIUtility.GetHtmlText("itemname", (string)itemData["desc"]);
            text = htmlText;
        }
        else if (confData.ContainsKey("desc"))
        {
            string htmlText2 = UIUtility.GetHtmlText("itemname", (string)confData["desc"]);
            text = htmlText2;
        }
        if (text != string.Empty)
        {
            variant["desc"] = text;
            // The group is tagged tp 3, which is the tag InitItemData looks for.
            return APP.createGroup(new object[]
            {
                "tp",
                3,
                "data",
                variant
            });
        }
        return null;
    }

    protected Variant createEqpSundryData(Variant itemData, BagItem bi, Variant confData = null)
    {
        Variant item_conf = LoadConfigManager.svrItemConfig.get_item_conf((uint)bi.info.tpid);
        // Needs both the config and the item data; if either is missing it returns null. The
        // server item config is fetched from bi's template id before this check.
        if (confData == null || itemData == null)
        {
            return null;
        }
        Variant variant = new Variant();
        // Gold is chosen in priority order: sellprice first, then gold when usegold and gold both
        // exist, then -1 when sellable is 0. A non-zero sellable sets no gold key, and a config
        // with none of these keys also gets -1.
        if (confData.ContainsKey("sellprice"))
        {
            variant["gold"] = confData["sellprice"];
        }
        else if (confData.ContainsKey("usegold") && confData.ContainsKey("gold"))
        {
            variant["gold"] = confData["gold"];
        }
        else if (confData.ContainsKey("sellable"))
        {
            if ((int)confData["sellable"] == 0)
            {
                Variant variant2 = new Variant();
                variant2 = -1;
                variant["gold"] = variant2;
            }
        }
        else
        {
            Variant variant3 = new Variant();
            variant3 = -1;
            variant["gold"] = variant3;
        }
        // Durability is added only when the configured dura is positive. The current value comes
        // from the item when it has one, otherwise it equals the maximum, e.g. item dura 30 with
        // conf dura 100 gives 30 of 100.
        if (confData.ContainsKey("dura") && (int)confData["dura"] > 0)
        {
            if (itemData.ContainsKey("dura"))
            {
                variant["curdura"] = itemData["dura"];
                variant["maxdura"] = confData["dura"];
            }
            else
            {
                variant["curdura"] = confData["dura"];
                variant["maxdura"] = confData["dura"];
            }
        }
        string colorByType = LoadConfigManager.clientGeneralConfig.GetColorByType("eqp_desc");
        // A description is kept only for items whose config tp is 3. The translated text must also
        // be non-empty and differ from the string desc_ plus template id.
        if ((int)item_conf["tp"] == 3)
        {
            string text = "desc_" + bi.info.tpid;
            if (itemData.ContainsKey("desc"))
            {
                string text2 = SystemManager.database.GetLanguagePark("itemname", (string)itemData["desc"]);
                if (text2 != string.Empty && text2 != text)
                {
                    variant["desc"] = text2;
                }
            }
            else if (confData.ContainsKey("desc"))
            {
                string text2 = SystemManager.database.GetLanguagePark("itemname", (string)confData["desc"]);
                if (text2 != string.Empty && text2 != text)
                {
                    variant["desc"] = text2;
                }
            }
            else
            {
                string text2 = SystemManager.database.GetLanguagePark("itemname", "desc_" + bi.info.tpid);
                if (text2 != string.Empty && text2 != text)
                {
                    variant["desc"] = text2;
                }
            }
        }
        // Time fields copy only positive values. client_time comes from the item data, and expire
        // comes from the bag item info. Avatar expire also comes from the bag item info but
        // additionally needs an avatar_expire key in the item data.
        if (itemData.ContainsKey("client_time") && (int)itemData["client_time"] > 0)
        {
            variant["client_time"] = itemData["client_time"];
        }
        if (bi.info.expire > 0u)
        {
            variant["time"] = bi.info.expire;
        }
        if (itemData.ContainsKey("avatar_expire") && bi.info.avatar_expire > 0u)
        {
            variant["avatar_expire_time"] = bi.info.avatar_expire;
        }
        bool bnd = bi.info.bnd;
        string text3 = string.Empty;
        // Only a bound item gets bond text; attchk alone produces nothing here. A pick flag of
        // true selects the bond text, and false or absent selects the pickbond text. The text is
        // wrapped in a color tag and followed by a br tag.
        if (confData.ContainsKey("attchk") || bnd)
        {
            if (bnd)
            {
                string text4 = string.Empty;
                if (itemData.ContainsKey("pick"))
                {
                    if (itemData["pick"]._bool)
                    {
                        text4 = SystemManager.database.GetLanguagePark("equip", "bond");
                    }
                    else
                    {
                        text4 = SystemManager.database.GetLanguagePark("equip", "pickbond");
                    }
                }
                else
                {
                    text4 = SystemManager.database.GetLanguagePark("equip", "pickbond");
                }
                text3 = text3 + "[a64c2e]" + text4 + "[-]";
                text3 += "<br/>";
            }
        }
        if (text3 != string.Empty)
        {
            variant["bond"] = text3;
        }
        // Tagged tp 4, and returned even when no field was set.
        return APP.createGroup(new object[]
        {
            "tp",
            4,
            "data",
            variant
        });
    }

    protected Variant createViewData(Variant confData, BagItem bi)
    {
        if (confData != null)
        {
            Variant variant = null;
            if (variant != null)
            {
                return APP.createGroup(new object[]
                {
                    "tp",
                    5,
                    "data",
                    APP.createGroup(new object[]
                    {
                        "info",
                        variant
                    })
                });
            }
        }
        return null;
    }
}
