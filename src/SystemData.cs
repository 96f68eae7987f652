/*
 * Holds the player's settings in three Variant dictionaries (default, auto and system), built from
 * client config definitions, with each value taken from PlayerPrefs or seeded from the config
 * default. InitData must run before anything reads the dictionaries or the auto fields.
 * InitSystemSet calls InitData and then pushes audio and display settings to the game managers.
 * set_cache_data saves to PlayerPrefs and mirrors the value into any dictionary that already holds
 * the key. pickItemFilter and GetAutoBuyItemTpid read these settings together with server item
 * config and character level to decide auto-pickup and auto-buy.
 */
using UnityEngine;
using System.Collections.Generic;
using Cross;

public class SystemData
{
    /// <summary>
    /// Built from clientGeneralConfig.defaultSet, while the next two come from autoSet and system;
    /// all three stay null until InitData runs.
    /// </summary>
    public Variant _defaultData;
    public Variant _autoData;
    public Variant _systemData;

    /// <summary>
    /// These are copies taken in InitData; set_cache_data changes only the dictionaries, so these
    /// keep their old values until InitData runs again.
    /// </summary>
    public float autoHp;
    public float autoMp;
    public bool autoReauto;

    public SystemData()
    {

    }
    /// <summary>
    /// Each call rebuilds all three dictionaries from PlayerPrefs, so it picks up anything saved
    /// through set_cache_data since the last call.
    /// </summary>
    public void InitData()
    {
        _defaultData = init_cache_data(LoadConfigManager.clientGeneralConfig.defaultSet);
        _autoData = init_cache_data(LoadConfigManager.clientGeneralConfig.autoSet);
        _systemData = init_cache_data(LoadConfigManager.clientGeneralConfig.system);

        // Stored values are strings, so this relies on Variant converting them to float here and
        // to bool below.
        autoHp = _defaultData["autoHpValue"];
        autoMp = _defaultData["autoMpValue"];

        autoReauto = _autoData["autoReauto"];
    }

    public void InitSystemSet(bool force = false)
    {
        InitData();
        //背景音乐 声音
        _SoundControl(_systemData["music"], _systemData["sound"], _systemData["musicValue"], _systemData["soundValue"], -1);
        ShowSetting();

        //屏蔽
        bool hideFlag = false;
        foreach (string keyTmp in _systemData.StrKeys)
        {
            // A key matches when "hide" appears anywhere in it, so hideOther, hideMonst and the
            // rest all count; the loop stops at the first such key whose value is not 0.
            var m = System.Text.RegularExpressions.Regex.Match(keyTmp, "hide");
            if (m.Success && _systemData[keyTmp] != 0)
            {
                hideFlag = true;
                break;
            }
        }
        foreach (string keyTmp in _systemData.StrKeys)
        {
            if (keyTmp == "hideOtherCamp" || keyTmp == "hideOtherClan")
            {
                if (_systemData[keyTmp] == 0)
                {
                }
            }
        }
    }


