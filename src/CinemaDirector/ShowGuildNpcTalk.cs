/*
 * Event that pauses the cutscene, optionally fades the main UI out and starts a voice clip, then
 * shows a talk panel on the cutscene pad, placed by xPos and optionally mirrored. The pad's
 * completion callback resumes the cutscene if it is still active and enabled. It also fades the
 * main UI back in when ifShowMainUiEnd is set, which defaults to true even when ifHideMainUi is
 * false.
 */
using UnityEngine;
using CinemaDirector;
using UnityEngine.SceneManagement;

namespace CinemaDirector
{
    [CutsceneItemAttribute("ShowDialogue", "ShowGuildNpcTalk", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]
    public class ShowGuildNpcTalk : CinemaGlobalEvent
    {
        public Cutscene cutscene;
        public float showTime;
        public string showWords;
        public string speakName;
        public bool canSkip;
        public int npcId;
        public bool ifHideMainUi;
        public string AudioName;
        public float xPos;
        public bool isMirror;
        public bool ifShowMainUiEnd = true;
        public override void Trigger()
        {
            if (cutscene != null)
            {
                cutscene.Pause();
            }

            if (ifHideMainUi)
            {
                GUIManager.MainGUIPanel.ChangeAlpha(false);
            }

            if (!string.IsNullOrEmpty(AudioName))
            {
                GameManager.audioManager.PlayPeristSoundWithName("CutsceneAudioObj", AudioName);
            }
            GUIManager.CutscenePad.ShowGuildTalk(showWords, xPos,npcId, isMirror, AudioName, canSkip, showTime, () =>
            {

                if (cutscene != null && cutscene.isActiveAndEnabled)
                {
                    cutscene.Play();
                }

                if (ifShowMainUiEnd)
                {
                    GUIManager.MainGUIPanel.ChangeAlpha(true);
                }
            });
        }
    }
}
