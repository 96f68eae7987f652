/// <summary>
/// 过场里对声音播放情况的查询（等语音、音乐放完再继续）
/// </summary>
public class audioMgr
{
    private static audioMgr _instance;

    /// <summary>
    /// The instance is created on first use.
    /// </summary>
    public static audioMgr instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new audioMgr();
            }
            return _instance;
        }
    }

    /// <summary>常驻通道（过场语音、NPC 对话、过场音效）上的声音都已放完</summary>
    public bool judeClipIsPlayDone()
    {
        Audio.AudioManager am = GameManager.audioManager;
        // A missing audio manager counts as finished, so this returns true at once.
        return am == null || !am.IsPersistSoundPlaying();
    }
}
