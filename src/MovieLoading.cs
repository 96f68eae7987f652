/*
 * Plays a one-off CG movie through MediaPlayerCtrl on an object that survives scene loads. cgEnd
 * goes false when a movie starts and back to true when it ends or is skipped. Tapping the movie
 * texture toggles the skip button, and SkipCg or Unload unloads the player.
 */
using UnityEngine;

public class MovieLoading : MonoBehaviour
{
    public GameObject movieTxture;
    public UIButton skipbtn;
    public MediaPlayerCtrl scrMedia;
    public string path;

    public static MovieLoading Instance;

    public bool cgEnd = true;

    void Awake()
    {
        // Only the newest instance stays registered as Instance.
        if (Instance != null)
        {
            Destroy(Instance);
        }

        Instance = this;
        DontDestroyOnLoad(this);

        if (skipbtn != null)
        {
            skipbtn.gameObject.SetActive(false);
        }



        if (movieTxture != null)
        {
            UIEventListener.Get(movieTxture).onClick = delegate(GameObject go)
            {
                ShowHideSkip();
            };
        }
    }

    private void ShowHideSkip()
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

    /// <summary>
    /// cgEnd is set true first, so when the id is already recorded in PlayerPrefs the call returns
    /// without a movie and cgEnd stays true.
    /// </summary>
    public void PlayCg(int sid)
    {
        cgEnd = true;
        gameObject.SetActive(true);
        PlayCgInternal(sid);
    }

    private void PlayCgInternal(int sid)
    {
        Mogo.Util.LoggerHelper.Info("play cg internal " + sid);
        string key = sid.ToString();
        // The key is the id as text, for example "12"; any stored value counts.
        if (PlayerPrefs.HasKey(key))
        {
            return;
        }

        cgEnd = false;

        if (movieTxture != null)
        {
            movieTxture.SetActive(true);
        }

        scrMedia.OnEnd = delegate()
        {
            cgEnd = true;
            scrMedia.UnLoad();
        };

        scrMedia.Play();
    }


    public void SkipCg()
    {
        if (scrMedia != null)
        {
            scrMedia.UnLoad();
        }
        if (movieTxture != null)
        {
            movieTxture.SetActive(false);
        }
        if (skipbtn != null)
        {
            skipbtn.gameObject.SetActive(false);
        }

        cgEnd = true;
    }

    public void Unload()
    {
        if (scrMedia != null)
        {
            scrMedia.UnLoad();
        }
        Instance = null;
        Destroy(gameObject);
    }
}
