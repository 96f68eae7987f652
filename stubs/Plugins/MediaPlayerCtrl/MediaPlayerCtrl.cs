// Stand-in for the EasyMovieTexture plug-in's MediaPlayerCtrl (the cut-scene player used by MovieLoading, MovieUgui,
// Pad_MovieTexture). No video is decoded: a loaded clip reports ready on the next frame, plays for ClipLength
// seconds of game time (driven by Update), then ends and fires OnEnd, as a clip that played through would.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public enum MEDIAPLAYER_STATE
    {
        NOT_READY = 0,
        READY = 1,
        END = 2,
        PLAYING = 3,
        PAUSED = 4,
        STOPPED = 5,
        ERROR = 6
    }

    public delegate void VideoReady();
    public delegate void VideoEnd();
    public delegate void VideoFirstFrameReady();

    public VideoReady OnReady;
    public VideoEnd OnEnd;
    public VideoFirstFrameReady OnVideoFirstFrameReady;

    /// <summary>The clip's file name (serialized on the prefab, or set by Load / SetPath).</summary>
    public string m_strFileName = "";
    public bool m_bAutoPlay = true;
    public bool m_bLoop = false;

    /// <summary>Length, in seconds of game time, that every clip plays for (nothing is decoded to tell the real one).</summary>
    public static float DefaultClipLength = 1f;
    /// <summary>This player's clip length; a caller or a prefab may set it.</summary>
    public float ClipLength = DefaultClipLength;

    private MEDIAPLAYER_STATE m_State = MEDIAPLAYER_STATE.NOT_READY;
    private bool m_bLoaded;          // a clip is loaded (or being loaded)
    private bool m_bPlayRequested;   // Play() called before the clip was ready
    private bool m_bFirstFrameSent;
    private float m_fPlayed;
    private bool m_bCgShow = true;

    void Start()
    {
        if (!m_bLoaded && !string.IsNullOrEmpty(m_strFileName))
            Load(m_strFileName);
    }

    void Update()
    {
        if (!m_bLoaded) return;

        if (m_State == MEDIAPLAYER_STATE.NOT_READY)
        {
            m_State = MEDIAPLAYER_STATE.READY;
            if (OnReady != null) OnReady();
            if (m_State == MEDIAPLAYER_STATE.READY && (m_bAutoPlay || m_bPlayRequested))
                BeginPlaying();
            return;
        }

        if (m_State != MEDIAPLAYER_STATE.PLAYING) return;

        if (!m_bFirstFrameSent)
        {
            m_bFirstFrameSent = true;
            m_bCgShow = true;
            if (OnVideoFirstFrameReady != null) OnVideoFirstFrameReady();
            if (m_State != MEDIAPLAYER_STATE.PLAYING) return;
        }

        m_fPlayed += Time.deltaTime;
        if (m_fPlayed < ClipLength) return;

        if (m_bLoop)
        {
            m_fPlayed = 0f;
            return;
        }
        m_State = MEDIAPLAYER_STATE.END;
        if (OnEnd != null) OnEnd();
    }

    private void BeginPlaying()
    {
        m_bPlayRequested = false;
        m_bFirstFrameSent = false;
        m_fPlayed = 0f;
        m_State = MEDIAPLAYER_STATE.PLAYING;
    }

    /// <summary>Loads the clip; it is ready on the next frame and, with m_bAutoPlay, plays.</summary>
    public void Load(string strFileName)
    {
        m_strFileName = strFileName;
        m_bLoaded = true;
        m_bCgShow = false;
        m_bPlayRequested = false;
        m_fPlayed = 0f;
        m_State = MEDIAPLAYER_STATE.NOT_READY;
    }

    /// <summary>Plays the loaded clip (loading the serialized one if none is); when not ready yet, plays once it is.</summary>
    public void Play()
    {
        if (!m_bLoaded)
        {
            Load(m_strFileName);
            m_bPlayRequested = true;
            return;
        }
        switch (m_State)
        {
            case MEDIAPLAYER_STATE.NOT_READY:
                m_bPlayRequested = true;
                break;
            case MEDIAPLAYER_STATE.PAUSED:
                m_State = MEDIAPLAYER_STATE.PLAYING;
                break;
            case MEDIAPLAYER_STATE.PLAYING:
                break;
            default: // READY, END, STOPPED, ERROR: from the start
                BeginPlaying();
                break;
        }
    }

    public void Pause()
    {
        if (m_State == MEDIAPLAYER_STATE.PLAYING) m_State = MEDIAPLAYER_STATE.PAUSED;
    }

    public void Stop()
    {
        if (m_State == MEDIAPLAYER_STATE.PLAYING || m_State == MEDIAPLAYER_STATE.PAUSED)
            m_State = MEDIAPLAYER_STATE.STOPPED;
        m_fPlayed = 0f;
    }

    /// <summary>Drops the clip: nothing plays and no callback fires until the next Load/Play.</summary>
    public void UnLoad()
    {
        m_bLoaded = false;
        m_bPlayRequested = false;
        m_fPlayed = 0f;
        m_State = MEDIAPLAYER_STATE.NOT_READY;
    }

    /// <summary>The game's addition to the plug-in: sets the clip file without loading it.</summary>
    public void SetPath(string path)
    {
        m_strFileName = path;
    }

    /// <summary>The game's addition to the plug-in: whether the movie surface is shown; held only.</summary>
    public void SetCgShow(bool show)
    {
        m_bCgShow = show;
    }

    /// <summary>The game's addition: whether the movie surface shows (false from Load until its first frame).</summary>
    public bool IsCgShown { get { return m_bCgShow; } }

    public MEDIAPLAYER_STATE GetCurrentState() { return m_State; }

    /// <summary>Clip length in milliseconds, as the plug-in reports it.</summary>
    public int GetDuration() { return m_bLoaded ? (int)(ClipLength * 1000f) : 0; }

    public int GetSeekPosition() { return (int)(m_fPlayed * 1000f); }
}
