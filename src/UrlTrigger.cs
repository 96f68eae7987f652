/*
 * Turns clicks on NGUI label links into game actions such as starting a quest, travelling to an
 * NPC, map or monster spot, opening a UI panel, showing an item, joining a clan, buying from the
 * market or applying to a team. OnClick finds the link text under the click, or falls back to the
 * first url= segment of the label, and passes it to Linkfun. It also queues testinvoke 15 seconds
 * later to reset the guide arrows. Linkfun splits the link on underscores: the first part picks
 * the action and the later parts are positional arguments, which the openui and openuii cases use
 * to choose a panel and its page. Many panels are gated by level limits from the client config,
 * and several set PadBase's static callback state so the mail panel can be shown again. For
 * applyteam, SvrLevelDataCondition checks the target instance and stores the team id and
 * difficulty in static fields, which the confirmation dialog's callback _yesGo reads later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Cross;
using NetSocket.Request;

/// <summary>
/// Url事件触发器
/// </summary>
public class UrlTrigger : MonoBehaviour
{
    /// <summary>
    /// Team id from the most recent applyteam link. It is static because _yesGo takes no arguments
    /// and runs later, when the player confirms the dialog. A newer applyteam click overwrites it,
    /// even if an older dialog is still waiting for confirmation.
    /// </summary>
    private static uint _Tid;
    /// <summary>
    /// Difficulty value taken from the fifth part of the applyteam link. It is kept for the same
    /// deferred _yesGo call as _Tid and is overwritten the same way.
    /// </summary>
    private static uint _Diff;

    /// <summary>
    /// NGUI sends this to the clicked object. It expects a UILabel on the same GameObject, because
    /// it reads both the link under the hit point and the raw label text from that component.
    /// </summary>
    void OnClick()
    {
        // The empty start value is replaced at once by the lookup below. Only a null result sends
        // control to the fallback branch.
        string inStr = string.Empty;
        UILabel l = this.GetComponent<UILabel>();
        // UICamera.lastHit.point is the world point of the last raycast hit. GetUrlAtPosition
        // returns the link under that point, or null when the click lands outside any link span.
        inStr = l.GetUrlAtPosition(UICamera.lastHit.point);
        if (inStr != null)
            Linkfun(inStr);
        else//仅仅只取符合规则的部分
        {
            // Example: the text "[url=transnpc_1001]Talk[/url]" splits into "[" and
            // "transnpc_1001]Talk[/url]". Only the part after the first "url=" is used, so this
            // fallback can reach only the first link in a label, whichever one was clicked.
            string[] str2 = l.text.split("url=");
            if (str2.Length > 1)
            {
                // Keeps the text up to the first "]". In the example above this yields
                // "transnpc_1001", which Linkfun then splits on underscores.
                inStr = str2[1].split("]")[0];
                Linkfun(inStr);
            }
        }
        // Runs whether or not a link was found. Each click queues its own call, so several quick
        // clicks make testinvoke run several times, each 15 seconds after its own click.
        Invoke("testinvoke", 15f);
    }
    /// <summary>
    /// Unity's Invoke calls this method by its string name, so renaming it stops the delayed call
    /// without any compile error. It hides both guide arrows and then shows the main arrow again
    /// only for low-level characters.
    /// </summary>
    public void testinvoke() {
        GUIManager.MainGUIPanel.Arrowbline(false);
        GUIManager.MainGUIPanel.Arrowbline2(false);
        // Example: a character at level 50 gets the arrow back, while one at level 51 keeps all
        // three arrow calls at false or hidden.
        if (PlayerManager.characterInfo.level <= 50)
        {
            GUIManager.MainGUIPanel.ShowArrow(true);
        }

    }

    /// <summary>
    /// Entry point for every link action. It is static and uses no component state, except the
    /// shared _Tid and _Diff written by applyteam. Links have the form action_arg1_arg2…, for
    /// example "gotomap_12_30_40". Each case reads its arguments at fixed positions and expects the
    /// link to carry enough parts for the indexes it reads.
    /// </summary>
    public static void Linkfun(string url)
    {
        // Because the link is split on '_', no positional argument can itself contain an
        // underscore. Every part stays a string until the case that uses it parses it.
        string[] str = url.Split('_');
        if (str.Length > 0)
        {
            string action = str[0];
            // The first part is matched case-sensitively against the action names below. Anything
            // unmatched reaches default and does nothing.
            switch (action)
            {
                case "AutoMis":         //自动开始任务
                    {
                        uint mis_tpid = 0;
                        // TryParse leaves 0 when the second part is not a uint, and the > 0 test
                        // then skips the call, so a malformed id is ignored. Example:
                        // "AutoMis_2005" starts automatic handling of mission 2005.
                        uint.TryParse(str[1], out mis_tpid);
                        if (mis_tpid > 0)
                        {
                            PlayerManager.Instance.mission.AutoMis(mis_tpid);
                        }
                    }
                    break;
                case "transnpc":        //跳转到NPC
                    {
                        // Travel to an NPC is refused while the player is inside a level instance.
                        // The message comes from the language table, and return leaves Linkfun
                        // entirely.
                        if (GameDataManager.levelData.in_level)
                        {
                            string mgs = SystemManager.database.GetLanguagePark("common", "lvltrans");
                            UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                            return;
                        }
                        uint npcid = 0;
                        uint.TryParse(str[1], out npcid);
                        // mapId is looked up from the id in the link. It keeps that value even if
                        // npcid is replaced below with a level entry NPC, and that value goes into
                        // goAct.
                        uint mapId = LoadConfigManager.svrMapConfig.get_npc_map_id(npcid);
                        NpcsInfo npcInfo = LoadConfigManager.svrMapConfig.get_npc_info(npcid);
                        // When the NPC is not in the map config but sits on a level map and has a
                        // "level" entry, the level's entry NPC is used instead. The chain is:
                        // npcData["level"][0]["id"] gives the level template id, and
                        // getLevelEntryNpc maps that to an NPC id.
                        if (npcInfo == null)
                        {
                            if (mapId != 0)
                            {
                                Variant npcData = LoadConfigManager.svrNpcConfig.get_npc_data(npcid);
                                if (LoadConfigManager.svrLevelConfig.is_level_map(mapId) && npcData.ContainsKey("level"))
                                {
                                    uint level_tpid = (uint)npcData["level"][0]["id"];
                                    npcid = LoadConfigManager.svrNpcConfig.getLevelEntryNpc(level_tpid);
                                }
                            }
                            // Second lookup, using either the replaced id or the original one. If
                            // it is still null, the whole case does nothing and shows no message.
                            npcInfo = LoadConfigManager.svrMapConfig.get_npc_info(npcid);
                        }
                        if (npcInfo != null)
                        {
                            // goAct carries map and npc as alternating key/value entries.
                            // TrantoNPC receives it as the action to perform after the travel.
                            Variant goAct = APP.createGroup(new object[] { "map", mapId, "npc", npcid });
                            // The mission id is read from the fourth part, and the third part is
                            // not read here. Example: "transnpc_1001_0_3002" sets misid to the
                            // string "3002".
                            if (str.Length > 3)
                            {
                                goAct["misid"] = str[3];
                            }
                            // The live position of a spawned NPC from MapManager is preferred. If
                            // the NPC is not spawned, the config coordinates are used, offset by
                            // one on each axis; for example, config (100, 200) becomes (101, 201).
                            Map_npcInfo n = MapManager.Instance.get_NPC((int)npcid);
                            if (n != null)
                            {
                                UIUtility.TrantoNPC((uint)npcid, n.x, n.y, true, goAct);
                            }
                            else
                            {
                                UIUtility.TrantoNPC((uint)npcid, (uint)(npcInfo.npc_x + 1), (uint)(npcInfo.npc_y + 1), true, goAct);
                            }
                        }
                    }
                    break;
                case "transMis":        //跳转到任务NPC
                    {
                        uint mis_tpid = 0;
                        // Unlike AutoMis, there is no > 0 guard here. A malformed id reaches
                        // Gotomis as 0.
                        uint.TryParse(str[1], out mis_tpid);
                        GUIManager.TaskPanel.Gotomis(mis_tpid);
                    }
                    break;
                case "gotomap":         //跳转到地图
                    {
                        uint mapid = 0;
                        uint x = 0, y = 0;
                        // Expects four parts, as in "gotomap_<map>_<x>_<y>". Any part that does
                        // not parse as a uint becomes 0 before goto_map is called.
                        uint.TryParse(str[1], out mapid);
                        uint.TryParse(str[2], out x);
                        uint.TryParse(str[3], out y);
                        AImgr.goto_map(mapid, x, y, true);
                    }
                    break;
                case "autokillmon":          //跳转到杀怪点并activite
                    {
                        // The same layout as gotomap, read through ExtensionMethods.ToUint instead
                        // of TryParse.
                        uint mapid = ExtensionMethods.ToUint(str[1]);
                        uint x = ExtensionMethods.ToUint(str[2]);
                        uint y = ExtensionMethods.ToUint(str[3]);
                        // If the player is already on the target map, auto-kill starts at once.
                        // Otherwise the player travels first, and auto-kill is deferred until the
                        // new map has loaded.
                        if (MapManager.Instance.currentId == mapid)
                        {
                            GUIManager.CopyGuidePanel.autokillmon(mapid, x, y);
                        }
                        else
                        {
                            AImgr.goto_map(mapid, x, y, true);
                            // The assignment replaces any callback already stored in LoadOverAct.
                            // The lambda captures this call's mapid, x and y, so the values
                            // survive until loading ends.
                            SystemManager.Loading.LoadOverAct = () =>
                            {
                                GUIManager.CopyGuidePanel.autokillmon(mapid, x, y);
                            };
                        }
                    }
                    break;
                case "killmon":         //跳转到杀怪点并activite
                    {
                        // Unlike autokillmon, this case takes its coordinates from the client
                        // config, keyed by the monster template id in the second part, rather than
                        // from the link.
                        uint monster_tpid = ExtensionMethods.ToUint(str[1]);
                        Variant kfKillMon = LoadConfigManager.clientGeneralConfig.GetKfKillMonConf(monster_tpid);

                        DebugTrace.Log(1);
                        // The "tar" array is indexed by the player's camp number, so the config
                        // needs an entry at every camp value. For example, camp 2 reads tar[2] for
                        // the map id and both coordinates.
                        uint mapid = kfKillMon["tar"]._arr[(int)PlayerManager.characterInfo.camp]["mapid"];
                        uint x = kfKillMon["tar"]._arr[(int)PlayerManager.characterInfo.camp]["x"];
                        uint y = kfKillMon["tar"]._arr[(int)PlayerManager.characterInfo.camp]["y"];
                        // Unlike autokillmon, travel to another map sets no LoadOverAct here.
                        // Arriving on the new map does not start auto-kill by itself.
                        if (MapManager.Instance.currentId == mapid)
                        {
                            GUIManager.CopyGuidePanel.autokillmon(mapid, x, y);
                        }
                        else
                        {
                            AImgr.goto_map(mapid, x, y, true);
                        }
                    }
                    break;
                case "openui":      //打开界面
                    {
                        // Config list of entries with "name" and "lvl". The gated branches below
                        // use it to find the level needed for a panel.
                        Variant urlData = LoadConfigManager.clientGeneralConfig.GetOpenUiData();

                        // checkTip is left out because it shows a tip menu and should not close
                        // the chat pad. Any other subpage closes chat if it is showing. A bare
                        // "openui" with no second part closes chat without checking whether it is
                        // open.
                        if (str.Length > 1)
                        {
                            string s = str[1];
                            if (s != "checkTip")
                            {
                                if (GUIManager.chattingroomPanel.IsShow())
                                {
                                    GUIManager.chattingroomPanel.ShowPad(false);
                                }
                            }
                        }
                        else
                        {
                            GUIManager.chattingroomPanel.ShowPad(false);
                        }

                        // Open tooltips are hidden before any panel is opened, including when the
                        // subpage name matches no branch below.
                        UIToolTipManager.Instance.SetToolTipsHide();
                        if (str.Length > 1)
                        {
                            // Defaults used when the link has fewer parts: page 1, sub-page 0 and
                            // url type 0.
                            int openType = 1;
                            int smallType = 0;
                            int urlType = 0;
                            string interfaceType = str[1];
                            if (interfaceType == "skill")
                            {
                                // Exactly two parts open the skill pad as it is. Exactly three
                                // open the tab given by the third part. Four or more parts do
                                // nothing beyond hiding chat and tooltips.
                                if (str.Length == 2)
                                {
                                    GUIManager.SkillPanel.ShowPad();
                                }
                                else
                                {
                                    if (str.Length == 3)
                                    {
                                        GUIManager.SkillPanel.OpenShowPad(true, ExtensionMethods.ToInt(str[2]));
                                    }
                                }
                            }
                            else if (interfaceType == "chargeback")
                            {
                                if (urlData != null)
                                {
                                    // Config gate, repeated in several branches. Every entry whose
                                    // name, up to the first '_', equals the subpage is checked
                                    // against the character level. The loop does not stop at the
                                    // first match, so two matching entries run the branch twice,
                                    // and no matching entry does nothing without a message.
                                    // Example: with entry "chargeback_1" and lvl 30, level 29 gets
                                    // the message and level 30 opens the pad.
                                    foreach (Variant ur in urlData._arr)
                                    {
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                // Mail return pattern, repeated below. When the mail
                                                // panel is active, PadBase's shared static fields
                                                // are reset and the callback is set to show the mail
                                                // panel again, with needCallBack raised. cachePb and
                                                // callback are cleared before the new callback is
                                                // stored.
                                                if (GUIManager.MailPanel.isActiveAndEnabled)
                                                {
                                                    PadBase.cachePb = null;
                                                    PadBase.callback = null;
                                                    PadBase.needCallBack = true;
                                                    PadBase.callback = () => { GUIManager.MailPanel.ShowPad(true); };
                                                }
                                                // The first test is implied by the second, so the
                                                // block runs whenever there is a third part. Parts
                                                // read with Convert.ToInt32 must be numeric text.
                                                // Example: "openui_chargeback_2_4_1" gives page 2,
                                                // sub-page 4 and url type 1.
                                                if (str.Length >= 2 && str.Length >= 3)
                                                {
                                                    openType = Convert.ToInt32(str[2]);
                                                    if (str.Length >= 4)
                                                    {
                                                        smallType = Convert.ToInt32(str[3]);
                                                        if (str.Length >= 5)
                                                        {
                                                            urlType = Convert.ToInt32(str[4]);
                                                        }
                                                    }
                                                }
                                                GUIManager.NewServerActive.SetCurrentType(openType, smallType, urlType);
                                                GUIManager.NewServerActive.ShowPad();
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "worldboss")
                            {
                                if (urlData != null)
                                {
                                    // The same gate as chargeback, written as an index loop. i is
                                    // used only to read the entry.
                                    for (int i = 0; i < urlData._arr.Count; i++)
                                    {
                                        Variant ur = urlData._arr[i];
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                if (str.Length >= 2 && str.Length >= 3)
                                                {
                                                    openType = Convert.ToInt32(str[2]);
                                                    if (str.Length >= 4)
                                                    {
                                                        smallType = Convert.ToInt32(str[3]);
                                                        if (str.Length >= 5)
                                                        {
                                                            // A fifth part only resets GetTreasure.urlType to 0,
                                                            // and its value is not read. Without a fifth part,
                                                            // urlType keeps whatever an earlier link left there.
                                                            GUIManager.GetTreasure.urlType = 0;
                                                        }
                                                    }
                                                }
                                                // Both properties are written on every pass. This
                                                // means the defaults 1 and 0 replace values left by
                                                // a previous link when the link is short.
                                                GUIManager.GetTreasure.OpenType = openType;
                                                GUIManager.GetTreasure.SmallType = smallType;
                                                GUIManager.GetTreasure.ShowPad();
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "CopyMap")
                            {

                                // CopyMap is not config-gated. The third part is the group. A
                                // fourth part sets the sub-group and Istrans, and also sets the
                                // mail return callback before doing so.
                                if (str.Length >= 2 && str.Length >= 3)
                                {
                                    openType = Convert.ToInt32(str[2]);
                                    if (str.Length >= 4)
                                    {
                                        if (GUIManager.MailPanel.isActiveAndEnabled)
                                        {
                                            PadBase.cachePb = null;
                                            PadBase.callback = null;
                                            PadBase.needCallBack = true;
                                            PadBase.callback = () => { GUIManager.MailPanel.ShowPad(true); };
                                        }
                                        smallType = Convert.ToInt32(str[3]);
                                        GUIManager.pad_CopyMap.SmallGroup = smallType;
                                        GUIManager.pad_CopyMap.Istrans = true;
                                    }
                                }
                                // Group 3 opens PadPlayCraps instead of the copy map pad, with
                                // needCallBack raised and the callback left as it is. Example:
                                // "openui_CopyMap_3" opens PadPlayCraps, while
                                // "openui_CopyMap_2_5" opens copy map group 2 with sub-group 5.
                                if (openType == 3)
                                {
                                    PadBase.needCallBack = true;
                                    GUIManager.PadPlayCraps.ShowPad(true);
                                }
                                else
                                {
                                    // When a fourth part was present, this sets the mail return a
                                    // second time, replacing the callback with the same action.
                                    if (GUIManager.MailPanel.isActiveAndEnabled)
                                    {
                                        PadBase.cachePb = null;
                                        PadBase.callback = null;
                                        PadBase.needCallBack = true;
                                        PadBase.callback = () => { GUIManager.MailPanel.ShowPad(true); };
                                    }
                                    GUIManager.pad_CopyMap.Group = openType;
                                    GUIManager.pad_CopyMap.ShowPad();
                                }

                            }
                            else if (interfaceType == "cloakConvert")
                            {
                                GUIManager.CloakConvertPanel.ShowPad(true);
                            }
                            else if (interfaceType == "charge")
                            {
                                // charge and chargeUrl both open the shop on toggle 2. chargeUrl
                                // also resets PadBase's state first.
                                GUIManager.PadShop.SetCurrentToggle(2);
                                GUIManager.PadShop.ShowPad();
                            }
                            else if (interfaceType == "chargeUrl")
                            {
                                // Unlike the mail return pattern, callback stays null here while
                                // needCallBack is raised. This holds even when the mail panel is
                                // open.
                                PadBase.cachePb = null;
                                PadBase.callback = null;
                                PadBase.needCallBack = true;
                                GUIManager.PadShop.SetCurrentToggle(2);
                                GUIManager.PadShop.ShowPad();
                            }
                            else if (interfaceType == "lottery")
                            {
                                if (urlData != null)
                                {
                                    // The same config gate, for the lottery panel.
                                    foreach (Variant ur in urlData._arr)
                                    {
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                if (str.Length >= 2 && str.Length >= 3)
                                                {
                                                    // The third part becomes LotteryPanel.index. Without
                                                    // it, index gets the default 1.
                                                    openType = Convert.ToInt32(str[2]);
                                                    if (str.Length >= 4)
                                                    {
                                                        smallType = Convert.ToInt32(str[3]);
                                                    }
                                                }
                                                GUIManager.LotteryPanel.index = openType;
                                                GUIManager.LotteryPanel.ShowPad();
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "teamlvl")
                            {
                                GUIManager.Teampanel.ShowPad();
                            }
                            else if (interfaceType == "compose")
                            {
                                if (urlData != null)
                                {
                                    foreach (Variant ur in urlData._arr)
                                    {
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                // Same mail return pattern; it runs only after the
                                                // level check has passed.
                                                if (GUIManager.MailPanel.isActiveAndEnabled)
                                                {
                                                    PadBase.cachePb = null;
                                                    PadBase.callback = null;
                                                    PadBase.needCallBack = true;
                                                    PadBase.callback = () => { GUIManager.MailPanel.ShowPad(true); };
                                                }
                                                int idx = 1;
                                                if (str.Length > 2)
                                                {
                                                    // int.Parse needs numeric text in the third part.
                                                    // Without a third part, idx stays 1.
                                                    idx = int.Parse(str[2]);
                                                }
                                                // Maps page numbers 1 to 8 to compose toggles. Other
                                                // values leave the toggle unchanged and still open
                                                // the panel. Example: "openui_compose_5" selects
                                                // BtnEquipmentUp.
                                                if (idx == 1)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnStone");
                                                }
                                                else if (idx == 2)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnMount");
                                                }
                                                else if (idx == 3)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnArmor");
                                                }
                                                else if (idx == 4)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnInnerArmor");
                                                }
                                                else if (idx == 5)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnEquipmentUp");
                                                }
                                                else if (idx == 6)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnOther");
                                                }
                                                else if (idx == 7)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnHiddenWeapon");
                                                }
                                                else if (idx == 8)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnEquWuxun");
                                                }
                                                GUIManager.ComposePanel.ShowPad();
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "market")
                            {
                                // The market uses a fixed threshold rather than the config list.
                                // Below level 51 nothing opens and no message is shown.
                                if (PlayerManager.characterInfo.level >= 51u)
                                {
                                    GUIManager.PlayerShopPanel.ShowPad();
                                }
                            }
                            else if (interfaceType == "shop")
                            {
                                // The toggle defaults to 1. A fourth part goes to SetTog as raw
                                // text, after ShowPad has run.
                                int type = 1;
                                if (str.Length >= 3)
                                {
                                    type = ExtensionMethods.ToInt(str[2]);
                                }
                                GUIManager.PadShop.SetCurrentToggle(type);
                                GUIManager.PadShop.ShowPad();
                                if (str.Length >= 4)
                                {
                                    GUIManager.PadShop.SetTog(str[3]);
                                }
                            }
                            else if (interfaceType == "onlineshop")
                            {
                                // onlineshop sets the mail return and passes the page straight to
                                // ShowPad, instead of calling SetCurrentToggle first.
                                if (GUIManager.MailPanel.isActiveAndEnabled)
                                {
                                    PadBase.cachePb = null;
                                    PadBase.callback = null;
                                    PadBase.needCallBack = true;
                                    PadBase.callback = () => { GUIManager.MailPanel.ShowPad(true); };
                                }
                                int type = 1;
                                if (str.Length >= 3)
                                {
                                    type = ExtensionMethods.ToInt(str[2]);
                                }
                                GUIManager.PadShop.ShowPad(true, type);
                            }
                            else if (interfaceType == "firstCharge")
                            {

                                int openTypes = 1;
                                int smallTypes = 1;
                                // With four or more parts, the given page and sub-page are used,
                                // and setIndex receives the sub-page too. With two or three parts,
                                // the fixed choice (3, 1, 0) is used and any third part is
                                // ignored. Example: "openui_firstCharge_3_2" calls
                                // SetCurrentType(3, 2, 0) and setIndex(2).
                                if (str.Length >= 4)
                                {
                                    openTypes = ExtensionMethods.ToInt(str[2]);
                                    smallTypes = ExtensionMethods.ToInt(str[3]);
                                    GUIManager.NewServerActive.SetCurrentType(openTypes, smallTypes, 0);
                                    GUIManager.NewServerActive.setIndex(smallTypes);
                                }
                                else
                                {
                                    GUIManager.NewServerActive.SetCurrentType(3, 1, 0);
                                }
                                GUIManager.NewServerActive.ShowPad(true);
                            }
                            else if (interfaceType == "welfare")
                            {
                                // Needs a third part that parses as a uint; uint.Parse has no
                                // fallback value.
                                uint welfareType = uint.Parse(str[2].ToString());
                                GUIManager.PadGiftBad.openPanel(true, welfareType);
                            }
                            else if (interfaceType == "system")
                            {
                                GUIManager.SystemPanel.ShowPad();
                            }
                            else if (interfaceType == "worldmap")
                            {
                                GUIManager.MapPanel.ShowPad();
                            }
                            else if (interfaceType == "mission")
                            {
                                int mission_type = 1;
                                // The task panel page defaults to 1 and comes from the third part
                                // when one is present.
                                if (str.Length > 2) mission_type = ExtensionMethods.ToInt(str[2]);
                                GUIManager.TaskPanel.ShowPad(true, mission_type);
                            }
                            else if (interfaceType == "smithy")
                            {
                                // Config gate for the forge panel, with the mail return. The third
                                // part picks the forge page and defaults to 0. addition and
                                // PetChange open the same panel on the fixed pages 2 and 3.
                                if (urlData != null)
                                {
                                    foreach (Variant ur in urlData._arr)
                                    {
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                if (GUIManager.MailPanel.isActiveAndEnabled)
                                                {
                                                    PadBase.cachePb = null;
                                                    PadBase.callback = null;
                                                    PadBase.needCallBack = true;
                                                    PadBase.callback = () => { GUIManager.MailPanel.ShowPad(true); };
                                                }
                                                int idx = 0;
                                                if (str.Length >= 3)
                                                {
                                                    idx = ExtensionMethods.ToInt(str[2]);
                                                }
                                                GUIManager.ForgePanel.ShowPad(true, idx);
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "activity")
                            {
                                int idx = 1; //活动大厅1是活动
                                if (str.Length > 2) idx = ExtensionMethods.ToInt(str[2]);
                                // Not config-gated. The mail return is set before the activity
                                // hall opens on the chosen page.
                                if (GUIManager.MailPanel.isActiveAndEnabled)
                                {
                                    PadBase.cachePb = null;
                                    PadBase.callback = null;
                                    PadBase.needCallBack = true;
                                    PadBase.callback = () => { GUIManager.MailPanel.ShowPad(true); };
                                }
                                GUIManager.ActivityHallPanel.ShowPad(true, idx);
                            }
                            else if (interfaceType == "clan")
                            {
                                GUIManager.ClanPanel.ShowPad();
                            }
                            else if (interfaceType == "chainfo")
                            {
                                // Opens TranferPad after the mail return. It is not gated by
                                // level.
                                if (GUIManager.MailPanel.isActiveAndEnabled)
                                {
                                    PadBase.cachePb = null;
                                    PadBase.callback = null;
                                    PadBase.needCallBack = true;
                                    PadBase.callback = () => { GUIManager.MailPanel.ShowPad(true); };
                                }
                                GUIManager.TranferPad.ShowPad();
                            }
                            else if (interfaceType == "wuxun")
                            {
                                // Config gate plus mail return, opening the wuxun panel. xunshou
                                // below follows the same steps for its own panel.
                                if (urlData != null)
                                {
                                    foreach (Variant ur in urlData._arr)
                                    {
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                if (GUIManager.MailPanel.isActiveAndEnabled)
                                                {
                                                    PadBase.cachePb = null;
                                                    PadBase.callback = null;
                                                    PadBase.needCallBack = true;
                                                    PadBase.callback = () => { GUIManager.MailPanel.ShowPad(true); };
                                                }
                                                GUIManager.WuxunPanel.ShowPad();
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "xunshou")
                            {
                                if (urlData != null)
                                {
                                    foreach (Variant ur in urlData._arr)
                                    {
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                if (GUIManager.MailPanel.isActiveAndEnabled)
                                                {
                                                    PadBase.cachePb = null;
                                                    PadBase.callback = null;
                                                    PadBase.needCallBack = true;
                                                    PadBase.callback = () => { GUIManager.MailPanel.ShowPad(true); };
                                                }
                                                GUIManager.padXunshou.ShowPad(true);
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "checkTip")
                            {
                                // Needs four parts: "openui_checkTip_<text>_<id>". The third part
                                // is passed to ShowCheckTip as text. The fourth is parsed into a
                                // player id, which is 0 if it is not a uint. Chat stays open for
                                // this subpage, as arranged above.
                                uint playerId = 0;
                                uint.TryParse(str[3], out playerId);
                                // The menu offers five actions, added in this order: view info,
                                // private chat, add friend, blacklist and invite to team.
                                List<UIToolTipManager.TipsEnum> tips = new List<UIToolTipManager.TipsEnum>();
                                tips.Add(UIToolTipManager.TipsEnum.lookInfo);
                                tips.Add(UIToolTipManager.TipsEnum.privateChat);
                                tips.Add(UIToolTipManager.TipsEnum.addFriend);
                                tips.Add(UIToolTipManager.TipsEnum.addBlack);
                                tips.Add(UIToolTipManager.TipsEnum.addTeam);
                                UIToolTipManager.Instance.ShowCheckTip(tips, str[2], playerId);
                            }
                            else if (interfaceType == "level")
                            {
                                // Opens the copy map pad without setting Group. Unlike the openuii
                                // version, it is not gated by config.
                                GUIManager.pad_CopyMap.ShowPad();
                            }
                            else if (interfaceType == "bagPad")
                            {
                                if (GUIManager.MailPanel.isActiveAndEnabled)
                                {
                                    PadBase.cachePb = null;
                                    PadBase.callback = null;
                                    PadBase.needCallBack = true;
                                    PadBase.callback = () => { GUIManager.MailPanel.ShowPad(true); };
                                }
                                // Needs a third part that gives the bag page.
                                int index = ExtensionMethods.ToInt(str[2]);
                                GUIManager.BagPanel.ShowPad(true, index);
                            }
                            else if (interfaceType == "clantask")
                            {
                                // The clan panel is shown first, and then its ClanTask tab is
                                // selected.
                                GUIManager.ClanPanel.ShowPad();
                                GUIManager.ClanPanel.SetTog("ClanTask");
                            }
                            else if (interfaceType == "BuyItem")
                            {
                                // Needs exactly four parts: "openui_BuyItem_<type>_<tpid>". Any
                                // other length only logs the part count. The rest of TempShop is
                                // filled with fixed values: count 1, no gold, NPC 0, gift_cid -1
                                // and mktp 1.
                                if (str.Length == 4)
                                {
                                    TempShop temp = new TempShop();
                                    temp.buyType = str[2];
                                    temp.tpid = ExtensionMethods.ToUint(str[3]);
                                    temp.npcid = 0;
                                    temp.usegold = false;
                                    temp.gift_cid = -1;
                                    temp.cnt = 1;
                                    temp.mktp = 1;
                                    temp.buydata = null;
                                    UIToolTipManager.Instance.ShowShopSecondPad(true, temp);
                                }
                                else
                                {
                                    DebugTrace.Log("购买物品的长度:" + str.Length);
                                }
                            }
                            else if (interfaceType == "addition")
                            {
                                GUIManager.ForgePanel.ShowPad(true, 2);
                            }
                            else if (interfaceType == "PetChange")
                            {
                                GUIManager.ForgePanel.ShowPad(true, 3);
                            }
                            else if (interfaceType == "dropatt")
                            {
                                // The toggle is set before the panel is shown with the
                                // equipment-upgrade page.
                                GUIManager.ComposePanel.SetCurToggle("BtnEquipmentUp");
                                GUIManager.ComposePanel.ShowPad(true);
                            }
                            else if (interfaceType == "spiritAnmal")
                            {
                                // Config gate for PadCloak, without a mail return.
                                if (urlData != null)
                                {
                                    foreach (Variant ur in urlData._arr)
                                    {
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                GUIManager.PadCloak.ShowPad();
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "vip")
                            {

                                // Sets the CurrentToggle property directly, rather than calling
                                // SetCurrentToggle as the other shop branches do.
                                GUIManager.PadShop.CurrentToggle = 3;
                                GUIManager.PadShop.ShowPad(true);
                            }
                            else if (interfaceType == "qa")
                            {
                                GUIManager.QAPad.ShowPad();
                            }
                            else if (interfaceType == "marry")
                            {
                                GUIManager.MarryPanel.ShowPad(true,1);
                            }
                            else if (interfaceType == "flower")
                            {
                                // mate_cid > 0 counts as married. The marriage pad opens on page 1
                                // before the send-flower view; otherwise a message is shown.
                                if(PlayerManager.characterInfo.mate_cid > 0)
                                {
                                    GUIManager.MarryPanel.ShowPad(true, 1);
                                    GUIManager.MarryPanel.OpenSendFlower();
                                }
                                else
                                {
                                    UIToolTipManager.Instance.ShowPopTipMessage("您尚未結婚", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                }
                               
                            }
                        }
                    }
                    break;
                case "showitem":    //显示物品
                    {
                        // The whole url string, not the split parts, goes to Decode_show_item,
                        // which builds the BagItem shown in the tooltip pad.
                        BagItem bi = UIUtility.Decode_show_item(url);
                        UIToolTipManager.Instance.ShowPad(true, bi);
                    }
                    break;
                case "joinclan":    //加入帮会
                    {
                        // Sends a join request for the clan id in the second part. The clan panel
                        // then opens and chat closes right after the call, without checking any
                        // result.
                        GameDataManager.clanData.JoinClan(ExtensionMethods.ToUint(str[1]));
                        GUIManager.ClanPanel.ShowPad(true);
                        GUIManager.chattingroomPanel.ShowPad(false);
                    }
                    break;
                case "buymarket":   //购买市场物品
                    {
                        // Both ids stay strings in the request Variant. showBuyItem is handed to
                        // GetPlyAucList as its callback.
                        Variant info = new Variant();
                        info["cid"] = str[1];
                        info["itemid"] = str[2];
                        GameDataManager.itemData.GetPlyAucList(info, GameDataManager.itemData.showBuyItem);
                    }
                    break;
                case "applyteam":
                    {
                        // Layout: "applyteam_<team>_<mode>_<level tpid>_<diff>", which needs five
                        // parts. _Tid and _Diff are stored before the check, so the confirmation
                        // dialog it may open can still reach them.
                        _Tid = ExtensionMethods.ToUint(str[1]);
                        _Diff = ExtensionMethods.ToUint(str[4]);
                        uint idx = ExtensionMethods.ToUint(str[3]);
                        // A true result sends now. A false result means refused with a message,
                        // refused without one, or deferred to the confirmation dialog.
                        bool isCanGo = SvrLevelDataCondition(idx);
                        if (isCanGo)
                        {
                            // The direct path sends only the team id. Difficulty reaches the
                            // server only through the confirmation path in _yesGo.
                            c2s_join_team_req req = new c2s_join_team_req();
                            req.team_id = ExtensionMethods.ToUint(str[1]);
                            NetworkManager.ClientHandle.Send(req);
                            // A third part of 0 shows the "applied, wait for the leader" message,
                            // and any other value shows the "joined the team" message. Both appear
                            // on the client right after sending, not in reply to the server.
                            if (ExtensionMethods.ToInt(str[2]) == 0)
                            {
                                UIToolTipManager.Instance.ShowPopTipMessage("您已申請加入隊伍，請等候隊長確認！", PopTipMsgType.SYSMSG_TYPE_CENTER3);
                            }
                            else
                            {
                                UIToolTipManager.Instance.ShowPopTipMessage("您加入了隊伍！", PopTipMsgType.SYSMSG_TYPE_CENTER3);
                            }
                        }
                        // Chat closes in every outcome, including when the check refused the join.
                        GUIManager.chattingroomPanel.ShowPad(false);
                    }
                    break;
                case "openuii":
                    {
                        // openuii raises needCallBack first for every subpage. Its dispatch
                        // matches openui's names, but several branches behave differently.
                        PadBase.needCallBack = true;
                        Variant urlData = LoadConfigManager.clientGeneralConfig.GetOpenUiData();

                        if (str.Length > 1)
                        {
                            string s = str[1];
                            if (s != "checkTip")
                            {
                                if (GUIManager.chattingroomPanel.IsShow())
                                {
                                    GUIManager.chattingroomPanel.ShowPad(false);
                                }
                            }
                        }
                        else
                        {
                            GUIManager.chattingroomPanel.ShowPad(false);
                        }

                        UIToolTipManager.Instance.SetToolTipsHide();
                        if (str.Length > 1)
                        {
                            int openTypes = 1;
                            int smallTypes = 0;
                            int urlTypes = 0;
                            string interfaceType = str[1];
                            // Same skill rules as openui: two parts open the pad, and three open
                            // the tab given by the third part.
                            if (interfaceType == "skill")
                            {
                                if (str.Length == 2)
                                {
                                    GUIManager.SkillPanel.ShowPad();
                                }
                                else
                                {
                                    if (str.Length == 3)
                                        GUIManager.SkillPanel.OpenShowPad(true, ExtensionMethods.ToInt(str[2]));
                                }
                            }
                            else if (interfaceType == "chargeback")
                            {
                                if (urlData != null)
                                {
                                    foreach (Variant ur in urlData._arr)
                                    {
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                // Same mail return as in openui's chargeback.
                                                if (GUIManager.MailPanel.isActiveAndEnabled)
                                                {
                                                    PadBase.cachePb = null;
                                                    PadBase.callback = null;
                                                    PadBase.needCallBack = true;
                                                    PadBase.callback = () => { GUIManager.MailPanel.ShowPad(true); };
                                                }
                                                if (str.Length >= 2 && str.Length >= 3)
                                                {
                                                    openTypes = Convert.ToInt32(str[2]);
                                                    if (str.Length >= 4)
                                                    {
                                                        smallTypes = Convert.ToInt32(str[3]);
                                                        if (str.Length >= 5)
                                                        {
                                                            urlTypes = Convert.ToInt32(str[4]);
                                                        }
                                                    }
                                                }
                                                GUIManager.NewServerActive.SetCurrentType(openTypes, smallTypes, urlTypes);
                                                GUIManager.NewServerActive.ShowPad();
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "worldboss")
                            {
                                if (urlData != null)
                                {
                                    for (int i = 0; i < urlData._arr.Count; i++)
                                    {
                                        Variant ur = urlData._arr[i];
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                if (str.Length >= 2 && str.Length >= 3)
                                                {
                                                    openTypes = Convert.ToInt32(str[2]);
                                                    if (str.Length >= 4)
                                                    {
                                                        smallTypes = Convert.ToInt32(str[3]);
                                                        if (str.Length >= 5)
                                                        {
                                                            GUIManager.GetTreasure.urlType = 0;
                                                        }
                                                    }
                                                }
                                                GUIManager.GetTreasure.OpenType = openTypes;
                                                GUIManager.GetTreasure.SmallType = smallTypes;
                                                GUIManager.GetTreasure.ShowPad();
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "CopyMap")
                            {

                                // Unlike openui, there is no group-3 case and no mail return. The
                                // group always goes to pad_CopyMap.
                                if (str.Length >= 2 && str.Length >= 3)
                                {
                                    openTypes = Convert.ToInt32(str[2]);
                                    if (str.Length >= 4)
                                    {
                                        smallTypes = Convert.ToInt32(str[3]);
                                        GUIManager.pad_CopyMap.SmallGroup = smallTypes;
                                        GUIManager.pad_CopyMap.Istrans = true;
                                    }
                                }
                                GUIManager.pad_CopyMap.Group = openTypes;
                                GUIManager.pad_CopyMap.ShowPad();
                            }
                            else if (interfaceType == "cloakConvert")
                            {
                                // Same panels as openui for cloakConvert and charge. There is no
                                // chargeUrl branch here, so that name falls through and nothing
                                // opens.
                                GUIManager.CloakConvertPanel.ShowPad(true);
                            }
                            else if (interfaceType == "charge")
                            {
                                GUIManager.PadShop.SetCurrentToggle(2);
                                GUIManager.PadShop.ShowPad();
                            }
                            else if (interfaceType == "lottery")
                            {
                                if (urlData != null)
                                {
                                    foreach (Variant ur in urlData._arr)
                                    {
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                if (str.Length >= 2 && str.Length >= 3)
                                                {
                                                    openTypes = Convert.ToInt32(str[2]);
                                                    if (str.Length >= 4)
                                                    {
                                                        smallTypes = Convert.ToInt32(str[3]);
                                                    }
                                                }
                                                GUIManager.LotteryPanel.index = openTypes;
                                                GUIManager.LotteryPanel.ShowPad();
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "teamlvl")
                            {
                                GUIManager.Teampanel.ShowPad();
                            }
                            else if (interfaceType == "compose")
                            {
                                // Same config gate and page mapping as openui's compose, without
                                // the mail return.
                                if (urlData != null)
                                {
                                    foreach (Variant ur in urlData._arr)
                                    {
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                int idx = 1;
                                                if (str.Length > 2)
                                                {
                                                    idx = int.Parse(str[2]);
                                                }
                                                if (idx == 1)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnStone");
                                                }
                                                else if (idx == 2)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnMount");
                                                }
                                                else if (idx == 3)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnArmor");
                                                }
                                                else if (idx == 4)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnInnerArmor");
                                                }
                                                else if (idx == 5)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnEquipmentUp");
                                                }
                                                else if (idx == 6)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnOther");
                                                }
                                                else if (idx == 7)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnHiddenWeapon");
                                                }
                                                else if (idx == 8)
                                                {
                                                    GUIManager.ComposePanel.SetCurToggle("BtnEquWuxun");
                                                }
                                                GUIManager.ComposePanel.ShowPad();
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "market")
                            {
                                // Same fixed level 51 threshold as openui, with no message below
                                // it.
                                if (PlayerManager.characterInfo.level >= 51u)
                                {
                                    GUIManager.PlayerShopPanel.ShowPad();
                                }
                            }
                            else if (interfaceType == "shop")
                            {
                                int type = 1;
                                if (str.Length >= 3)
                                {
                                    type = ExtensionMethods.ToInt(str[2]);
                                }
                                GUIManager.PadShop.SetCurrentToggle(type);
                                // Unlike openui, a fourth part is parsed as a number and passed to
                                // ShowPad. Here it does not go to SetTog as text.
                                if (str.Length >= 4)
                                {
                                    GUIManager.PadShop.ShowPad(true, int.Parse(str[3]));
                                }
                                else
                                {
                                    GUIManager.PadShop.ShowPad();
                                }
                            }
                            else if (interfaceType == "onlineshop")
                            {
                                // Same page handling as openui's onlineshop, without the mail
                                // return.
                                int type = 1;
                                if (str.Length >= 3)
                                {
                                    type = ExtensionMethods.ToInt(str[2]);
                                }
                                GUIManager.PadShop.ShowPad(true, type);
                            }
                            else if (interfaceType == "firstCharge")
                            {

                                // Always opens the pad with (3, 1, 0), whatever further parts the
                                // link has.
                                GUIManager.NewServerActive.SetCurrentType(3, 1, 0);
                                GUIManager.NewServerActive.ShowPad();

                            }
                            else if (interfaceType == "welfare")
                            {
                                // Needs a third part that parses as a uint, as in openui's
                                // welfare.
                                uint smallType = uint.Parse(str[2].ToString());
                                GUIManager.PadGiftBad.openPanel(true, smallType);
                            }
                            else if (interfaceType == "system")
                            {
                                GUIManager.SystemPanel.ShowPad();
                            }
                            else if (interfaceType == "worldmap")
                            {
                                GUIManager.MapPanel.ShowPad();
                            }
                            else if (interfaceType == "mission")
                            {
                                // Opens the task panel with its own default page. Any further
                                // parts are ignored.
                                GUIManager.TaskPanel.ShowPad();
                            }
                            else if (interfaceType == "smithy")
                            {
                                int idx = 0;
                                bool isLvl = false;
                                string upgradeLvl = string.Empty;
                                // The level limit is found by name instead of through the urlData
                                // loop. "openuii_smithy" looks up "smithy". "openuii_smithy_2"
                                // looks up "smithy_2" and opens forge page 2.
                                if (str.Length == 3)
                                {
                                    idx = ExtensionMethods.ToInt(str[2]);
                                    upgradeLvl = str[1] + "_" + str[2];
                                }
                                else if (str.Length == 2)
                                {
                                    upgradeLvl = str[1];
                                }

                                // Example: with a limit of 40, a level 39 character gets the
                                // message and a level 40 character opens the panel.
                                if (PlayerManager.characterInfo.level >= LoadConfigManager.clientGeneralConfig.getLimitLvlByName(upgradeLvl)) isLvl = true;
                                if (isLvl)
                                {
                                    GUIManager.ForgePanel.ShowPad(true, idx);
                                }
                                else
                                {
                                    string mgs = "等級不足,功能暫未開放";
                                    UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                }
                            }
                            else if (interfaceType == "activity")
                            {
                                // Opens the activity hall on its default page, with no page part
                                // and no mail return.
                                GUIManager.ActivityHallPanel.ShowPad();
                            }
                            else if (interfaceType == "clan")
                            {
                                GUIManager.ClanPanel.ShowPad();
                            }
                            else if (interfaceType == "chainfo")
                            {
                                GUIManager.TranferPad.ShowPad();
                            }
                            else if (interfaceType == "wuxun")
                            {
                                // Config gate for wuxun without the mail return. xunshou below
                                // follows the same steps.
                                if (urlData != null)
                                {
                                    foreach (Variant ur in urlData._arr)
                                    {
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                GUIManager.WuxunPanel.ShowPad();
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "xunshou")
                            {
                                if (urlData != null)
                                {
                                    foreach (Variant ur in urlData._arr)
                                    {
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                GUIManager.padXunshou.ShowPad(true);
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "checkTip")
                            {
                                // Same four-part checkTip layout and menu as in openui.
                                uint playerId = 0;
                                uint.TryParse(str[3], out playerId);
                                List<UIToolTipManager.TipsEnum> tips = new List<UIToolTipManager.TipsEnum>();
                                tips.Add(UIToolTipManager.TipsEnum.lookInfo);
                                tips.Add(UIToolTipManager.TipsEnum.privateChat);
                                tips.Add(UIToolTipManager.TipsEnum.addFriend);
                                tips.Add(UIToolTipManager.TipsEnum.addBlack);
                                tips.Add(UIToolTipManager.TipsEnum.addTeam);
                                UIToolTipManager.Instance.ShowCheckTip(tips, str[2], playerId);
                            }
                            else if (interfaceType == "level")
                            {
                                // Unlike openui, the copy map pad is gated by the config level
                                // here.
                                if (urlData != null)
                                {
                                    foreach (Variant ur in urlData._arr)
                                    {
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                GUIManager.pad_CopyMap.ShowPad();
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "bagPad")
                            {
                                // Needs a third part that gives the bag page, with no mail return.
                                int index = ExtensionMethods.ToInt(str[2]);
                                GUIManager.BagPanel.ShowPad(true, index);
                            }
                            else if (interfaceType == "clantask")
                            {
                                GUIManager.ClanPanel.ShowPad();
                                GUIManager.ClanPanel.SetTog("ClanTask");
                            }
                            else if (interfaceType == "BuyItem")
                            {
                                // Same exact four-part BuyItem rule and TempShop defaults as in
                                // openui.
                                if (str.Length == 4)
                                {
                                    TempShop temp = new TempShop();
                                    temp.buyType = str[2];
                                    temp.tpid = ExtensionMethods.ToUint(str[3]);
                                    temp.npcid = 0;
                                    temp.usegold = false;
                                    temp.gift_cid = -1;
                                    temp.cnt = 1;
                                    temp.mktp = 1;
                                    temp.buydata = null;
                                    UIToolTipManager.Instance.ShowShopSecondPad(true, temp);
                                }
                                else
                                {
                                    DebugTrace.Log("购买物品的长度:" + str.Length);
                                }
                            }
                            else if (interfaceType == "addition")
                            {
                                GUIManager.ForgePanel.ShowPad(true, 2);
                            }
                            else if (interfaceType == "PetChange")
                            {
                                GUIManager.ForgePanel.ShowPad(true, 3);
                            }
                            else if (interfaceType == "dropatt")
                            {
                                GUIManager.ComposePanel.SetCurToggle("BtnEquipmentUp");
                                GUIManager.ComposePanel.ShowPad(true);
                            }
                            else if (interfaceType == "spiritAnmal")
                            {
                                if (urlData != null)
                                {
                                    foreach (Variant ur in urlData._arr)
                                    {
                                        string[] strName = ur["name"]._str.Split('_');
                                        if (strName[0] == interfaceType)
                                        {
                                            if (PlayerManager.characterInfo.level >= ur["lvl"])
                                            {
                                                GUIManager.PadCloak.ShowPad();
                                            }
                                            else
                                            {
                                                string mgs = "等級不足,功能暫未開放";
                                                UIToolTipManager.Instance.ShowPopTipMessage(mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (interfaceType == "vip")
                            {

                                // Same direct toggle write as openui's vip. There is no marry or
                                // flower branch here, so those names open nothing.
                                GUIManager.PadShop.CurrentToggle = 3;
                                GUIManager.PadShop.ShowPad(true);
                            }
                            else if (interfaceType == "qa")
                            {
                                GUIManager.QAPad.ShowPad();
                            }
                        }
                    }
                    break;
                // Unknown actions are ignored without any message.
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Decides whether applyteam may send its join request now. It returns true only when tpid is
    /// 0, or when tpid is listed, the level meets the minimum, free entries remain and the level is
    /// not above maxlvl. Every other path returns false, some with a message and one with a
    /// confirmation dialog.
    /// </summary>
    private static bool SvrLevelDataCondition(uint tpid)
    {
        #region
        Variant singlelvl1 = null;
        string[] wildcardData = null;
        Variant singlelvl2 = null;
        string[] twnData = null;

        // 0 means the team has no level attached, so joining is always allowed.
        if (tpid == 0)
        {
            return true;
        }

        if (singlelvl1 == null)
        {
            // The first entry of group 1 and the second entry of group 2 each supply a
            // comma-separated list of level template ids.
            singlelvl1 = LoadConfigManager.clientGeneralConfig.GetSinglelvlInfos(1);
            wildcardData = singlelvl1[0]["ltpid"]._str.split(",");
        }
        if (singlelvl2 == null)
        {
            singlelvl2 = LoadConfigManager.clientGeneralConfig.GetSinglelvlInfos(2);
            twnData = singlelvl2[1]["ltpid"]._str.split(",");
        }

        Variant asyncData = null;
        string[] singleData = null;
        // The lists are searched as strings, so tpid 12 matches the item "12". Group 1 is checked
        // first. If tpid is in neither list, singleData stays null, and the function returns false
        // without a message.
        if (System.Array.IndexOf <string>(wildcardData, tpid.ToString()) > -1) { asyncData = singlelvl1; singleData = wildcardData; }
        else if (System.Array.IndexOf<string>(twnData, tpid.ToString()) > -1) { asyncData = singlelvl2; singleData = twnData; }

        if (singleData != null && singleData.Length > 0 && System.Array.IndexOf<string>(singleData, tpid.ToString()) > -1)
        {
            Variant levelData = LoadConfigManager.svrLevelConfig.get_level_data(tpid);
            // The minimum comes from the first difficulty's first check entry. Its "lv" is used to
            // ask for this player's entry count for that level.
            int needLvls = levelData["diff_lvl"]._arr[0]["attchk"][0]["min"];
            Variant autoToLeconf = LoadConfigManager.clientGeneralConfig.GetAutoToLevel(tpid);
            uint lv = levelData["diff_lvl"]._arr[0]["lv"];
            Variant mydata = GameDataManager.playerEnterData.GetLevelCntInfo(tpid, (int)lv);
            // free_cnt is the number of entries the player still has for this level and
            // difficulty.
            int surpl = mydata["free_cnt"];
            uint lvlForValue = PlayerManager.characterInfo.level;
            // When the check object has a "carrlvl" key, carrlvl replaces the character level in
            // both comparisons below.
            Variant wcValue = checks.ChkToObj(levelData["diff_lvl"]._arr[0]["attchk"]._arr[0]);
            if (wcValue.ContainsKey("carrlvl"))
            {
                lvlForValue = (uint)PlayerManager.characterInfo.carrlvl;
            }
            // uint and int are compared after both are widened to long.
            if(lvlForValue < needLvls)
            {
                string mgs = needLvls.ToString();
                // Example: needLvls 3 reads the language key "transfar_3", while needLvls 45 is
                // shown as the digits "45".
                if (needLvls < 20)                                  //需求条件 小于20内  要匹配文字 20之后就用数字
                {
                    mgs = SystemManager.database.GetLanguagePark("transfer", "transfar_" + needLvls);
                }
                UIToolTipManager.Instance.ShowPopTipMessage("目標副本等級要求最小" + mgs, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                return false;
            }
            // With no entries left, the message is shown and control falls through to the final
            // return false.
            if (surpl <= 0)
            {
                UIToolTipManager.Instance.ShowPopTipMessage("您的目標副本次數已用完，請明天再來參加哦~！", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            }
            else
            {
                // A character above maxlvl gets a confirmation dialog with _yesGo as its callback,
                // and false is returned so Linkfun sends nothing now. Example: level 60 with
                // maxlvl 55 opens the dialog, while level 50 returns true.
                if (lvlForValue > autoToLeconf["maxlvl"])
                {
                    UIToolTipManager.Instance.ShowDialogTip("目標副本等級低與您的實際等級，確認要加入嗎？", _yesGo, null, true, "確 定", "取 消"); return false;
                }
                else return true;
            }
        }
        // Reached when tpid is in neither list, or when no free entries remain.
        return false;
        #endregion
    }
    /// <summary>
    /// Sends the join through teamData with the team id and difficulty stored by the latest
    /// applyteam link; the two middle arguments are always 0. It is called through the confirmation
    /// dialog set up in SvrLevelDataCondition.
    /// </summary>
    private static void _yesGo()
    {
        GameDataManager.teamData.join_team_req(_Tid, 0, 0, _Diff);
    }
}