    // 检查是否符合自动拾取
    public bool pickItemFilter(dropItem dpitm)
    {
        // Gold is picked only when autoPickOther is set, and gold drops never reach the equipment
        // or item checks below.
        if (dpitm.gold != null)
        {
            if (_autoData.ContainsKey("autoPickOther") && (bool)_autoData["autoPickOther"])
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        // For equipment, autoPickAllEqp accepts everything. Otherwise the else below makes the
        // purple rule and the special rule exclusive: when autoPickExtpurple is set, autoPickExt
        // is never consulted.
        if (dpitm.eqp != null)
        {
            // 拾取所有装备
            if ((bool)_autoData["autoPickAllEqp"])
            {
                return true;
            }
            //拾取所有紫装
            if ((bool)_autoData["autoPickExtpurple"])
            {
                EquipInfo eqpInfo = dpitm.eqp;
                if (_autoData.ContainsKey("autoPickExtpurple") && (bool)_autoData["autoPickExtpurple"])
                {
                    //设定的等级
                    int lvl = _autoData["autoPickEqpLvl"];
                    Variant extV;
                    extV = LoadConfigManager.svrItemConfig.get_item_conf(eqpInfo.id);
                    if (extV == null)
                    {
                        return false;
                    }
                    int strLvl = 0;
                    // The purple rule uses a fixed quality floor of 4, while the special rule
                    // below reads its floor from systemBuyItemQual.
                    int qual = 4;
                    // strLvl is the "min" of the first attchk entry named "level", or it stays 0
                    // when there is no such entry.
                    foreach (Variant attch in extV["conf"]["attchk"]._dct)
                    {
                        if (attch["name"] == "level")
                        {
                            strLvl = attch["min"];
                            break;
                        }
                    }
                    // Example: with autoPickEqpLvl 30, an item whose level min is 40 and whose
                    // qual is 4 passes (30 <= 40), but one with a level min of 20 is left on the
                    // ground.
                    if (extV["conf"]["qual"] >= qual && lvl <= strLvl)
                    {
                        return true;
                    }
                }
            }else 
            // 拾取特殊装备
            if ((bool)_autoData["autoPickExt"])
            {
                EquipInfo eqpInfo = dpitm.eqp;
                if (_autoData.ContainsKey("autoPickExt") && (bool)_autoData["autoPickExt"])
                {
                    //设定的等级
                    int lvl = _autoData["autoPickEqpLvl"];
                    Variant extV;
                    extV = LoadConfigManager.svrItemConfig.get_item_conf(eqpInfo.id);
                    if (extV == null)
                    {
                        return false;
                    }
                    int strLvl = 0;
                    int qual = LoadConfigManager.clientGeneralConfig.GetCommonConf("systemBuyItemQual");
                    foreach (Variant attch in extV["conf"]["attchk"]._dct)
                    {
                        if (attch["name"] == "level")
                        {
                            strLvl = attch["min"];
                            break;
                        }
                    }
                    if (extV["conf"]["qual"] >= qual && lvl <= strLvl)
                    {
                        return true;
                    }
                }
            }
        }
        else if (dpitm.itm != null)
        {
            // When bagPacks.IsNotColotItm returns true for a group with tpid set to this item's
            // id, the drop is refused before any pickup flag is checked.
            if (PlayerManager.bagPacks.IsNotColotItm(APP.createGroup("tpid", dpitm.itm.id)))
            {
                return false;
            }
            // 拾取所有材料
            if ((bool)_autoData["autoPickAll"])
            {
                return true;
            }
            // 拾取宝石
            ItemInfo info = dpitm.itm;
            Variant extV;
            extV = LoadConfigManager.svrItemConfig.get_item_conf(info.id);
            if (extV == null)
            {
                return false;
            }
            // Each flag accepts only its own conf type: 2 for autoPickStone, 16 for autoPickDrugs
            // and 32 for autoPickMater, with the checks running in that order.
            if (_autoData.ContainsKey("autoPickStone") && (bool)_autoData["autoPickStone"] && extV != null)
            {
                int type = extV["conf"]["type"];
                if (type == 2)
                {
                    return true;
                }
            }
            if (_autoData.ContainsKey("autoPickDrugs") && (bool)_autoData["autoPickDrugs"])
            {
                Variant conf = extV["conf"];
                int type = conf["type"];
                if (type == 16)
                {
                    return true;
                }

            }
            if ((_autoData.ContainsKey("autoPickMater") && (bool)_autoData["autoPickMater"]))
            {
                Variant conf = extV["conf"];
                int type = conf["type"];
                if (type == 32)
                {
                    return true;
                }

            }
            // 拾取其他所有物品，排除金币，宝石，装备
            if (_autoData.ContainsKey("autoPickOther") && (bool)_autoData["autoPickOther"])
            {
                Variant conf = extV["conf"];
                int type = conf["type"];
                // autoPickOther accepts any type outside this set; for example, type 5 passes,
                // while type 16 is refused here even if autoPickDrugs is off.
                if ((type != 1 && type != 16 && type != 2 && type != 32
                    && type != 70001 && type != 70002))
                {
                    return true;
                }
            }
        }
        // Reached by equipment that met no rule, by items no flag accepted, and by drops that have
        // no gold, eqp or itm.
        return false;
    }

    /// <summary>
    /// Each flag sets the matching stop switch to its inverse, and each volume is scaled by 100, so
    /// a stored 0.5 becomes 50.
    /// </summary>
    private void _SoundControl(bool musicFlag, bool soundFlag, float musicV, float soundV, int type)
    {
        if (musicFlag)
        {
            GameManager.audioManager.BlMusicStop = false;
        }
        else
        {
            GameManager.audioManager.BlMusicStop = true;
        }

        if (soundFlag)
        {
            GameManager.audioManager.BlSoundStop = false;
        }
        else
        {
            GameManager.audioManager.BlSoundStop = true;
        }
        GameManager.audioManager.MusicVolume = musicV * 100;
        GameManager.audioManager.SoundVolume = soundV * 100;
    }

    /// <summary>
    /// When no value is saved, the default is applied and then saved, so later calls take the else
    /// branch and use the stored number.
    /// </summary>
    public void ShowSetting()
    {
        //显示
        if (get_cache_data("ShowLevel").IsNullOrEmpty())
        {
            GameManager.Instance.UpdateSettingInfo(2);
            set_cache_data("ShowLevel", "2");
        }
        else
        {
            GameManager.Instance.UpdateSettingInfo(get_cache_data("ShowLevel").ToInt());
        }

        //显示人数
        if (get_cache_data("ShowPlayerNum").IsNullOrEmpty())
        {
            GameManager.Instance.OnMaxSettingShowChange(15);
            set_cache_data("ShowPlayerNum", "15");
            if (GUIManager.Instance != null)
            {
                // The slider is set to 0.5 to match the default count of 15; this only happens
                // when GUIManager.Instance exists.
                GUIManager.SystemPanel.showPlayerNum.value = 0.5f;
                GUIManager.SystemPanel.showPlayerLabel.text = "15";
            }
        }
        else
        {
            GameManager.Instance.OnMaxSettingShowChange(get_cache_data("ShowPlayerNum").ToInt());
        }
    }

    public Variant GetAutoData()
    {
        return _autoData;
    }
    public Variant GetDefaultData()
    {
        return _defaultData;
    }
    public Variant GetSystemData()
    {
        return _systemData;
    }
    /// <summary>
    /// Only the exact string "true" returns true. A missing key, "false", or any other text such as
    /// "1" or "True" gives false.
    /// </summary>
    public bool GetAutoDataByName(string type)
    {
        if (_autoData.ContainsKey(type))
        {
            if (_autoData[type]._str == "true")
            {
                return true;
            }
            else if (_autoData[type]._str == "false")
            {
                return false;
            }
        }
        return false;
    }
    /// <summary>
    /// PlayerPrefs is always written, even for names that none of the dictionaries hold. Each
    /// dictionary that already has the key is updated, and keys are never added. The callback then
    /// receives the name.
    /// </summary>
    public void set_cache_data(string name, string val, System.Action<string> fun = null)
    {
        PlayerPrefs.SetString(name, val);
        if (_defaultData.ContainsKey(name))
        {
            _defaultData[name] = val;
        }
        if (_autoData.ContainsKey(name))
        {
            _autoData[name] = val;
        }
        if (_systemData.ContainsKey(name))
        {
            _systemData[name] = val;
        }
        if (fun != null)
        {
            fun(name);
        }
    }

    /// <summary>
    /// PlayerPrefs.GetString returns an empty string for a missing key; that case and a stored
    /// empty value both come back as null.
    /// </summary>
    public string get_cache_data(string name)
    {
        string str = PlayerPrefs.GetString(name);
        // 判断当前是不是空
        if (!str.IsNullOrEmpty()) { return str; }
        return null;
    }

    /// <summary>
    /// Each config entry must have a "val" child holding the default. A non-empty saved string wins
    /// over it. Otherwise the default is used and written back, so after the first run PlayerPrefs
    /// holds every key. An empty saved value is treated as missing.
    /// </summary>
    public Variant init_cache_data(Variant v)
    {
        Variant data = new Variant();

        // 遍历所有
        foreach (string name in v.StrKeys)
        {
            // 获取默认值
            string defVal = v[name]["val"];

            // 获取返回值
            string val = PlayerPrefs.GetString(name);

            // 判断当前是不是空
            if (!val.IsNullOrEmpty()) { data[name] = val; }
            else
            {
                data[name] = defVal;
                // 保存到缓存中
                PlayerPrefs.SetString(name, defVal);
            }
        }
        return data;
    }

    public bool _isCanPick(uint tpid, string type)
    {
        bool flag = false;
        // Linear search over the configured ids; System.Convert.ToUInt32 throws a FormatException
        // if an entry is not numeric.
        string[] items = LoadConfigManager.clientGeneralConfig.GetAutoPickItems(type);
        foreach (string itm in items)
        {
            if (tpid == System.Convert.ToUInt32(itm))
            {
                flag = true;
                break;
            }
        }
        return flag;
    }
    /// <summary>
    /// Starts true and ANDs in each hide key that exists, so absent keys are ignored and an empty
    /// system dictionary gives true.
    /// </summary>
    public bool IsHideAll()
    {
        bool flag = true;
        if (_systemData.ContainsKey("hideOther"))
            flag &= _systemData["hideOther"];
        if (_systemData.ContainsKey("hideOtherCamp"))
            flag &= _systemData["hideOtherCamp"];
        if (_systemData.ContainsKey("hideOtherClan"))
            flag &= _systemData["hideOtherClan"];
        if (_systemData.ContainsKey("hideMonst"))
            flag &= _systemData["hideMonst"];
        if (_systemData.ContainsKey("hideRidePet"))
            flag &= _systemData["hideRidePet"];
        if (_systemData.ContainsKey("hideTitle"))
            flag &= _systemData["hideTitle"];
        if (_systemData.ContainsKey("hideDamage"))
            flag &= _systemData["hideDamage"];
        return flag;
    }
    //获取自动购买物品
    private List<int> cachestrarr;
    /// <summary>
    /// Type 1 selects hpRecItms, and any other value selects mpRecItms.
    /// </summary>
    public int GetAutoBuyItemTpid(int type)
    {
        string[] leveIds;
        //红药
        if (type == 1)
        {
            leveIds = LoadConfigManager.clientGeneralConfig.hpRecItms;
        }
        else
        {
            leveIds = LoadConfigManager.clientGeneralConfig.mpRecItms;
        }
        if (cachestrarr == null)
        {
            cachestrarr = new List<int>();
            string[] strarr = LoadConfigManager.clientGeneralConfig.GetCommonConf("systemBuyItemLvl")._str.split(",");
            for (int i = 0; i < strarr.Length; i++)
            {
                cachestrarr.Add(strarr[i].ToInt());
            }
        }
        uint level = PlayerManager.characterInfo.level;
        // Band i covers thresholds[i] up to but not including thresholds[i+1], and the last band
        // is open-ended. With "1,30,60", level 45 returns leveIds[1] and level 70 returns
        // leveIds[2]. leveIds needs an entry for each band that can match.
        for (int i = 0; i < cachestrarr.Count; i++)
        {
            int curval = cachestrarr[i];
            int nvalue = 0;
            if (i != cachestrarr.Count - 1)
            {
                nvalue = cachestrarr[i + 1];
                if (level >= curval && level < nvalue)
                {
                    return System.Convert.ToInt32(leveIds[i]);
                }
            }
            else
            {
                if (level >= curval)
                {
                    return System.Convert.ToInt32(leveIds[i]);
                }
            }
        }
        // Reached only when the level is below the first threshold, for example level 0 with
        // "1,30,60".
        return System.Convert.ToInt32(leveIds[0]);
    }
}
