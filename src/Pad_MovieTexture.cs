/*
 * Runs the same video flow as MovieUgui, but inside a pad. PlayCgWithName opens the pad with
 * ShowPad(true). OnCgEnd closes it, hides the movie object and skip button, and runs the stored
 * callback. PlayCg also makes a click on the movie object toggle the skip button through
 * ShowHideSkip. A natural end and SkipCg both unload the player and finish in OnCgEnd.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Pad_MovieTexture : PadBase {

    public GameObject movieTxture;
    public UIButton skipbtn;
    public MediaPlayerCtrl scrMedia;
    private bool cgPlayed = false;
    private Action cgEndCallBack;
    
    public string path;
    /// <summary>
    /// True while idle; it is set false before Load is called and true again on end or skip.
    /// </summary>
    public bool cgEnd = true;

    void ShowHideSkip()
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
            ShowPad(true);

            path = name;
            cgEndCallBack = cgEndAction;
            PlayCg();
    }

    public void OnCgEnd()
    {
        if (scrMedia != null)
        {
            scrMedia.SetPath(null);
        }
        ShowPad(false);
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
        if (movieTxture != null)
        {
            // Assigning onClick replaces any earlier handler, so repeated plays do not stack
            // toggles.
            UIEventListener.Get(movieTxture).onClick =(GameObject go) =>
            {
                ShowHideSkip();
            };
        }

        GameManager.audioManager.StopBackGroundMusic(true);
        cgEnd = true;
        cgPlayed = false;
        PlayCgInternal();
    }

    void PlayCgInternal()
    {
        Mogo.Util.LoggerHelper.Info("play cg internal----- " + path);
        cgEnd = false;
        cgPlayed = true;
        if (movieTxture != null)
        {
            movieTxture.SetActive(true);
        }
        // Runs when the player reports the end: it unloads the video, then OnCgEnd closes the pad
        // and notifies the caller.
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
    }

    /// <summary>
    /// Performs the same cleanup as a natural end, so the callback runs whether or not the video
    /// finishes.
    /// </summary>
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
}
