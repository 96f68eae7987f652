/*
 * Event that applies IsShow to two separate targets. The head display panel is toggled only when
 * HideShowName is set, which it is by default. HeadTextEffectManager's CanShowHeadText is set only
 * when HideShowHeadText is true and the manager exists. With both flags false it changes nothing.
 */
using CinemaDirector;
using UnityEngine;

namespace CinemaDirector
{
    [CutsceneItemAttribute("PlayerName", "HideShowPlayerName", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]
    public class HideShowPlayerName : CinemaGlobalEvent
    {
        public bool IsShow;
        public bool HideShowHeadText;
        public bool HideShowName = true;
        public override void Trigger()
        {
            if (IsShow)
            {
                if(HideShowName)
                    GUIManager.headsDisplay.panel.gameObject.SetActive(true);

                if (HeadTextEffectManager.Instance != null && HideShowHeadText)
                    HeadTextEffectManager.Instance.CanShowHeadText = true;
            }
            else
            {
                if(HideShowName)
                    GUIManager.headsDisplay.panel.gameObject.SetActive(false);
                if (HeadTextEffectManager.Instance != null && HideShowHeadText)
                    HeadTextEffectManager.Instance.CanShowHeadText = false;
            }
        }
    }
}
