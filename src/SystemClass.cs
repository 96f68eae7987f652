/*
 * Keeps one persistent SystemClass carrying inspector-set debug flags, scene names and the game
 * database, which static properties read through the registered instance. Awake registers the
 * first instance, clones an assigned database prefab under it and destroys any later duplicate,
 * and OnDestroy of the registered instance clears the shared state. Static helpers format second
 * counts and Unix timestamps, filter strings by substring and hand out resource serial numbers.
 */
using System;
using System.Collections;
using UnityEngine;

using Object = UnityEngine.Object;


public class SystemClass : MonoBehaviour
{
    public static bool isNeedCall = false;
    public static string username = string.Empty;

    #region Debug

    public static void SendMsg(object msg)
    {

    }

    /// <summary>
    /// 调用LoggerHelper类
    /// </summary>
    public static void DebugLog()
    {
        Mogo.Util.LoggerHelper.Debug("LoggerHelper");
        Debug.Log("debuglog");
    }

    #endregion

    //debug status
    [UnityEngine.SerializeField]
    private string m_charCreateLevel;
    [UnityEngine.SerializeField]
    private string m_charChoseLevel;
    [UnityEngine.SerializeField]
    private string m_mapLevel;
    [UnityEngine.SerializeField]
    private string m_siginLevel;

    /// <summary>
    /// These static getters dereference Instance, so they throw until Awake has registered one.
    /// </summary>
    public static string charCreateLevel
    {
        get { return Instance.m_charCreateLevel; }
    }
    public static string charChoseLevel
    {
        get { return Instance.m_charChoseLevel; }
    }
    public static string mapLevel
    {
        get { return Instance.m_mapLevel; }
    }
    public static string siginLevel
    {
        get { return Instance.m_siginLevel; }
    }

    //singleton patten  
    private static SystemClass s_instance;

    [UnityEngine.SerializeField, DoNotToLuaAttribute]
    public int m_version = 1;

    [DoNotToLuaAttribute]
    public DataBase m_database;

    public bool disableDynamicLoadAtlas = true;

    public bool diableTutorial = true;

    public static bool enablePing = false;

    public static float pingDelta = 0f;

    public bool loadAssetBundleFromStreamingAsset;
    public bool disableCsvImporter;
    public bool loadDataBaseFromStreamingAsset;

    public bool openRemoteLog = false;
    public bool ShowMainPlayerPos = false;

    public bool loadLuaScriptFromStreamingAsset = true;

    public bool EnableDataReport = true;

    [UnityEngine.HideInInspector]
    public bool inCity = true;

    public Mogo.Util.LogLevel currLogLevel = Mogo.Util.LogLevel.INFO;

    /// <summary>
    /// 资源编号
    /// </summary>
    public static int ResSN = 1;


    /// <summary>
    /// Copies the two inspector flags onto the current database and only logs an error when there
    /// is none.
    /// </summary>
    public void setDatabaseStatus()
    {
        if (database != null)
        {
            database.disableCsvImporter = disableCsvImporter;
            database.loadDataBaseFromStreamingAsset = loadDataBaseFromStreamingAsset;
        }
        else
        {
            Debug.LogError("database is null");
        }
    }

    void Awake()
    {
        // Later copies destroy their whole GameObject and return before touching the database or
        // the singleton.
        if (s_instance != null)
        {
            Debug.LogError("Destroy " + this);
            Destroy(this.gameObject);
            return;
        }

        if (m_database != null)
        {
            Debug.LogWarning("Use Local DataBase Prefab");

            // Instantiate makes a scene copy, so later changes leave the assigned prefab
            // untouched; as a child it survives scene loads together with this object.
            m_database = (DataBase)Object.Instantiate(m_database);
            m_database.transform.parent = this.transform;
        }

        s_instance = this;

        DontDestroyOnLoad(this);

		Mogo.Util.LoggerHelper.Info("Begin SystemClass:ListenMessage");
		// Keeps the player loop running while the application is not focused.
		Application.runInBackground = true;
		Mogo.Util.LoggerHelper.Info("End SystemClass:ListenMessage");
    }

