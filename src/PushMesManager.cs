/*
 * Downloads a push-message config once UpdateManager raises GetAssetIpCallBack, parses it into
 * rows of seven fields, and schedules them as local notifications when the app pauses or this
 * object is destroyed. Resuming the app cancels the same ids. Type 1 rows repeat daily at an hour
 * and minute, type 2 rows fire after a number of seconds, and other types are ignored. The parsed
 * array is shared state: until the download succeeds, scheduling and cancelling only log a
 * warning. It also sends a report to a PHP endpoint on the HTTP host through a coroutine.
 */
using System;
using Mogo.Util;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using AssetBundles;

public class PushMesManager : MonoBehaviour
{
    private IPushMessage pushMessage;
    private PushMesInfor[] arr_pushMesInfor;
    public static PushMesManager Instance;

    void Start()
    {

    }

    void Awake()
    {
        Instance = this;
        pushMessage = PushMessageFactory.CreatePushMessage("Android");
        // The subscription is removed in OnDestroy, so the callback no longer reaches this
        // component after it is destroyed.
        UpdateManager.GetAssetIpCallBack += LoadPushContent;
    }

    public void SendReport(string accName, int type, string str = "")
    {
        // Only strings longer than 50 characters are changed: slashes and spaces become commas,
        // then the string is cut to 50 characters.
        if (!str.IsNullOrEmpty() && !str.Equals(string.Empty) && str.Length > 50)
        {
            str = str.Replace("/", ",");
            str = str.Replace(" ", ",");
            str = str.Substring(0, 50);
        }
        // When PlatformSdkManager has no instance, no platform part is used; any extra text is
        // then joined after an underscore.
        string platformSourceStr = (PlatformSdkManager.Instance != null) ? PlatformSdkManager.Instance.platformSource : string.Empty;
        if (!str.IsNullOrEmpty())
        {
            platformSourceStr = platformSourceStr + "_" + str;
        }
        StartCoroutine(_SendReport(accName, type, platformSourceStr));
    }

    public string ReporIp
    {
        get
        {
            return ServerSettings.HttpHost;
        }
    }

    public IEnumerator _SendReport(string accName, int type, string str)
    {
        string reportUrl = "http://" + ReporIp + "/server_web/client.php";
        string url = (reportUrl + "?ID=" + accName + "&type=" + type + "&str=" + str);
        LoggerHelper.Info("UpdateManager-->_SendReport()==>url:" + url);
        // The response is never read; the coroutine only waits until the request completes, then
        // releases it.
        WWW www = new WWW(url);
        while (!www.isDone)
        {
            yield return null;
        }
        if (www.assetBundle != null)
        {
            www.assetBundle.Unload(false);
        }
        www.Dispose();
        www = null;
    }

    public void LoadPushContent()
    {
        // The appended Random.Range value, between 1 and 999, makes the request URL differ from
        // one load to the next.
        string str_path = "http://" + GameData.AssetIp + AssetBundleManager.ABDir + "PushMesConfig.txt?" + UnityEngine.Random.Range(1, 1000); ;
        StartCoroutine(LoadPushContentCon(str_path));
    }

    IEnumerator LoadPushContentCon(string str_path)
    {
        if (str_path.IsNullOrEmpty())
        {
            yield break;
        }
        WWW www = new WWW(str_path);
        // On error the coroutine stops before parsing, so arr_pushMesInfor keeps whatever rows it
        // held before.
        yield return www;
        if (www.error != null)
        {
            LoggerHelper.Error("==>str_path:" + str_path + "==>www.error:" + www.error);
            www.Dispose();
            www = null;
            yield break;
        }
        LoggerHelper.Info("==>MyProject" + www.text);

        // The downloaded text is turned back into UTF-8 bytes because the parser takes bytes.
        byte[] platInforByte = Encoding.UTF8.GetBytes(www.text);
        arr_pushMesInfor = GetPlatformInfor(platInforByte);
        if (www != null)
        {
            if (www.assetBundle != null)
            {
                www.assetBundle.Unload(false);
            }
            www.Dispose();
            www = null;
        }
    }

