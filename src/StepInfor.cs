/*
 * Plain data shared by update steps: asset directory paths, release version, version file name,
 * list header and a MonoBehaviour for running coroutines.
 */
using UnityEngine;

/// <summary>
/// 更新各步骤共用的信息：本地与随包资源目录、版本文件名、发布版本号、用来跑协程的 MonoBehaviour
/// </summary>
public class StepInfor
{
    public string LocalAssetsPath;
    public string StreamingAssetsPath;
    public string StreamingAssetsDirectoryPath;
    public string ABDir;
    public int ReleaseVersion;
    public MonoBehaviour Mono;
    public string VersionNumberFileName;
    public string CurDownLoadFileInfor;
    /// <summary>文件列表的表头</summary>
    public string head;
}
