/*
 * Holds the game's configuration as static objects: one client config built from four serialized
 * tables on the DataBase component, and nine server configs read from files in a directory under
 * the persistent data path. Each config keeps one Variant root decoded by
 * Package.ins.unserialize_obj. The BaseConfig helpers answer lookups and return null or empty
 * values when a section, item or field is missing. LoadFromLocal is skipped once _svrLoaded is set
 * unless alwaysRead is true, and DisposSvrConfig clears the nine server configs and resets that
 * flag. The client config has its own load and dispose pair, which never touches the flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cross;
using NetSocket;
using UnityEngine;

/// <summary>
/// 配置管理
/// 客户端配置：随数据库(DataBase.Initial)从 generalConfig/activityConfig/aiConfig/clientItemConfig 四个表读出；
/// 服务器配置：登录时(LoadFromLocal)从本地 persistentDataPath/svrconfig/ 下的 svr_*.json 读出。
/// 配置都是对象包（见 NetSocket.Package），还原成 Variant 树后按 id 查。
/// </summary>
public class LoadConfigManager
{
    /// <summary>
    /// 服务器配置在本地的目录（persistentDataPath 下）
    /// </summary>
    public const string SVR_CONFIG_DIR = "svrconfig";

    private static LoadConfigManager _instance;
    /// <summary>
    /// Created lazily on first access. Only the server-load flag lives on the instance; every
    /// config object is static.
    /// </summary>
    public static LoadConfigManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LoadConfigManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 每次登录都重新读服务器配置（编辑器/PC下配置可能随时改动）
    /// </summary>
    public static bool alwaysRead = false;

    /// <summary>
    /// These fields are static readonly, so the same objects live for the whole process. Load and
    /// Dispose only change the Variant each one holds.
    /// </summary>
    public static readonly ClientGeneralConfig clientGeneralConfig = new ClientGeneralConfig();

    public static readonly SvrGeneralConfig svrGeneralConfig = new SvrGeneralConfig();
    public static readonly SvrSkillConfig svrSkillConfig = new SvrSkillConfig();
    public static readonly SvrLevelConfig svrLevelConfig = new SvrLevelConfig();
    public static readonly SvrItemConfig svrItemConfig = new SvrItemConfig();
    public static readonly SvrMissionConfig svrMissionConfig = new SvrMissionConfig();
    public static readonly SvrNpcConfig svrNpcConfig = new SvrNpcConfig();
    public static readonly SvrMapConfig svrMapConfig = new SvrMapConfig();
    public static readonly SvrMonsterConfig svrMonsterConfig = new SvrMonsterConfig();
    public static readonly SvrMarketConfig svrMarketConfig = new SvrMarketConfig();

    /// <summary>
    /// Set at the end of a LoadFromLocal pass and cleared only by DisposSvrConfig.
    /// </summary>
    private bool _svrLoaded;

    /// <summary>
    /// 读客户端配置（数据库初始化时调用）
    /// </summary>
    public static void LoadClientConfig()
    {
        DataBase db = SystemManager.database;
        // If SystemManager.database is not set yet, the component is looked up in the scene
        // instead. With neither available, the client config is left as it was.
        if (db == null)
        {
            db = UnityEngine.Object.FindObjectOfType<DataBase>();
        }
        if (db == null)
        {
            Mogo.Util.LoggerHelper.Error("LoadClientConfig: no DataBase");
            return;
        }
        // The four tables are decoded and passed in the fixed order general, activity, ai,
        // clientItem.
        clientGeneralConfig.Load(
            Package.ins.unserialize_obj(db._generalConfigData, false),
            Package.ins.unserialize_obj(db._activityConfigData, false),
            Package.ins.unserialize_obj(db._aiConfigData, false),
            Package.ins.unserialize_obj(db._clientItemConfigData, false));
    }

    /// <summary>
    /// 释放客户端配置
    /// </summary>
    public static void DisPoseClientConfig()
    {
        clientGeneralConfig.Dispose();
    }

    /// <summary>
    /// 从本地读服务器配置（登录连上服务器时）
    /// </summary>
    public void LoadFromLocal()
    {
        // With alwaysRead false, a later login reuses the configs already in memory. Setting it
        // forces all nine files to be reread on every call.
        if (_svrLoaded && !alwaysRead)
        {
            return;
        }
        // For example, the name "svr_item" resolves to
        // <persistentDataPath>/svrconfig/svr_item.json.
        string dir = Application.persistentDataPath + "/" + SVR_CONFIG_DIR + "/";
        // ReadConfig returns null for a missing file and loading moves on to the next file, so one
        // absent file does not stop the others.
        svrGeneralConfig.Load(ReadConfig(dir, "svr_general"));
        svrSkillConfig.Load(ReadConfig(dir, "svr_skill"));
        svrLevelConfig.Load(ReadConfig(dir, "svr_level"));
        svrItemConfig.Load(ReadConfig(dir, "svr_item"));
        svrMissionConfig.Load(ReadConfig(dir, "svr_mission"));
        svrNpcConfig.Load(ReadConfig(dir, "svr_npc"));
        svrMapConfig.Load(ReadConfig(dir, "svr_map"));
        svrMonsterConfig.Load(ReadConfig(dir, "svr_monster"));
        svrMarketConfig.Load(ReadConfig(dir, "svr_market"));
        // The flag is set even when some files were missing, so those configs stay empty until a
        // dispose or an alwaysRead reload.
        _svrLoaded = true;
        Mogo.Util.LoggerHelper.Info("LoadConfigManager: server configs loaded from " + dir);
    }

    /// <summary>
    /// 释放服务器配置（回到登录时），下次登录重新读
    /// </summary>
    public static void DisposSvrConfig()
    {
        svrGeneralConfig.Dispose();
        svrSkillConfig.Dispose();
        svrLevelConfig.Dispose();
        svrItemConfig.Dispose();
        svrMissionConfig.Dispose();
        svrNpcConfig.Dispose();
        svrMapConfig.Dispose();
        svrMonsterConfig.Dispose();
        svrMarketConfig.Dispose();
        // Goes through Instance, which creates the singleton if needed. After the reset, the next
        // LoadFromLocal reads from disk even when alwaysRead is false.
        Instance._svrLoaded = false;
    }

    private static Variant ReadConfig(string dir, string name)
    {
        string path = dir + name + ".json";
        if (!File.Exists(path))
        {
            Mogo.Util.LoggerHelper.Warning("LoadConfigManager: missing " + path);
            return null;
        }
        // The whole file is read as bytes and decoded as one object package.
        return Package.ins.unserialize_obj(File.ReadAllBytes(path), false);
    }
}

/// <summary>
/// 一份配置：Variant 根（对象），各分表是根下的键
/// </summary>
public abstract class BaseConfig
{
    /// <summary>
    /// Null before Load and after Dispose. Every lookup below checks for this.
    /// </summary>
    protected Variant _conf;

    public virtual void Load(Variant conf)
    {
        _conf = conf;
    }

    public virtual void Dispose()
    {
        _conf = null;
    }

    /// <summary>
    /// 分表
    /// </summary>
    protected virtual Variant Section(string name)
    {
        // A missing root or section yields null rather than an exception.
        if (_conf == null || !_conf.ContainsKey(name))
        {
            return null;
        }
        return _conf[name];
    }

    /// <summary>
    /// 分表中按整数id取一项（分表是整数键的对象）
    /// </summary>
    protected Variant Item(string section, long id)
    {
        Variant sec = Section(section);
        // The id is cast to int before the lookup, so only ids within int range reach the intended
        // entry.
        if (sec == null || !sec.ContainsKey((int)id))
        {
            return null;
        }
        return sec[(int)id];
    }

    /// <summary>
    /// 分表中按字符串键取一项
    /// </summary>
    protected Variant Item(string section, string key)
    {
        Variant sec = Section(section);
        // A null key returns null instead of being passed to ContainsKey.
        if (sec == null || key == null || !sec.ContainsKey(key))
        {
            return null;
        }
        return sec[key];
    }

    /// <summary>
    /// 项的一个字段，项或字段没有时为空值（取数为0、取串为空串）
    /// </summary>
    protected static Variant Field(Variant item, string key)
    {
        if (item == null || !item.ContainsKey(key) || item[key] == null)
        {
            // Returns a new Variant on each call, never null, so callers can read ._int or ._str
            // straight away.
            return new Variant();
        }
        return item[key];
    }

    /// <summary>
    /// 分表的所有项（数组的元素，或对象的值，按表中顺序）
    /// </summary>
    protected static List<Variant> Values(Variant sec)
    {
        List<Variant> ret = new List<Variant>();
        if (sec == null)
        {
            return ret;
        }
        // An integer-keyed section yields the values of _uintdct. In every other case the result
        // is an empty list, never null.
        if (sec.isuintdct)
        {
            ret.AddRange(sec._uintdct.Values);
        }
        else if (sec._dct != null)
        {
            ret.AddRange(sec._dct);
        }
        return ret;
    }

    /// <summary>
    /// 逗号分隔的列表（字符串 "1,2,3" 或数组 [1,2,3]）
    /// </summary>
    protected static string[] StrList(Variant v)
    {
        if (v == null)
        {
            return new string[0];
        }
        if (v.isArr)
        {
            List<Variant> arr = v._arr;
            string[] ret = new string[arr.Count];
            for (int i = 0; i < arr.Count; i++)
            {
                // Null array elements become empty strings, so the result has exactly one string
                // per element.
                ret[i] = arr[i] == null ? string.Empty : arr[i]._str;
            }
            return ret;
        }
        string s = v._str;
        // An empty string gives an empty array rather than one empty item. Otherwise "1,2,3" gives
        // three strings: "1", "2", "3".
        if (s.Length == 0)
        {
            return new string[0];
        }
        return s.split(",");
    }

    /// <summary>
    /// Each piece from StrList is converted with ToInt, so "1,2,3" and [1,2,3] both give 1, 2, 3.
    /// </summary>
    protected static List<int> IntList(Variant v)
    {
        List<int> ret = new List<int>();
        string[] items = StrList(v);
        for (int i = 0; i < items.Length; i++)
        {
            ret.Add(items[i].ToInt());
        }
        return ret;
    }

    /// <summary>
    /// 项是否可用于这个阵营：项没有 camp 或 camp 为 0 时对所有阵营都可用
    /// </summary>
    protected static bool CampMatch(Variant item, long camp)
    {
        if (item == null)
        {
            return false;
        }
        // A camp that is missing, null or not numeric counts as unrestricted.
        if (!item.ContainsKey("camp") || item["camp"] == null || !item["camp"].isNumber)
        {
            return true;
        }
        int c = item["camp"]._int;
        // For a player in camp 2, items with camp 0 or camp 2 match and an item with camp 3 does
        // not.
        return c == 0 || c == camp;
    }
}