    public void PushMessages()
    {
        LoggerHelper.Info("==>MyProject==>PushMessages()");
        if (arr_pushMesInfor != null && arr_pushMesInfor.Length > 0)
        {
            LoggerHelper.Info("==>MyProject==>arr_pushMesInfor.Length:" + arr_pushMesInfor.Length);
            for (int i = 0; i < arr_pushMesInfor.Length; i++)
            {
                PushMesInfor pmi = arr_pushMesInfor[i];
                if (pmi != null)
                {

                    if (pmi.type == 1)
                    {

                        if (pushMessage != null)
                        {
                            // Type 1 rows repeat every day at the given hour and minute.
                            pushMessage.NotificationMessageByHour(pmi.id, pmi.title, pmi.content, pmi.hour, pmi.minutes);
                        }
                        else
                        {
                            LoggerHelper.Error("==>pushMessage == null");
                        }

                    }
                    else if (pmi.type == 2)
                    {

                        if (pushMessage != null)
                        {
                            // Type 2 rows fire once, the given number of seconds from now.
                            pushMessage.NotificationMessageBySeconds(pmi.id, pmi.title, pmi.content, pmi.seconds);
                        }
                        else
                        {
                            LoggerHelper.Error("==>pushMessage == null");
                        }
                    }
                }
                else
                {
                    LoggerHelper.Error("==>pmi == null");
                }
            }
        }
        else
        {
            LoggerHelper.Warning("==>arr_pushMesInfor == null && arr_pushMesInfor.Length < 0");
        }
    }

    public void OnDestroy()
    {
        UpdateManager.GetAssetIpCallBack -= LoadPushContent;
        // Scheduling here as well as on pause lets notifications be set when this object is
        // destroyed.
        PushMessages();
        LoggerHelper.Info("==>MyProject==>OnDestroy()");
    }

    /// <summary>
    /// 清除所有的推送活动
    /// </summary>
    public void CleanAllPushAction()
    {
        if (arr_pushMesInfor != null && arr_pushMesInfor.Length > 0)
        {
            for (int i = 0; i < arr_pushMesInfor.Length; i++)
            {
                PushMesInfor pmi = arr_pushMesInfor[i];
                if (pmi != null)
                {
                    pushMessage.CleanPushMesById(pmi.id);
                }
                else
                {
                    LoggerHelper.Error("==>pmi == null");
                }
            }
        }
        else
        {
            LoggerHelper.Warning("==>arr_pushMesInfor == null && arr_pushMesInfor.Length < 0");
        }
    }

    PushMesInfor[] GetPlatformInfor(byte[] bytes)
    {
        string[] Str = UtilityTools.BytesToClass(bytes);
        int length = PushMesInfor.Length;
        // The first seven cells form a header and are skipped: 22 cells give 22 / 7 − 1 = 2 rows,
        // taken from cells 7–20, and the leftover cell is ignored; fewer than 14 cells give an
        // empty array.
        int count = Str.Length / length - 1;
        count = count >= 0 ? count : 0;
        PushMesInfor[] pmi = new PushMesInfor[count];
        for (int i = 0; i < count; i++)
        {
            pmi[i] = new PushMesInfor();
            try
            {
                // Row i starts at cell (i + 1) * 7, with the fields in the same order as the
                // PushMesInfor columns.
                string s = Str[(i + 1) * length];
                pmi[i].id = int.Parse(s);
                s = Str[(i + 1) * length + 1];
                pmi[i].type = int.Parse(s);
                pmi[i].title = Str[(i + 1) * length + 2];
                pmi[i].content = Str[(i + 1) * length + 3];
                s = Str[(i + 1) * length + 4];
                pmi[i].hour = int.Parse(s);
                s = Str[(i + 1) * length + 5];
                pmi[i].minutes = int.Parse(s);
                s = Str[(i + 1) * length + 6];
                pmi[i].seconds = int.Parse(s);
            }
            catch (Exception e)
            {
                LoggerHelper.Error("==>e.ToString():"+e.ToString());
                // A field that is not a number logs the error and rethrows, so the loading
                // coroutine ends and never assigns arr_pushMesInfor.
                throw;
            }
        }
        return pmi;
    }

    /// <summary>
    /// Pause schedules and resume cancels the same ids, so these notifications can fire only while
    /// the app stays in the background.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            PushMessages();
        }
        else
        {
            CleanAllPushAction();
        }
    }
}
