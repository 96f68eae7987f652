/*
 * Global action that localises the first entry of words through the cutscene language section,
 * then shows all the words on the black talk pad with stayTime; End does nothing.
 */
using CinemaDirector;
using UnityEngine;

namespace CinemaDirector
{
    [CutsceneItemAttribute("Transitions", "Fade to Black with words", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]
    public class FadeToBlackWithWords : CinemaGlobalAction
    {
        public string[] words;
    	public int stayTime = 5;
        public override void Trigger()
        {
            // Overwrites words[0] in place with the looked-up text; an empty array throws here.
            words[0] = SystemManager.database.GetLanguagePark("cutscene", words[0]);
            if (string.IsNullOrEmpty(words[0]))
            {
                Debug.LogError("BlackTalkPad worlds ++" + words[0]);
            }
            GUIManager.BlackTalkPad.Show(words, 10, stayTime);
        }

        public override void End()
        {
            
        }
    }
}