    void Start()
    {
        // Casting to object tests for a real null reference rather than Unity's destroyed-object
        // equality.
        if ((object)s_instance == null)
        {
            GameObject obj = GameObject.Find("_System");
            if (obj)
            {
                s_instance = obj.GetComponent<SystemClass>();
            }
        }

        isNeedCall = false;
    }

    void OnDestroy()
    {
        Debug.Log("systemclass destroy");
        // Only the registered instance clears the shared state; a duplicate destroyed in Awake
        // returns here.
        if (!object.ReferenceEquals(s_instance, this))
        {
            return;
        }
        SystemClass.database = null;
        if (s_instance == null)
        {
            return;
        }
        s_instance = null;

        LuaHelper.RemoveAllCachedListenMessage();
    }

    public static SystemClass Instance
    {
        get { return s_instance; }
    }
    public static int version
    {
        get { return Instance.m_version; }
    }
    public static DataBase database
    {
        // The setter ignores the assigned value and only clears m_database; SetDatabase is the way
        // to install one.
        set
        {
            SystemClass inst = Instance;
            if (!object.ReferenceEquals(inst, null))
            {
                inst.m_database = null;
            }
        }

        get
        {
            SystemClass inst = Instance;
            if (!object.ReferenceEquals(inst, null))
            {
                return inst.m_database;
            }
            return null;
        }
    }

    /// <summary>
    /// 设置数据库
    /// </summary>
    /// <param name="db"></param>
    public void SetDatabase(DataBase db)
    {
        if (db == null)
        {
            return;
        }

        // If the current database's name contains "_copy", its GameObject is destroyed before the
        // reference is replaced; any other database is only dropped.
        if (m_database != null && (m_database.name.IndexOf("_copy") >= 0))
        {
            Destroy(m_database.gameObject);
        }

        m_database = db;
    }

    /// <summary>
    /// 是否有备份
    /// </summary>
    /// <returns></returns>
    public bool HasDatabaseCopy()
    {
        return (m_database != null) && (m_database.name.IndexOf("_copy") >= 0);
    }

