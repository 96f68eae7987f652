/*
 * Pauses the linked cutscene while a named CG plays through GameManager.MovieUgui, then resumes it
 * from the CG's completion callback and, when ShowBlcakAfterCg is set, shows the black talk pad.
 */
using CinemaDirector;
using UnityEngine;

namespace CinemaDirector
{
    [CutsceneItemAttribute("PlayCg", "PlayCg", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })] 
    public class PlayCg : CinemaGlobalEvent
    {
        public string cgName;
        public Cutscene cutscene;
        public bool ShowBlcakAfterCg;
        public override void Trigger()
        {
            if(cutscene!=null)
            cutscene.Pause();
            // Without a movie UI the else branch resumes the cutscene at once, so it is not left
            // paused.
            if (GameManager.MovieUgui != null)
            {
                // The callback reads the fields when the CG ends, not when Trigger runs.
                GameManager.MovieUgui.PlayCgWithName(cgName, () =>
                {
                    Mogo.Util.LoggerHelper.Info("play cg replay", true);
                    if (cutscene != null)
                    cutscene.Play();
                    if (ShowBlcakAfterCg && GUIManager.BlackTalkPad != null)
                    {
                        GUIManager.BlackTalkPad.ShowPad(true);
                    }
                });
            }
            else if (cutscene != null)
            cutscene.Play();
            
        }
    }
}
