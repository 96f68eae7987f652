/*
 * Event that activates or deactivates the player's MainObject according to IsShow. It relies on
 * PlayController.Instance existing, since it has no null check like the other events here.
 */
using CinemaDirector;
using UnityEngine;

namespace CinemaDirector
{
    [CutsceneItemAttribute("MainPlayer", "HideshowMainPlayer", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]

    public class HideShowMainPlayer : CinemaGlobalEvent
    {
        public bool IsShow;
        public override void Trigger()
        {
            if (IsShow)
            {
                PlayController.Instance.MainObject.SetActive(true);
            }
            else
            {
                PlayController.Instance.MainObject.SetActive(false);
            }
        }
    }
}
