/*
 * Plays a video through MediaPlayerCtrl onto a uGUI RawImage, with an optional skip button.
 * PlayCgWithName stores the path and end callback. PlayCg then calls StopBackGroundMusic(true),
 * and PlayCgInternal shows the movie object, hooks OnEnd and loads the path. A natural end, SkipCg
 * and OnDestroy all unload the player and finish in OnCgEnd, which hides the movie and skip
 * button, runs the callback and calls StopBackGroundMusic(false).
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ugui播放视频
/// </summary>
public class MovieUgui : MonoBehaviour {

    public GameObject movieTxture;
    public UnityEngine.UI.Button skipbtn;
    public MediaPlayerCtrl scrMedia;
    private bool cgPlayed = false;
    private Action cgEndCallBack;
    public RawImage movieImg;
    
    public string path;
    /// <summary>
    /// True when no video is loading or playing. It is set false right after Load and back to true
    /// on end, skip or destroy.
    /// </summary>
    public bool cgEnd = true;

    /// <summary>
    /// Flips the skip button's visibility; nothing in this class calls it.
    /// </summary>
    public void ShowHideSkip()
    {
        Mogo.Util.LoggerHelper.Info(" ----ShowHideSkip--- ");
        if (skipbtn != null)
        {
            if (skipbtn.gameObject.activeSelf)
            {
                skipbtn.gameObject.SetActive(false);
            }
            else
            {
                skipbtn.gameObject.SetActive(true);
            }
        }
    }

    public void PlayCgWithName(string name, Action cgEndAction)
    {
        Mogo.Util.LoggerHelper.Warning(" PlayCgWithName   " + name);
        // Clearing the texture keeps the previous video's last frame from showing before the new
        // one starts.
        movieImg.texture = null;
        path = name;
        // Only one callback is kept, so a second call before the first video ends replaces the
        // first caller's callback.
        cgEndCallBack = cgEndAction;
        PlayCg();
    }

    public void OnCgEnd()
    {
        if (scrMedia != null)
        {
            scrMedia.SetPath(null);
            scrMedia.SetCgShow(true);
        }

        if (movieTxture != null)
        {
            movieTxture.SetActive(false);
        }
        if (skipbtn != null)
        {
            skipbtn.gameObject.SetActive(false);
        }
        if (cgEndCallBack != null)
        {
            cgEndCallBack();
        }
        GameManager.audioManager.StopBackGroundMusic(false);
    }

    void PlayCg()
    {
        if (skipbtn != null)
        {
            skipbtn.gameObject.SetActive(false);
        }
        GameManager.audioManager.StopBackGroundMusic(true);
        cgEnd = true;
        cgPlayed = false;
        PlayCgInternal();
    }

    void PlayCgInternal()
    {
        Mogo.Util.LoggerHelper.Info("play cg internal----- " + path);
        cgPlayed = true;
        if (movieTxture != null)
        {
            movieTxture.SetActive(true);
        }
        // Reassigned on every play, so the end handler always runs this component's cleanup.
        scrMedia.OnEnd = () =>
            {

                cgEnd = true;
                if (scrMedia != null)
                {
                    scrMedia.UnLoad();
                }

                OnCgEnd();
            };

        scrMedia.Load(path);

        cgEnd = false;
    }

    public void SkipCg()
    {
        Mogo.Util.LoggerHelper.Info("skip cg");
        cgEnd = true;
        if (scrMedia != null)
        {
            scrMedia.UnLoad();
        }
        OnCgEnd();
    }

    /// <summary>
    /// Destroying the component also runs OnCgEnd, so the stored callback fires even when playback
    /// is cut short.
    /// </summary>
    void OnDestroy()
    {
        cgEnd = true;

        if (scrMedia != null)
        {
            scrMedia.UnLoad();
        }
        OnCgEnd();

    }
}
