/*
 * Shows a timed speech line over the player or an NPC, pausing the linked cutscene and dimming the
 * main UI meanwhile. The cutscene pad's close callback undoes each step: it resumes the cutscene
 * if still active, stops the speech, restores the main UI when ifShowMainUiEnd is set and
 * re-enables an NPC's body collider.
 */
using UnityEngine;
using CinemaDirector;
using UnityEngine.SceneManagement;

namespace CinemaDirector
{
    [CutsceneItemAttribute("ShowDialogue", "ShowHeadSpeak", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]
    public class ShowHeadSpeak : CinemaGlobalEvent
    {
        public Cutscene cutscene;
        public float showTime;
        public string showWords;
        public string speakName;
        public bool canSkip;
        public int npcId;
        public bool ifHideMainUi;
        public string AudioName;
        public bool ifShowMainUiEnd = true;
        public override void Trigger()
        {
           
            BaseController talker = null;
            // The speaker is the player only when speakName is exactly "player"; otherwise an
            // npcId of 0, or an unknown NPC, leaves no speaker and the event returns before
            // pausing anything.
            if (speakName.Equals("player"))
            {
                talker = PlayController.Instance;
            }
            else if (npcId != 0)
            {
                talker = NpcManager.Instance.GetNpc((uint)npcId);
            }
            if (talker == null)
            {
                return;
            }
    		// Only NPC colliders are switched off here, and the callback switches them back on;
    		// the player's collider is untouched.
    		if (this.cutscene != null) { this.cutscene.Pause(); } if (talker.ObType == ObjectType.Npc)
    		{
    			talker.cacheModelInfo.bodyCollider.enabled = false;
    		}
            GUIManager.MainGUIPanel.ChangeAlpha(false);
            GUIManager.headsDisplay.HeadSpeakByParam(talker, showWords, showTime);
            GUIManager.CutscenePad.ShowHeadSpeak(canSkip, showTime, () =>
            {

                if (cutscene != null && cutscene.isActiveAndEnabled)
                {
                    cutscene.Play();
                }

                GUIManager.headsDisplay.StopHeadSpeak(talker);
                if (ifShowMainUiEnd)
                {
                    GUIManager.MainGUIPanel.ChangeAlpha(true);
                }
    				if (talker.ObType == ObjectType.Npc)
    				{
    					talker.cacheModelInfo.bodyCollider.enabled = true;
    				}
            });

            // Audio starts after the pad is shown, under the "npctalk" key, and is skipped for a
            // null or empty AudioName.
            if(!string.IsNullOrEmpty(AudioName))
            {
                GameManager.audioManager.PlayPeristSoundWithName("npctalk", AudioName);
            }
        }
    }
}