    /// <summary>
    /// Keeps, in list order, the items that contain reference as a substring. It jumps to each
    /// occurrence of the first character, compares reference.Length characters, and on a mismatch
    /// drops everything up to that character. For "ab" in "aab", "aa" fails and the remaining "ab"
    /// matches. Returns null for an empty reference, an empty list or no matches, never an empty
    /// list.
    /// </summary>
    public ArrayList FuzzySearch(ArrayList list, string reference)
    {
        //相关性检测,一个字符一个字符的查找
        if (!string.IsNullOrEmpty(reference) && reference != string.Empty)
        {
            if (list.Count > 0)
            {
                ArrayList relevanceArray = new ArrayList();
                int refLength = reference.Length;
                char firstChar = reference[0];

                foreach (string source in list)
                {
                    string copyString = source;
                    while (true)
                    {
                        int index = copyString.IndexOf(firstChar);
                        if (index != -1)
                        {
                            if (index + refLength > copyString.Length)
                            {
                                break;
                            }
                            string tempString = copyString.Substring(index, refLength);
                            if (reference == tempString)
                            {
                                relevanceArray.Add(source);
                                break;
                            }
                            else
                            {
                                if (index < copyString.Length - 1)
                                {
                                    copyString = copyString.Substring(index + 1);
                                }
                                else
                                {
                                    break;
                                }

                            }
                        }
                        else
                            break;
                    }
                }

                if (relevanceArray.Count > 0)
                {
                    return relevanceArray;
                }
                else
                {
                    return null;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 生成资源编号
    /// </summary>
    /// <returns></returns>
    public static int GeneResSN()
    {
        // Post-increment returns the current value, so the first call gives 1 and leaves ResSN at
        // 2.
        return ResSN++;
    }

    /// <summary>
    /// Treats time as seconds since the Unix epoch, shifted to local time and formatted as
    /// month/day, two spaces, then hours:minutes; 0 gives an empty string.
    /// </summary>
    public static string getTimestring(uint time)
    {
        if (time > 0)
        {
            System.DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            dtStart = dtStart.AddSeconds(time);
            string nowTime = dtStart.ToString("MM/dd  HH:mm");
            return nowTime;
        }
        return string.Empty;
    }

    /// <summary>
    /// Splits the seconds into days, hours, minutes and seconds. Days are left out when zero and
    /// the other parts always appear, so 90061 gives 1天1時1分1秒 and 59 gives 0時0分59秒.
    /// </summary>
    public static string getSurplusTimestring(uint time)
    {
        if (time >= 0)
        {
            int s = (int)(time % 60);
            int min = (int)((time - s) / 60);
            int m = min % 60;
            int h = (int)((min - m) / 60);
            int H = h % 24;
            int D = (int)((h - H) / 24);

            return (D <= 0 ? string.Empty : D + "天") + (H < 0 ? string.Empty : H + "時") + (m < 0 ? string.Empty : m + "分") + (s < 0 ? string.Empty : s + "秒");
        }
        return string.Empty;
    }
    /// <summary>
    /// Zero parts print as 00 but non-zero parts are not padded, so 3661 gives 00:1:1:1.
    /// </summary>
    public static string getSurplusTimestring2(uint time)
    {
        if (time >= 0)
        {
            int s = (int)(time % 60);
            int min = (int)((time - s) / 60);
            int m = min % 60;
            int h = (int)((min - m) / 60);
            int H = h % 24;
            int D = (int)((h - H) / 24);

            return (D <= 0 ? "00:" : D + ":") + (H <= 0 ? "00:" : H + ":") + (m <= 0 ? "00:" : m + ":") + (s <= 0 ? "00" : s.ToString());
        }
        return string.Empty;
    }

    /// <summary>
    /// Hours wrap at 24 and days are dropped, so 90061 gives 1:1:1.
    /// </summary>
    public static string getSurplusTimestring3(uint time)
    {
        if (time >= 0)
        {
            int s = (int)(time % 60);
            int min = (int)((time - s) / 60);
            int m = min % 60;
            int h = (int)((min - m) / 60);
            int H = h % 24;
            return (H <= 0 ? "00:" : H + ":") + (m <= 0 ? "00:" : m + ":") + (s <= 0 ? "00" : s.ToString());
        }
        return string.Empty;
    }

    /// <summary>
    /// 秒换 “hh:mm:ss”
    /// </summary>
    /// <param name="totalSeconds"></param>
    /// <returns></returns>
    public static string FormatTotalSecondsToHours(uint totalSeconds)
    {
        // Hours are not wrapped and every part has two digits, so 90061 gives 25:01:01.
        uint hours, minutes;
        uint seconds = 0;
        hours = totalSeconds / 3600;
        minutes = (totalSeconds - (hours * 3600)) / 60;

        seconds = totalSeconds - (hours * 3600) - (minutes * 60);
        return hours.ToString("d2") + ":" + minutes.ToString("d2") + ":" + seconds.ToString("d2");
    }

    #region hideRole

    /// <summary>
    /// 获取trs坐标
    /// </summary>
    /// <param name="trs"></param>
    /// <returns></returns>
    public static Vector3 GetTrsPos(Transform trs)
    {
        if (trs != null)
        {
            return trs.localPosition;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// StartCoroutine with a string finds the ChangeRole method by name at run time, so renaming
    /// that method breaks this call without a compile error.
    /// </summary>
    public void StartChangeRole(bool isChangeAccount)
    {
        StartCoroutine("ChangeRole", isChangeAccount);
    }

    #endregion

    public void ShopRemoveBillNo(string BillNo)
    {
    }

    public void ShopToSDKPurchase(int price, string billNo, string title)
    {
    }
}
