/*
 * Event that pauses the cutscene and opens an NPC dialogue with the given text, speaker, duration
 * and skip flag; the NpcPanel's callback resumes the cutscene afterwards.
 */
using UnityEngine;
using CinemaDirector;
using UnityEngine.SceneManagement;

namespace CinemaDirector
{
    [CutsceneItemAttribute("ShowDialogue", "ShowDialogue", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]
    public class ShowDialogue : CinemaGlobalEvent
    {
        public Cutscene cutscene;
        public float showTime;
        public string showWords;
        public string speakName;
        public bool canSkip;
        public int npcId;
        public bool ifShowMainUiEnd = true;
        public bool EndCloseDialog = true;
        public override void Trigger()
        {
            if (cutscene != null)
            {
                cutscene.Pause();
            }
            GUIManager.NpcPanel.ShowCutSceneDialog(showWords, speakName, showTime, () =>
            {
                
                // The cutscene resumes only if it is still active and enabled when the dialogue
                // ends, so a cutscene disabled in the meantime is not restarted.
                if (cutscene != null && cutscene.isActiveAndEnabled)
                {
                    cutscene.Play();
                }
            }, canSkip, npcId, ifShowMainUiEnd, EndCloseDialog);
        }
    }
}
