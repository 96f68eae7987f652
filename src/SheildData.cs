/*
 * Keeps the client's view of the player's shield (line, level within the line, points) in step
 * with the server and drives the shield panel. The constructor listens for reply types 45 and 46,
 * the same tp values sent by use_item_get_pro_shield_pt and upgrade_pro_shield_line. Each reply
 * stores the new shield on the character. When the panel exists, refreshShieldInfo picks the
 * button mode and cost into _curData and the next level's config into _nxtData. It then pushes
 * current and next stats, the needed item and the point bar to the panel.
 */
using Cross;
using NetSocket.Request;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SheildData
{
    /// <summary>
    /// Current shield view: info holds line, line_lvl and pt, data holds the line level config when
    /// the line exists, and cost holds the item id and count needed for the next step.
    /// </summary>
    private Variant _curData;
    /// <summary>
    /// Config of the next level on the same line. It is null when activating, upgrading the line or
    /// at max.
    /// </summary>
    private Variant _nxtData;
    private string _upgradeBtnType;
    private bool _effFlag;
    /// <summary>
    /// True until the first refresh, which sets up the panel and its cost item list once.
    /// </summary>
    private bool _isFi_isFirstInitShield = true;

    private string _T_ACTIVATE = "activate";
    private string _T_UPGRADE = "upgrade";
    private string _T_NORMAL = "normal";
    private string _T_MAX = "max";

    public SheildData()
    {
        // Both reply types share one handler.
        MessageDispatch.Dispatcher.Register<s2c_ply_msg>(45, OnProShieldMsg);
        MessageDispatch.Dispatcher.Register<s2c_ply_msg>(46, OnProShieldMsg);
    }

    /// <summary>护盾消息（用物品加点、升线的答复，进游戏时推送）：记下主角的护盾，护盾界面按它刷新</summary>
    private void OnProShieldMsg(s2c_ply_msg msg)
    {
        // A reply without pro_shield keeps the stored shield, but the panel is still refreshed
        // from it.
        if (msg.pro_shield != null)
        {
            PlayerManager.characterInfo.pro_shield = msg.pro_shield;
        }
        if (GUIManager.padSheild != null)
        {
            this.OnShieldRes(true);
        }
    }

    public void OnShieldRes(bool flag)
    {
        msg_pro_shield pro_shield = PlayerManager.characterInfo.pro_shield;
        if (pro_shield == null)
        {
            return;
        }
        this.refreshShieldInfo(pro_shield);
    }

    private void refreshShieldInfo(msg_pro_shield pro_shield1)
    {
        // The panel is initialized and given its cost item list only on the first refresh of this
        // instance.
        if (this._isFi_isFirstInitShield)
        {
            this._isFi_isFirstInitShield = false;
            GUIManager.padSheild.InitShieldPanel();
            this.getShieldLvlUpCostItem();
        }
        GUIManager.padSheild.SetSheildInfo();
        SvrGeneralConfig svrGeneralConfig = LoadConfigManager.svrGeneralConfig;
        int num = (int)pro_shield1.line;
        int num2 = (int)pro_shield1.line_lvl;
        Variant variant = new Variant();
        variant["line"] = pro_shield1.line;
        variant["line_lvl"] = pro_shield1.line_lvl;
        variant["pt"] = pro_shield1.pt;
        Variant variant2 = null;
        Variant variant3 = null;
        Variant variant4 = null;
        Variant variant5 = null;
        this._upgradeBtnType = "normal";
        variant2 = svrGeneralConfig.get_pro_shield_line(num);
        if (variant2 == null)
        {
            this._upgradeBtnType = "activate";
            variant3 = svrGeneralConfig.get_pro_shield_line(num + 1);
            if (variant3 == null)
            {
                // With neither a current nor a next line there is nothing to show, so the panel
                // keeps its previous state.
                return;
            }
            variant4 = APP.createGroup(new object[]
            {
                "info",
                variant,
                "cost",
                variant3["line_cost"][0]["itm"][0]
            });
            this._curData = variant4;
            this._nxtData = null;
            // In activate mode NextAttNum is not called; only the current stats and cost are
            // shown.
            this.setShieldPanelInfo();
            this.NowAttNum();
            return;
        }
        else
        {
            variant4 = APP.createGroup(new object[]
            {
                "info",
                variant,
                "data",
                svrGeneralConfig.get_pro_shield_line_lvl(num, num2)
            });
            if ((int)variant["pt"] >= (int)variant4["data"]["need_pt"])
            {
                int pro_shield_line_maxlvl = svrGeneralConfig.get_pro_shield_line_maxlvl(num);
                if (num2 >= pro_shield_line_maxlvl)
                {
                    variant3 = svrGeneralConfig.get_pro_shield_line(num + 1);
                    if (variant3 != null)
                    {
                        this._upgradeBtnType = "upgrade";
                        variant4["cost"] = variant3["line_cost"][0]["itm"][0];
                    }
                    else
                    {
                        this._upgradeBtnType = "max";
                        variant4["cost"] = variant2["cost"][0]["itm"][0];
                        variant5 = null;
                    }
                }
                else
                {
                    this._upgradeBtnType = "normal";
                    variant5 = svrGeneralConfig.get_pro_shield_line_lvl(num, num2 + 1);
                    variant4["cost"] = variant2["cost"][0]["itm"][0];
                }
            }
            else
            {
                this._upgradeBtnType = "normal";
                variant5 = svrGeneralConfig.get_pro_shield_line_lvl(num, num2 + 1);
                variant4["cost"] = variant2["cost"][0]["itm"][0];
            }
            this._curData = variant4;
            this._nxtData = variant5;
            this.setShieldPanelInfo();
            this.NowAttNum();
            this.NextAttNum();
            // At line level 10 the point bar gets a fixed 1 of 1 instead of the real points and
            // need_pt.
            if ((int)this._curData["info"]["line_lvl"] == 10)
            {
                GUIManager.padSheild.setPtBartext(APP.createGroup(new object[]
                {
                    "need_pt",
                    1,
                    "pt",
                    1,
                    "line",
                    num,
                    "line_lvl",
                    num2
                }));
            }
            else
            {
                GUIManager.padSheild.setPtBartext(APP.createGroup(new object[]
                {
                    "need_pt",
                    variant4["data"]["need_pt"],
                    "pt",
                    variant4["info"]["pt"],
                    "line",
                    num,
                    "line_lvl",
                    num2
                }));
            }
            return;
        }
    }

    private void setShieldPanelInfo()
    {
        // The button state is pushed before the stats. setNeedItm relies on _curData holding a
        // cost, which every branch of refreshShieldInfo sets.
        GUIManager.padSheild.SetShieldBtnState(this._upgradeBtnType);
        Variant variant = new Variant();
        if (this._curData.ContainsKey("data"))
        {
            if (this._curData.ContainsKey("info"))
            {
                variant["line"] = this._curData["info"]["line"];
                variant["line_lvl"] = this._curData["info"]["line_lvl"];
                variant["pt"] = this._curData["info"]["pt"];
                variant["need_pt"] = this._curData["data"]["need_pt"];
            }
            // Damage reduction is divided by 10 with integer division before the percent sign,
            // e.g. 155 shows as 15%.
            variant["subdmg"] = (int)this._curData["data"]["subdmg"] / 10 + "%";
            variant["max"] = this._curData["data"]["max"];
            // This reads shield before NowAttNum runs in refreshShieldInfo, and NowAttNum may
            // overwrite it with the config maximum.
            variant["cur"] = PlayerManager.characterInfo.shield;
        }
        this.setNeedItm();
        GUIManager.padSheild.SetShieldInfo(variant);
    }

    protected void getShieldLvlUpCostItem()
    {
        List<int> list = new List<int>();
        // The config string is a comma separated list of item ids, and duplicates keep their first
        // position, e.g. 5,7,5 gives 5 and 7. An empty or non-numeric entry makes int.Parse throw.
        string text = (string)LoadConfigManager.clientGeneralConfig.GetCommonConf("shieldcostCanBuyItem");
        string[] array = text.Split(new char[]
        {
            ','
        });
        foreach (string text2 in array)
        {
            if (!list.Contains(int.Parse(text2)))
            {
                list.Add(int.Parse(text2));
            }
        }
        GUIManager.padSheild.lvlUpCostItem(list);
    }

    private List<Variant> NowAttNum()
    {
        List<Variant> list = new List<Variant>();
        RoleInfo characterInfo = PlayerManager.characterInfo;
        msg_pro_shield pro_shield = characterInfo.pro_shield;
        int num = (int)pro_shield.line;
        int num2 = (int)pro_shield.line_lvl;
        SvrGeneralConfig svrGeneralConfig = LoadConfigManager.svrGeneralConfig;
        Variant variant = svrGeneralConfig.get_pro_shield_line(num);
        bool flag = true;
        if (num == 1 && num2 == 0)
        {
            flag = false;
        }
        // With no line config the list gets a 0 entry and a zero damage reduction text.
        if (variant == null)
        {
            list.Add(APP.createGroup(new object[]
            {
                "desc",
                0
            }));
            string text = SystemManager.database.GetLanguagePark("shield", "subdmg");
            text = DebugTrace.Printf(text, new string[]
            {
                "0"
            });
            list.Add(APP.createGroup(new object[]
            {
                "desc",
                text
            }));
        }
        else
        {
            Variant variant2 = svrGeneralConfig.get_pro_shield_line_lvl(num, num2);
            if (variant2.ContainsKey("max"))
            {
                // The configured max also resets both the character's maximum and current shield,
                // so this display step changes character state.
                uint num3 = (uint)variant2["max"];
                characterInfo.max_shield = num3;
                characterInfo.shield = num3;
                if (!flag)
                {
                    num3 = 0u;
                }
                list.Add(APP.createGroup(new object[]
                {
                    "desc",
                    characterInfo.shield
                }));
                list.Add(APP.createGroup(new object[]
                {
                    "desc",
                    num3
                }));
            }
            else
            {
                list.Add(APP.createGroup(new object[]
                {
                    "desc",
                    characterInfo.shield
                }));
                list.Add(APP.createGroup(new object[]
                {
                    "desc",
                    characterInfo.max_shield
                }));
            }
            if (variant2.ContainsKey("subdmg"))
            {
                int num4 = (int)variant2["subdmg"];
                // A positive character override replaces the configured damage reduction, which is
                // then divided by 10 for display, e.g. 250 shows 25.
                if (characterInfo.shield_subdmg > 0)
                {
                    num4 = characterInfo.shield_subdmg;
                }
                if (!flag)
                {
                    num4 = 0;
                }
                string text2 = (num4 / 10).ToString();
                string text3 = SystemManager.database.GetLanguagePark("shield", "subdmg");
                text3 = DebugTrace.Printf(text3, new string[]
                {
                    text2
                });
                list.Add(APP.createGroup(new object[]
                {
                    "desc",
                    text3
                }));
            }
            if (variant2.ContainsKey("add_per"))
            {
                int num5 = (int)variant2["add_per"];
                // Recovery adds the character's positive bonus to the configured add_per, e.g. 20
                // plus 5 shows 25.
                if (characterInfo.shield_recovery_add > 0)
                {
                    num5 += characterInfo.shield_recovery_add;
                }
                if (!flag)
                {
                    num5 = 0;
                }
                string xmlString = num5.ToString();
                string text3 = DebugTrace.Printf(SystemManager.database.GetLanguagePark("shield", "shield_recovery_add"), new string[]
                {
                    xmlString
                });
                list.Add(APP.createGroup(new object[]
                {
                    "desc",
                    text3
                }));
            }
        }
        GUIManager.padSheild.setcurNowlvlPropertyInfo(list);
        return list;
    }

    private void setNeedItm()
    {
        string needItemstr = string.Empty;
        int itemCount = PlayerManager.bagPacks.GetItemCount((int)this._curData["cost"]["id"]);
        string text = SystemManager.database.GetLanguagePark("itemurl", (string)this._curData["cost"]["id"]);
        string str = string.Empty;
        // Shown as held over needed: red when the bag holds fewer than cnt and green otherwise,
        // e.g. 3/5 in red.
        if (itemCount < (int)this._curData["cost"]["cnt"])
        {
            str = "[ff3838]";
        }
        else
        {
            str = "[47e517]";
        }
        needItemstr = str + text + "(" + itemCount.ToString() + "/" + (string)this._curData["cost"]["cnt"] + ")";
        GUIManager.padSheild.setNeedItm(needItemstr);
    }

    public bool ItemIsEnough()
    {
        // With no data yet it refreshes once from the stored shield, and it returns false if that
        // still yields nothing.
        if (this._curData == null)
        {
            this.OnShieldRes(false);
        }
        if (this._curData == null)
        {
            return false;
        }
        int itemCount = PlayerManager.bagPacks.GetItemCount((int)this._curData["cost"]["id"]);
        return itemCount >= (int)this._curData["cost"]["cnt"];
    }

    private void NextAttNum()
    {
        Variant variant = new Variant();
        List<Variant> list = new List<Variant>();
        Variant variant2 = this._curData["data"];
        msg_pro_shield pro_shield = PlayerManager.characterInfo.pro_shield;
        int num = (int)pro_shield.line;
        int num2 = (int)pro_shield.line_lvl;
        SvrGeneralConfig svrGeneralConfig = LoadConfigManager.svrGeneralConfig;
        Variant variant3 = svrGeneralConfig.get_pro_shield_line(num);
        // Without current line config, the next values come from the next line at the same level,
        // against a baseline of zero max and subdmg. With line config, the next entry is the next
        // level. If no next level exists and the current level is at the line's max, it is level 1
        // of the next line instead.
        if (variant3 == null)
        {
            variant = svrGeneralConfig.get_pro_shield_line_lvl(num + 1, num2);
            variant2 = APP.createGroup(new object[]
            {
                "max",
                0,
                "subdmg",
                0
            });
        }
        else
        {
            variant2 = svrGeneralConfig.get_pro_shield_line_lvl(num, num2);
            if (svrGeneralConfig.get_pro_shield_line_lvl(num, num2 + 1) == null)
            {
                int pro_shield_line_maxlvl = svrGeneralConfig.get_pro_shield_line_maxlvl(num);
                if (num2 >= pro_shield_line_maxlvl)
                {
                    variant = svrGeneralConfig.get_pro_shield_line_lvl(num + 1, 1);
                }
            }
            else
            {
                variant = svrGeneralConfig.get_pro_shield_line_lvl(num, num2 + 1);
            }
        }
        if (variant == null)
        {
            // With no next level, the panel's next-level list is not updated.
            return;
        }
        if (variant.ContainsKey("max"))
        {
            // Each shown value is the difference between next and current, e.g. max 1200 against
            // 1000 shows 200. subdmg is again divided by 10, and add_per is suffixed per second.
            list.Add(APP.createGroup(new object[]
            {
                "desc",
                ((int)variant["max"] - (int)variant2["max"]).ToString()
            }));
        }
        if (variant.ContainsKey("subdmg"))
        {
            list.Add(APP.createGroup(new object[]
            {
                "desc",
                (((int)variant["subdmg"] - (int)variant2["subdmg"]) / 10).ToString()
            }));
        }
        if (variant.ContainsKey("add_per"))
        {
            list.Add(APP.createGroup(new object[]
            {
                "desc",
                ((int)variant["add_per"] - (int)variant2["add_per"]) + "/s"
            }));
        }
        GUIManager.padSheild.setNextlvlPropertyInfo(list);
    }

    public void use_item_get_pro_shield_pt(uint type)
    {
        c2s_ply_msg c2s_ply_msg = new c2s_ply_msg();
        // tp 45 asks the server to add points using items. type is passed as given, and the reply
        // comes back through OnProShieldMsg.
        c2s_ply_msg.tp = 45;
        c2s_ply_msg.type = type;
        NetworkManager.ClientHandle.Send(c2s_ply_msg);
    }

    public void upgrade_pro_shield_line()
    {
        c2s_ply_msg c2s_ply_msg = new c2s_ply_msg();
        // tp 46 asks for a line upgrade with no other fields; the reply also arrives in
        // OnProShieldMsg.
        c2s_ply_msg.tp = 46;
        NetworkManager.ClientHandle.Send(c2s_ply_msg);
    }
}
