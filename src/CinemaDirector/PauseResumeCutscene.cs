/*
 * Event that pauses a cutscene and installs a CSEventConditionManager condition built from
 * conditionType and conditionDatas, then polls it in Unity's Update every frame. When the
 * condition is met it calls OnExit, resumes the cutscene if it paused it, and stops polling. With
 * no cutscene assigned, Trigger does nothing.
 */
using UnityEngine;
using CinemaDirector;

namespace CinemaDirector
{
    [CutsceneItemAttribute("Cutscene", "Pause And Resume Cutscene", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]
    public class PauseResumeCutscene : CinemaGlobalEvent
    { 
        public Cutscene cutscene;
    	public bool checkCondition;
    	public CSEventConditionManager.EventType conditionType;
        public string[] conditionDatas;
        CSEventConditionManager conditionMgr = new CSEventConditionManager();

    	// When false the cutscene keeps playing, and the condition only runs its enter and exit
    	// side effects.
    	public bool needpause = true;
        public override void Trigger()
        {
            if (cutscene != null)
            {
    			if(needpause)
    			{
    	            cutscene.Pause();
    			}
    			checkCondition = true;
                conditionMgr.SetCondition(conditionType, conditionDatas);
            }
        }

        void Update()
        {
            if (!checkCondition)
                return;

            if (conditionMgr.Check())
            {
                conditionMgr.OnExit();
                if (cutscene != null && needpause)
                {
                    cutscene.Play();
                }
                checkCondition = false;
            }
        }

        void OnDestroy()
        {
            conditionMgr = null;
        }
    }
}
