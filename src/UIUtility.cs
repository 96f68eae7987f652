/*
 * Static helpers that turn language-pack entries and server config into UI text. They cover colour
 * markup by item quality, time strings, name validation, item links and descriptions, skill and
 * blessing text, award lists, level open-time checks and chat broadcast text. Most methods read
 * SystemManager.database or LoadConfigManager configs directly, and several work in pairs.
 * CreatShowItemTIP writes the showitem_ links that Decode_show_item reads back, and
 * createItemDescData writes escaped line breaks that callers turn into newlines.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Cross;
using UnityEngine;
using NetSocket.Request;

/// <summary>
/// 界面文字工具：语言包取文、品质颜色、时间格式、奖励与物品链接、技能描述、聊天播报文字
/// </summary>
public class UIUtility
{
    /// <summary>物品品质 1~6 的颜色：白、绿、蓝、紫、橙、红</summary>
    private static readonly string[] QualColors = new string[] { "ffffff", "ffffff", "00ff00", "00a2ff", "d200ff", "ff9000", "ff0000" };

    /// <summary>语言包里的文字（{br} 换成换行）</summary>
    public static string GetHtmlText(string sheet, string key)
    {
        if (SystemManager.database == null)
        {
            return string.Empty;
        }
        string text = SystemManager.database.GetLanguagePark(sheet, key);
        // A missing entry gives an empty string rather than null.
        return text == null ? string.Empty : text.Replace("{br}", "\n");
    }

    /// <summary>语言包里的文字，\n 转义换成换行</summary>
    public static string tansformTxt(string sheet, string key)
    {
        // Handles both the {br} marker and a literal backslash-n written in the text.
        return GetHtmlText(sheet, key).Replace("\\n", "\n");
    }

    /// <summary>品质颜色的 NGUI 颜色头（[rrggbb]），isHtml 时为 html 颜色头</summary>
    public static string GetItemColorbyQual(int qual, bool isHtml = false)
    {
        // Out-of-range qualities fall back to index 0, which holds the same colour string as index
        // 1; e.g. qual 2 gives [00ff00]. The caller closes the NGUI form with [-] and the html
        // form with a closing font tag.
        if (qual < 0 || qual >= QualColors.Length)
        {
            qual = 0;
        }
        return isHtml ? "<font color='#" + QualColors[qual] + "'>" : "[" + QualColors[qual] + "]";
    }

    public static string ConvertToJSON(Dictionary<string, string> data)
    {
        SimpleJSON.JSONClass json = new SimpleJSON.JSONClass();
        foreach (KeyValuePair<string, string> kv in data)
        {
            // Every value is stored as a JSON string.
            json[kv.Key] = kv.Value;
        }
        return json.ToString();
    }

    /// <summary>秒数的天数</summary>
    public static int get_day(int seconds)
    {
        // Integer division truncates: 90000 seconds is 1 day.
        return seconds / 86400;
    }

    /// <summary>
    /// 秒数转时间文字：showHour 时为 时:分:秒，否则 分:秒；showZero 为 false 时省略为 0 的时
    /// </summary>
    public static string get_time(uint seconds, bool showHour = true, bool showZero = true)
    {
        uint h = seconds / 3600;
        uint m = seconds % 3600 / 60;
        uint s = seconds % 60;
        if (!showHour)
        {
            // Without hours the minutes absorb them: 3725 seconds gives 62:05.
            return (h * 60 + m).ToString("00") + ":" + s.ToString("00");
        }
        if (!showZero && h == 0)
        {
            // With showZero false and under an hour, 125 seconds gives 02:05. Otherwise 3725 gives
            // 01:02:05, and hours above 99 print in full.
            return m.ToString("00") + ":" + s.ToString("00");
        }
        return h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
    }

    /// <summary>坐标数字补足两位</summary>
    public static string get00to100(uint val)
    {
        return val.ToString("00");
    }

    /// <summary>
    /// 名字校验：非空，不超过 maxLen 个字（中文按 num+1 计），不含屏蔽字
    /// </summary>
    public static bool verify(string text, uint maxLen, uint num)
    {
        return verify(text, (int)maxLen, num);
    }

    public static bool verify(string text, int maxLen, uint num)
    {
        // Null, empty or whitespace-only names fail.
        if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
        {
            return false;
        }
        int len = 0;
        for (int i = 0; i < text.Length; i++)
        {
            // Each char above 0x7F counts num+1. With maxLen 12 and num 1, six Chinese characters
            // total 12 and pass, while seven total 14 and fail.
            len += text[i] > 0x7f ? (int)num + 1 : 1;
        }
        if (len > maxLen)
        {
            return false;
        }
        if (SystemManager.database != null && SystemManager.database.ShieldStrings != null)
        {
            foreach (string shield in SystemManager.database.ShieldStrings)
            {
                // Any shield word found as a substring fails the name; empty shield entries are
                // ignored.
                if (!string.IsNullOrEmpty(shield) && text.Contains(shield))
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 聊天里可点的物品名：[url=showitem_tpid] 带品质颜色
    /// </summary>
    public static string CreatShowItemTIP(uint tpid, string name = null)
    {
        Variant conf = LoadConfigManager.svrItemConfig.get_item_conf(tpid);
        int qual = conf != null && conf.ContainsKey("conf") ? conf["conf"]["qual"]._int : 0;
        if (name == null)
        {
            name = SystemManager.database.GetLanguagePark("itemname", tpid.ToString());
        }
        // For tpid 1001 named Sword this gives a colour header followed by
        // [url=showitem_1001][Sword][/url][-]. Decode_show_item splits the url on '_' to recover
        // the id.
        return GetItemColorbyQual(qual) + "[url=showitem_" + tpid + "][" + name + "][/url][-]";
    }

    /// <summary>商城里按用途（prop）卖的物品配置</summary>
    public static Variant GetMarketSellItemByProp(string prop)
    {
        Variant items = LoadConfigManager.svrMarketConfig.get_bndsell_items();
        if (items == null)
        {
            return null;
        }
        // The first entry whose prop matches wins, and the result pairs that item's conf with its
        // sell record.
        List<Variant> list = items._arr;
        for (int i = 0; i < list.Count; i++)
        {
            Variant item = list[i];
            if (item.ContainsKey("prop") && item["prop"]._str == prop)
            {
                Variant ret = APP.createGroup("conf", LoadConfigManager.svrItemConfig.get_item_conf(item["tpid"]._uint)["conf"], "sell", item);
                return ret;
            }
        }
        return null;
    }

    /// <summary>物品描述：语言包里的物品说明，再加上需要的等级</summary>
    public static string createItemDescData(Variant conf, Variant info)
    {
        if (conf == null)
        {
            return string.Empty;
        }
        StringBuilder sb = new StringBuilder();
        sb.Append(SystemManager.database.GetLanguagePark("itemdesc", conf["id"]._str));
        if (conf.ContainsKey("attchk"))
        {
            foreach (Variant chk in conf["attchk"]._arr)
            {
                if (chk["name"]._str == "level")
                {
                    // Lines are joined with a literal backslash-n that callers such as ShowPad
                    // replace with a newline. Only attchk entries named level add a line, using
                    // min as the required level.
                    sb.Append("\\n").Append(DebugTrace.Printf(GetHtmlText("tool_tip", "need_lvl"), chk["min"]._str));
                }
            }
        }
        if (info != null && info.ContainsKey("cnt"))
        {
            // A cnt in info adds the item count line.
            sb.Append("\\n").Append(DebugTrace.Printf(GetHtmlText("tool_tip", "item_cnt"), info["cnt"]._str));
        }
        return sb.ToString();
    }

    /// <summary>
    /// 技能描述：技能 skid 在 lvl 级的说明（语言包 skill_desc），needName 时前面加技能名
    /// </summary>
    public static string GetContentSkill(skillsInfo data, int lvl, Variant conf = null, bool needName = false)
    {
        if (data == null)
        {
            return string.Empty;
        }
        if (conf == null)
        {
            conf = LoadConfigManager.svrSkillConfig.get_skill_conf((int)data.skid);
        }
        // Level-specific text is tried first: skid 101 at lvl 3 reads key 101_3 and falls back to
        // 101.
        string desc = SystemManager.database.GetLanguagePark("skill_desc", data.skid + "_" + lvl);
        if (string.IsNullOrEmpty(desc))
        {
            desc = SystemManager.database.GetLanguagePark("skill_desc", data.skid.ToString());
        }
        if (needName && conf != null && conf.ContainsKey("name"))
        {
            desc = SystemManager.database.GetLanguagePark("skillname", conf["name"]._str) + "\n" + desc;
        }
        return desc.Replace("{br}", "\n");
    }

    /// <summary>祝福状态的说明</summary>
    public static string GetBlessDesc(msg_state_par data)
    {
        Variant bless = LoadConfigManager.svrSkillConfig.get_bless_data((int)data.id);
        if (bless == null)
        {
            return string.Empty;
        }
        string desc = GetHtmlText("blessDesc", bless.ContainsKey("desc") ? bless["desc"]._str : data.id.ToString());
        // The parameter is formatted into the text only when par differs from -9999999.
        if (data.par != -9999999)
        {
            desc = DebugTrace.Printf(desc, data.par.ToString());
        }
        return desc + "\n";
    }

    /// <summary>奖励配置（经验、金钱、物品、装备）整理成逐项的列表：每项 {type,cnt} 或 {tpid,cnt}</summary>
    public static Variant GetAwardItems(Variant awd)
    {
        Variant ret = new Variant();
        ret.setToArray();
        if (awd == null)
        {
            return ret;
        }
        // Currencies come first in this fixed order and are skipped when zero, then itm and eqp
        // entries. E.g. {gld:500, itm:[{id:7}]} gives [{type:gld,cnt:500},{tpid:7,cnt:1}].
        string[] money = new string[] { "exp", "gld", "yb", "bndyb", "skept", "meript", "nobpt", "clang" };
        for (int i = 0; i < money.Length; i++)
        {
            if (awd.ContainsKey(money[i]) && awd[money[i]]._int != 0)
            {
                ret.pushBack(APP.createGroup("type", money[i], "cnt", awd[money[i]]._int));
            }
        }
        string[] items = new string[] { "itm", "eqp" };
        for (int i = 0; i < items.Length; i++)
        {
            if (!awd.ContainsKey(items[i]))
            {
                continue;
            }
            foreach (Variant it in awd[items[i]]._arr)
            {
                // tpid is preferred over id, and a missing cnt counts as 1.
                uint tpid = it.ContainsKey("tpid") ? it["tpid"]._uint : it["id"]._uint;
                int cnt = it.ContainsKey("cnt") ? it["cnt"]._int : 1;
                ret.pushBack(APP.createGroup("tpid", tpid, "cnt", cnt));
            }
        }
        return ret;
    }

    /// <summary>
    /// 关卡开放时段（tmchk）都不包含现在时，关卡关闭
    /// </summary>
    public static bool IsLvlClosed(List<Variant> tmchks)
    {
        // With no time checks the level is always open.
        if (tmchks == null || tmchks.Count == 0)
        {
            return false;
        }
        DateTime now = APP.Instance.timer.ConvertIntDateTime(NetSocket.Connection.cur_server_tm / 1000);
        for (int i = 0; i < tmchks.Count; i++)
        {
            Variant chk = tmchks[i];
            if (chk.ContainsKey("dtb") && chk.ContainsKey("dte"))
            {
                TimeSpan b, e;
                // Daily windows compare only the time of day, both ends inclusive: dtb 12:00 and
                // dte 14:00 leave the level open at 13:30.
                if (TimeSpan.TryParse(chk["dtb"]._str, out b) && TimeSpan.TryParse(chk["dte"]._str, out e)
                    && now.TimeOfDay >= b && now.TimeOfDay <= e)
                {
                    return false;
                }
            }
            else if (chk.ContainsKey("tb") && chk.ContainsKey("te"))
            {
                DateTime b, e;
                if (DateTime.TryParse(chk["tb"]._str, out b) && DateTime.TryParse(chk["te"]._str, out e) && now >= b && now <= e)
                {
                    return false;
                }
            }
            else
            {
                // An entry with neither pair of keys counts as open.
                return false;
            }
        }
        // Closed only when every entry was checked and none of them matched.
        return true;
    }

    /// <summary>装备的战力：服务器在物品数据里给出（fp）</summary>
    public static uint GetCombpt(ItemInfo item)
    {
        return item == null ? 0u : item.fp;
    }

    /// <summary>
    /// 聊天里物品链接（showitem_模板id）对应的物品
    /// </summary>
    public static BagItem Decode_show_item(string url)
    {
        string[] parts = url.Split('_');
        uint tpid = 0;
        if (parts.Length > 1)
        {
            // showitem_1001 parses to 1001; a missing or unparsable id leaves tpid 0, and an item
            // is still built.
            uint.TryParse(parts[1], out tpid);
        }
        BagItem item = BagItem.Create(BagItemType.Generic);
        item.Init(tpid);
        return item;
    }

    /// <summary>聊天频道的图标名</summary>
    public static string GetnamebyType(int tp)
    {
        switch (tp)
        {
            case 2: return "帮会";
            case 3: return "系统";
            case 4: return "场景";
            case 5: return "传闻";
            case 6: return "系统";
            case 7: return "私聊";
            case 8: return "队伍";
            case 10: return "系统";
            default: return "世界";
        }
    }

    /// <summary>
    /// 系统播报（spec）的文字：语言包 chat_spec 里按播报类型的格式，填入人物、目标、帮会名；没有格式返回 null
    /// </summary>
    public static Variant CacheSpecChatData(s2c_chat_msg msg)
    {
        if (msg == null || msg.spec == null)
        {
            return null;
        }
        string format = SystemManager.database.GetLanguagePark("chat_spec", "tp_" + msg.spec.tp);
        if (string.IsNullOrEmpty(format))
        {
            // Null signals that this broadcast type has no format, which CacheSpecChatText covers.
            return null;
        }
        // Placeholders are filled in order with name, tarnm and clname, and null parts become
        // empty strings.
        string text = DebugTrace.Printf(format, msg.spec.name ?? string.Empty, msg.spec.tarnm ?? string.Empty, msg.spec.clname ?? string.Empty);
        return APP.createGroup("msg", text);
    }

    /// <summary>系统播报没有格式时的文字：播报人与消息</summary>
    public static string CacheSpecChatText(s2c_chat_msg msg)
    {
        // The speaker prefix is added only when spec has a name.
        string name = msg.spec != null && !string.IsNullOrEmpty(msg.spec.name) ? msg.spec.name + ": " : string.Empty;
        return name + msg.msg;
    }

    /// <summary>
    /// 走到（跨地图）NPC 所在的坐标；goAct 带 map、npc（和任务）
    /// </summary>
    public static void TrantoNPC(uint npcid, uint x, uint y, bool stopCurrent, Variant goAct)
    {
        if (PlayController.Instance == null || PlayController.Instance.components == null)
        {
            return;
        }
        // Only map is read from goAct; without it, the current map is the target.
        uint mapid = goAct != null && goAct.ContainsKey("map") ? goAct["map"]._uint : MapManager.Instance.currentId;
        if (stopCurrent)
        {
            // When stopCurrent is set, the AI's current act is stopped before the cross-map move
            // starts.
            PlayController.Instance.components.aiMgr.stop();
        }
        AIActCrossMapMove move = new AIActCrossMapMove(APP.createGroup("mpid", mapid, "x", x, "y", y, "npc", npcid));
        PlayController.Instance.components.aiMgr.doAct(move);
    }
}
