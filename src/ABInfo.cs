/// <summary>
/// 一次资源加载的结果：加载完成（IsDone）后 objInst 是资源（或其实例），加载失败时为 null
/// </summary>
public class ABInfo
{
    /// <summary>资源名</summary>
    public string name;
    public UnityEngine.Object objInst;

    private bool _isDone;
    public bool IsDone
    {
        get { return _isDone; }
    }

    /// <summary>
    /// Callers should poll IsDone rather than objInst, because a finished load can still leave
    /// objInst null when it failed.
    /// </summary>
    public void SetDone(UnityEngine.Object obj)
    {
        objInst = obj;
        _isDone = true;
    }
}
