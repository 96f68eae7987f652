/*
 * Drives the shield upgrade panel. It shows the rank text, the animated rank effect, point
 * progress, current and next-level property lines, upgrade cost items and the requirement for the
 * next level, and it forwards button clicks to GameDataManager.sheildData. SetShieldInfo picks one
 * of five effect atlases by shield line, and LoadAtlas swaps it in through a callback, unloading
 * the previous atlas once a new one arrives. ShowPad calls sheildData.OnShieldRes(true) and
 * redraws the cost items from the cached list. OnDisable unloads the effect atlas and background
 * texture and clears the remembered atlas name. CheckRedPoint repeats the next-level lookup from
 * SetSheildInfo to report whether the level requirement and item supply are met.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pad_Sheild : PadBase
{
    /// <summary>
    /// Button state names accepted by SetShieldBtnState; any other string leaves the buttons as
    /// they are.
    /// </summary>
    const string _T_ACTIVATE = "activate";

    const string _T_UPGRADE = "upgrade";

    const string _T_NORMAL = "normal";

    const string _T_MAX = "max";
    
    public UISlider shield_pt_progress;

    public UILabel shieldlvl_text;
    
    public UILabel lvlNeedType;

    public UILabel shield_t_cost;

    public UILabel shield_slider_name;

    public UILabel shield_pt;

    public UILabel shield_cur;

    public GuiBagItem[] bagTemple;

    public UILabel[] costLabel;

    /// <summary>
    /// Sprite whose atlas is replaced for each rank tier and animated by its UISpriteAnimation
    /// component.
    /// </summary>
    public UISprite eff;

    private string _str_level;
    private string _str_line;
    private string _str_nonactivated;

    private string curLineLvl;
    private string shield_help;
    /// <summary>
    /// Name of the atlas currently applied to eff. LoadAtlas compares against it to skip reloading;
    /// empty means none is recorded.
    /// </summary>
    private string oldAtlasname = string.Empty;

    public UITexture MainTexture;

    /// <summary>
    /// Last line seen by setPtBartext. The value -1 means no data yet and suppresses the advance
    /// effect on the first update.
    /// </summary>
    int _curline = -1;
    int _curline_lvl = 0;

    protected override void OnEnable()
    {
        base.OnEnable();
        // The background texture arrives through a callback; OnDisable unloads it by its texture
        // name.
        LuaHelper.LoadTexture("uibg1", (obj)=> {
            MainTexture.mainTexture = obj;
        });
    }

    /// <summary>
    /// Caches language strings. shield_help must be filled here before OnClickTips shows it.
    /// </summary>
    public void InitShieldPanel()
    {
        _str_level = SystemManager.database.GetLanguagePark("shield", "level");
        _str_line = SystemManager.database.GetLanguagePark("shield", "line");
        _str_nonactivated = SystemManager.database.GetLanguagePark("shield", "nonactivated");
        shield_help = SystemManager.database.GetLanguagePark("shield", "shieldhelp");
    }

    public void SetShieldInfo(Cross.Variant info)
    {
        if (info.ContainsKey("line"))
        {
            shield_cur.text = SystemManager.database.GetLanguagePark("shield", "shieldRank_" + (string)info["line"]+ (string)info["line_lvl"]);
            if ((int)info["line"] > 8)
            {
                LoadAtlas("pad_Sheild_Atlas5");
            }
            else if ((int)info["line"] > 6)
            {
                LoadAtlas("pad_Sheild_Atlas4");
            }
            else if ((int)info["line"] > 4)
            {
                LoadAtlas("pad_Sheild_Atlas3");
            }
            else if ((int)info["line"] > 2)
            {
                LoadAtlas("pad_Sheild_Atlas2");
            }
            else
            {
                LoadAtlas("pad_Sheild_Atlas1");
            }
        }
    }

    private void LoadAtlas(string atlasname)
    {
        if (oldAtlasname == atlasname)
        {
            return;
        }

        try
        {
            // The name is lowercased for both loading and unloading. In the callback, a null
            // result is logged yet still assigned. The previous atlas is unloaded only when the
            // new one is non-null, and the name is recorded either way.
            LuaHelper.LoadUIAtlas(atlasname.ToLower(), (obj) => {

                if (obj == null)
                {
                    Debug.LogError("LoadAtlas err name : " + atlasname);
                }
                this.eff.atlas = obj;

                UISpriteAnimation mUISprite = this.eff.gameObject.GetComponent<UISpriteAnimation>();
                // The animation rebuilds its frame list from the new atlas and restarts from the
                // first frame.
                mUISprite.RebuildSpriteList();
                mUISprite.ResetToBeginning();
                mUISprite.Play();

                if (this.eff.atlas != null)
                {
                    LuaHelper.UnloadObject(oldAtlasname.ToLower());
                }
                oldAtlasname = atlasname;
            });
        }
        catch
        {

        }
    }

    public void setPtBartext(Cross.Variant info)
    {
        // The advance effect plays only when the line rises above a line already seen, not on the
        // first update.
        if (_curline < (int)info["line"])
        {
            if (_curline != -1)
            {
                GUIManager.effectManager.ShowEffect("进阶成功", true);
            }
        }
        _curline = (int)info["line"];
        _curline_lvl = (int)info["line_lvl"];

        // Level 10 shows the full text instead of points. Below that, the label reads pt/need_pt
        // with need_pt in green, or "0" when need_pt is absent.
        if ((int)info["line_lvl"] != 10)
        {
            shield_pt.text = info.ContainsKey("need_pt") ? (string)info["pt"] + "/[47e517]" + (string)info["need_pt"] : "0";
            shield_pt.gameObject.SetActive(true);
            shield_slider_name.gameObject.SetActive(true);
        }
        else
        {
            shield_pt.text = "已满";
        }
        // Fill ratio is pt over need_pt, so 30 of 120 gives 0.25; without need_pt the bar keeps
        // its value.
        if (info.ContainsKey("need_pt")) shield_pt_progress.value = (float)info["pt"] / (float)info["need_pt"];
    }

    
    public void SetShieldBtnState(string btnState)
    {
        switch (btnState)
        {
            // Activate and max both hide all three buttons. Upgrade shows a grayed upgrade button
            // with the line upgrade button; normal shows an enabled upgrade button with auto
            // upgrade.
            case _T_ACTIVATE:
                shield_upgrade.SetActive(false);
                shield_auto_upgrade.SetActive(false);
                shield_up_upgrade.SetActive(false);
                break;
            case _T_UPGRADE:
                shield_upgrade.SetActive(true);
                SetBtnGray(true, shield_upgrade);
                //set gray
                shield_auto_upgrade.SetActive(false);
                shield_up_upgrade.SetActive(true);
                break;
            case _T_NORMAL:
                shield_upgrade.SetActive(true);
                SetBtnGray(false, shield_upgrade);
                //set not gray
                shield_auto_upgrade.SetActive(true);
                shield_up_upgrade.SetActive(false);
                break;
            case _T_MAX:
                shield_upgrade.SetActive(false);
                shield_auto_upgrade.SetActive(false);
                shield_up_upgrade.SetActive(false);
                break;
        }
    }


    /// <summary>
    /// Grays a button by setting its UIButton to Disabled and turning off its BoxCollider so it
    /// takes no clicks; either component may be absent.
    /// </summary>
    void SetBtnGray(bool isGray, GameObject Btn)
    {
        if (Btn.GetComponent<UIButton>() != null)
        {
            Btn.GetComponent<UIButton>().state = (isGray == true ? UIButtonColor.State.Disabled : UIButtonColor.State.Normal);
        }
        if (Btn.GetComponent<BoxCollider>() != null)
        { 
            Btn.GetComponent<BoxCollider>().enabled = !isGray;
        }
    }

    public void setNeedItm(string str)
    {
        lvlNeedType.text = str;
    }

    public UILabel[] _MyshieldArr;
    /// <summary>
    /// Clears both the current and next arrays first, so setNextlvlPropertyInfo must run after this
    /// call or its text is wiped. Entry i goes to label i; an entry with a null desc leaves its
    /// label empty.
    /// </summary>
    public void setcurNowlvlPropertyInfo(List<Cross.Variant> lvlinfo)
    {
        clearShieldText();
        if (lvlinfo != null && lvlinfo.Count > 0)
        {
            for (int i = 0; i < lvlinfo.Count; i++)
            {
                if (lvlinfo[i]["desc"] == null)
                {
                    continue;
                }
                _MyshieldArr[i].text = (string)lvlinfo[i]["desc"];
            }
        }
    }
    public UILabel[] _MyNextshieldArr;
    /// <summary>
    /// Loops over _MyshieldArr's length and clears the same index in _MyNextshieldArr, so the next
    /// array must be at least as long.
    /// </summary>
    private void clearShieldText()
    {
        int i = 0;
        for (i = 0; i < _MyshieldArr.Length; i++)
        {
            _MyshieldArr[i].text = string.Empty;
            _MyNextshieldArr[i].text = string.Empty;
        }
    }

    /// <summary>
    /// Shifted by one: entry i fills label i+1 with an up-arrow prefix, so the first next-level
    /// line sits beside the second current line.
    /// </summary>
    public void setNextlvlPropertyInfo(List<Cross.Variant> lvlinfo)
    {
        if (lvlinfo != null && lvlinfo.Count > 0)
        {
            for (int i = 0; i < lvlinfo.Count; i++)
            {
                if (lvlinfo[i]["desc"] == null)
                {
                    continue;
                }
                _MyNextshieldArr[i + 1].text = "↑" + (string)lvlinfo[i]["desc"];
            }
        }
    }
    
    /// <summary>
    /// Last cost item id list; lvlUpCostItem(null) redraws from it.
    /// </summary>
    private List<int> CurrentItemlist;
    /// <summary>
    /// Needs at least two ids; with fewer, the slots and labels stay as they are. For each of the
    /// first two ids it sets the slot, writes the unit price from the item config's "yb" into
    /// costLabel[i], and writes the quality-colored name into costLabel[i+2].
    /// </summary>
    public void lvlUpCostItem(List<int> itemlist)
    {
        if (itemlist != null)
        {
            CurrentItemlist = itemlist;
        }
        if (CurrentItemlist == null || CurrentItemlist.Count < 2)
        {
            return;
        }
        for (int i = 0; i < 2; i++)
        {
            bagTemple[i].SetValue(CurrentItemlist[i]);

            Cross.Variant info = LoadConfigManager.svrItemConfig.get_item_conf((uint)CurrentItemlist[i]);

            costLabel[i].text = "单价：" + (string)info["conf"]["yb"];
            costLabel[i + 2].text = UIUtility.GetItemColorbyQual((int)bagTemple[i].bagItem.info.qual, false)+bagTemple[i].bagItem.itemName;
        }
    }

    public void SetSheildInfo()
    {
        SvrGeneralConfig confi = LoadConfigManager.svrGeneralConfig;
        msg_pro_shield info = PlayerManager.characterInfo.pro_shield;
        int line = (int)info.line;
        int line_lvl = (int)info.line_lvl;
        line_lvl = line_lvl +1;
        Cross.Variant info2 = confi.get_pro_shield_line_lvl(line, line_lvl);
        if (info2 == null)
        {
            info2 = confi.get_pro_shield_line_lvl(line + 1, 1);
        }
        if (line == 10)
        {
            info2 = confi.get_pro_shield_line_lvl(line,1);
        }
        RoleInfo player = PlayerManager.characterInfo;
        string str = string.Empty;
        string text2 = SystemManager.database.GetLanguagePark("tool_tip", "need_level");
        // Only the first attchk entry is read. A level requirement shows its minimum in red
        // [e64c2e] when the player is below it and in green [47e517] otherwise. A carrlvl
        // requirement compares its "equal" value with the player's carrlvl and shows that career
        // level's text.
        if (info2["attchk"] != null && (string)info2["attchk"][0]["name"] == "level")
        {
            if ((uint)info2["attchk"][0]["min"] > player.level)
            {
                str = "[e64c2e]";
            }
            else
            {
                str = "[47e517]";
            }
            shieldlvl_text.text = str+(string)info2["attchk"][0]["min"];
        }
        else if(info2["attchk"] != null && (string)info2["attchk"][0]["name"] == "carrlvl")
        {
            int character = (int)info2["attchk"][0]["equal"];
            if (character > player.carrlvl)
            {
                str = "[e64c2e]";
            }
            else
            {
                str = "[47e517]";
            }
            shieldlvl_text.text = str+SystemManager.database.GetLanguagePark("skill_carrlvl", "carrlvl_" + character);

        }
    }

    public void OnClickTips()
    {
        UIToolTipManager.Instance.ShowHelpTip(shield_help);
    }

    public void OnClickLvlUp()
    {
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1");
        // Single use sends mode 1; OnClickAutoLvlUp sends mode 2.
        GameDataManager.sheildData.use_item_get_pro_shield_pt(1);
    }

    public void OnClickAutoLvlUp()
    {
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1");
        GameDataManager.sheildData.use_item_get_pro_shield_pt(2);
    }

    public void OnClickUpgradeShield()
    {
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1");
        GameDataManager.sheildData.upgrade_pro_shield_line();
    }

    public GameObject shield_upgrade;

    public GameObject shield_auto_upgrade;

    public GameObject shield_up_upgrade;

    public void OnClickClose()
    {
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1");
        this.ShowPad(false);
    }

    /// <summary>
    /// Takes the template id from the slot's bagItem, or parses the object name when bagItem is
    /// null, so such slots must be named with a number. Market type 7 is used when IsMultiType
    /// returns 16, and 1 otherwise.
    /// </summary>
    public void OnClickBuy(GuiBagItem gbi)
    {
        TempShop temp = new TempShop();
        temp.buyType = "shop";
        if (gbi.bagItem == null)
        {
            temp.tpid = uint.Parse(gbi.gameObject.name);
        }
        else
        {
            temp.tpid = gbi.bagItem.info.tpid;
        }
        temp.npcid = 0;
        if (LoadConfigManager.svrMarketConfig.IsMultiType((int)temp.tpid) == 16)
        {
            temp.mktp = 7;
        }
        else
        {
            temp.mktp = 1;
        }
        temp.gift_cid = -1;
        UIToolTipManager.Instance.ShowShopSecondPad(true,temp);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1");
    }

    public void OnClickGO()
    {
        // Clears the pad return cache and callback and sets needCallBack before following the link
        // text from the language table.
        PadBase.cachePb = null;
        PadBase.callback = null;
        PadBase.needCallBack = true;
        UrlTrigger.Linkfun(SystemManager.database.GetLanguagePark("shield", "shield_addlinkfun"));
    }
    public override void ShowPad(bool isShow)
    {
        // OnShieldRes(true) runs on both show and hide, and the cost items are redrawn from the
        // cached list.
        base.ShowPad(isShow);
        GameDataManager.sheildData.OnShieldRes(true);
        lvlUpCostItem(null);        
    }
    public void ShowSheild()
    {
        ShowPad(true);
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        // Clearing the name makes the next LoadAtlas load again even for the same tier, since the
        // atlas is unloaded just below.
        oldAtlasname = string.Empty;
        if (this.eff.atlas != null)
        {
            LuaHelper.UnloadObject(this.eff.atlas.name.ToLower());
        }

        if (this.MainTexture.mainTexture != null)
        {
            LuaHelper.UnloadObject(this.MainTexture.mainTexture.name);
        }

        // Pushes the shield value to the main GUI panel as the pad closes.
        GUIManager.MainGUIPanel.UpdateSheildValue();
    }

    /// <summary>
    /// Returns false when there is no shield data. Only a level requirement can turn the red point
    /// off; a carrlvl requirement is not checked here. Otherwise the result is
    /// sheildData.ItemIsEnough().
    /// </summary>
    public override bool CheckRedPoint()
    {
        bool isShow = true;
        SvrGeneralConfig confi = LoadConfigManager.svrGeneralConfig;
        msg_pro_shield info = PlayerManager.characterInfo.pro_shield;
        if (info == null)
        { 
            return false;
        }
        int line = (int)info.line;
        int line_lvl = (int)info.line_lvl;
        line_lvl = line_lvl + 1;
        Cross.Variant info2 = confi.get_pro_shield_line_lvl(line, line_lvl);
        if (info2 == null)
        {
            info2 = confi.get_pro_shield_line_lvl(line + 1, 1);
        }
        if (line == 10)
        {
            info2 = confi.get_pro_shield_line_lvl(line, 1);
        }
        RoleInfo player = PlayerManager.characterInfo;
        if (info2["attchk"] != null && (string)info2["attchk"][0]["name"] == "level")
        {
            if ((uint)info2["attchk"][0]["min"] > player.level)
            {
                isShow = false;
            }            
        }

        if (isShow)
        {
            isShow = GameDataManager.sheildData.ItemIsEnough();
        }

        return isShow;
    }
}
