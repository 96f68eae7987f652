/*
 * Compares the server's file list with the list cached in persistent storage and queues each
 * remote entry not found locally for download. StartUpdate launches two coroutines at once. One
 * fetches the remote version text, then reads the local version file or creates it. The other
 * fetches the remote list, parses both lists and hands missing files to DLManager. Both lists
 * share one format: the VerHead prefix, then name, hash and size fields separated by commas or
 * line breaks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using AssetBundles;

public class UpManager :MonoBehaviour
{
    public static UpManager Instance;
    
    public static string VersionNumberFileName = "version.txt";
    public static string LocalFileListName = "rr.dat";
    string RemoteFileListName = "rr.unity3d";
    public string assetIp = ServerSettings.HttpHost;

    public string ResPath
    {
        get { return "http://" + assetIp + AssetBundleManagerNew.AssetBundleDir; }
    }
    string LocalVersion = "100";
    string RemoteVersion = string.Empty;

    /// <summary>
    /// Gives a query suffix such as ?100_537 that varies the URL between requests. It uses
    /// LocalVersion as it stands at the moment of the call.
    /// </summary>
    public string VerRandom { get { return "?" + LocalVersion + "_" +UnityEngine.Random.Range(1, 1000); } }
    public static string LocalAssetsPath {  get { return Application.persistentDataPath + AssetBundleManagerNew.AssetBundleDir; } }
    List<GameFileVersionConfig> LocalFileList = new List<GameFileVersionConfig>();
    List<GameFileVersionConfig> RemoteFileList = new List<GameFileVersionConfig>();
    
    void Awake()
    {
        Instance = this;
        
    }
    
    public void StartUpdate()
    {
        DoCheckVerFile();
        DoCheckFileList();
    }
    void DoCheckVerFile()
    {
        StartCoroutine(_LoadRemoteVerFile());
    }
    IEnumerator _LoadRemoteVerFile()
    {      
       WWW www = new WWW(ResPath + VersionNumberFileName + VerRandom);
       yield return www;
       RemoteVersion = www.text;
       LoadLocalVerFile();
    }
    List<GameFileVersionConfig> LoadLocalFileList()
    {      
        // When no local list exists yet, a file holding just the VerHead text is written before it
        // is read back.
        if (!System.IO.File.Exists(LocalAssetsPath + LocalFileListName))
        {
            FileApp.WriteFileToDisk(LocalAssetsPath + LocalFileListName, SystemManager.instance.VerHead);
        }
        return ConvertToVerConfg(FileApp.ReadLocalFile(LocalAssetsPath + LocalFileListName),1);
    }
    //加载远程文件
    void DoCheckFileList()
    {
        StartCoroutine(_LoadRemoteFileList());
    }
    IEnumerator _LoadRemoteFileList()
    {
        int count = 0;
        WWW www = new WWW(ResPath + RemoteFileListName + VerRandom);
        yield return www;
        // If the request fails, the coroutine stops here, so nothing is queued and no download
        // starts.
        if (www.error != null)
        {
            yield break;
        }
        RemoteFileList = ConvertToVerConfg(www.text,0);
        LocalFileList = LoadLocalFileList();

        for(int i = 0; i < RemoteFileList.Count; ++ i)
        {
            // The match relies on List.Contains, so it depends on how GameFileVersionConfig
            // defines equality. Note that useLocal is 0 for remote entries and 1 for local ones.
            if (!LocalFileList.Contains(RemoteFileList[i]))
            {
                DownLoadFile df = new DownLoadFile(RemoteFileList[i]);
                DLManager.Instance.Add(df);
                count++;
            }
        }
        
        if (count > 0)
        {
            DLManager.Instance.StartDownLoad();
        }
    }
    void LoadLocalVerFile()
    {        
        if (!File.Exists(LocalAssetsPath + VersionNumberFileName))
        {
            // The local version file is written only when it is absent. It takes the remote text
            // if that arrived, otherwise the default 100.
            if (string.IsNullOrEmpty(RemoteVersion))
            {
                FileApp.WriteFileToDisk(LocalAssetsPath + VersionNumberFileName, LocalVersion);
            }
            else
            {
                FileApp.WriteFileToDisk(LocalAssetsPath + VersionNumberFileName, RemoteVersion);
            }
           
        }
        LocalVersion = FileApp.ReadLocalFile(LocalAssetsPath + VersionNumberFileName);   

    }
    List<GameFileVersionConfig> ConvertToVerConfg(string str,int usrLocal)
    {
        str = str.Replace(SystemManager.instance.VerHead, string.Empty);
        // For example, "a,h1,10\nb,h2,20" splits into six tokens, so count is 2. Tokens left over
        // beyond a whole multiple of three are ignored.
        string[] arr = str.Split(new string[]{ "," ,"\n",  "\r"}, System.StringSplitOptions.RemoveEmptyEntries);
        int len = GameFileVersionConfig.Length;
        int count = arr.Length / 3;

        List<GameFileVersionConfig> tl = new List<GameFileVersionConfig>();
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                GameFileVersionConfig s = new GameFileVersionConfig();
                s.filename = arr[i * len];
                s.md5text = arr[i * len + 1];
                // Convert.ToInt32 throws if the size field is not numeric.
                s.fileSize = System.Convert.ToInt32(arr[i * len + 2]);
                s.useLocal = usrLocal;
                tl.Add(s);
            }
        }
        return tl;
    }
    void StartDownLoad()
    {

    }
    public void OnDestroy()
    {
        Instance = null; 
    }
}
