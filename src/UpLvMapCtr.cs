/*
 * Shows one level button on an upgrade-dungeon tab. InitNeutralMap reads a multi-level config and
 * fills in the map name and either the level name or a requirement. It enables the button only
 * when the player's level and carrlvl meet the first attchk entry. It keeps the index, display
 * name, a cost text and an item id, so that ClickMessage can move the selection label here and
 * pass them to GUIManager.GetTreasure.InitUpLvMapDown. With a null config the button is hidden and
 * clicks do nothing.
 */
using Cross;
using UnityEngine;

/// <summary>
/// 夺宝界面“升级副本”页签下的一个副本按钮（与多级副本的 NeutralMapCtr 相同的做法）
/// conf 为 clientGeneralConfig.GetMultiLvlConf 的多级副本配置：{ltpid, diff:[{lvl,mapid}], attchk:[{level|carrlvl, itm, cnt, showcnt}]}
/// </summary>
public class UpLvMapCtr : MonoBehaviour
{
    public UILabel SelectLabel;
    public UILabel MapName;
    public UILabel Condition;

    /// <summary>
    /// Index of this button in the tab; on click it becomes GetTreasure.SmallType.
    /// </summary>
    private int CurrentIndex;
    private string _lvlName = string.Empty;
    private string LastCount = string.Empty;
    private uint needitemtpid;
    private UIButton CurrentBtn;
    private bool _hasConf;

    public void InitNeutralMap(Variant conf, int index)
    {
        CurrentIndex = index;
        CurrentBtn = GetComponent<UIButton>();
        // These are reset on every call because the same button can be re-initialised with a
        // config that has neither showcnt nor itm.
        LastCount = string.Empty;
        needitemtpid = 0;
        _hasConf = conf != null;
        if (conf == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        _lvlName = SystemManager.database.GetLanguagePark("levelName", conf["ltpid"]._str);

        // Only the first diff entry names the map; when the map config lookup returns null, the
        // level name is shown instead.
        if (conf.ContainsKey("diff") && conf["diff"][0] != null && MapName != null)
        {
            mapsInfo mapinfo = LoadConfigManager.svrMapConfig.getMapConfigByMapid((uint)conf["diff"][0]["mapid"]);
            MapName.text = mapinfo != null ? mapinfo.name : _lvlName;
        }

        bool open = true;
        string openStr = string.Empty;
        if (conf.ContainsKey("attchk") && conf["attchk"][0] != null)
        {
            Variant chk = conf["attchk"][0];
            if (chk.ContainsKey("showcnt"))
            {
                // 次数
                LastCount = DebugTrace.Printf(SystemManager.database.GetLanguagePark("scriptenter", "leftcnt"), chk["showcnt"]._str);
            }
            else if (chk.ContainsKey("itm"))
            {
                // 道具
                needitemtpid = chk["itm"]._uint;
                // Item cost text in the form name * cnt; without cnt the count shown is 1.
                LastCount = SystemManager.database.GetLanguagePark("itemname", chk["itm"]._str) + " * " + (chk.ContainsKey("cnt") ? chk["cnt"]._int : 1);
            }
            // The level check runs before the carrlvl check, so when both fail only the level
            // requirement is shown.
            if (chk.ContainsKey("level") && PlayerManager.characterInfo.level < chk["level"]._uint)
            {
                open = false;
                openStr = "[ff0000]" + chk["level"]._int + "級\n開啟";
            }
            else if (chk.ContainsKey("carrlvl") && PlayerManager.characterInfo.carrlvl < chk["carrlvl"]._int)
            {
                open = false;
                openStr = "[ff0000]轉職" + chk["carrlvl"]._int + "\n開啟";
            }
        }
        if (CurrentBtn != null)
        {
            CurrentBtn.isEnabled = open;
        }
        if (Condition != null)
        {
            Condition.text = open ? _lvlName : openStr;
        }
    }

    public void ClickMessage()
    {
        if (!_hasConf)
        {
            return;
        }
        if (SelectLabel != null)
        {
            SelectLabel.text = _lvlName;
            // Places the selection label over the clicked button by copying its local position.
            SelectLabel.cachedTransform.localPosition = transform.localPosition;
        }
        GUIManager.GetTreasure.SmallType = CurrentIndex;
        GUIManager.GetTreasure.InitUpLvMapDown(CurrentIndex, LastCount, needitemtpid);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    public void FirstClick()
    {
        ClickMessage();
    }
}
