/*
 * Global cutscene event carrying a camera offset, angle, target and field of view; its Trigger
 * body is empty, so firing it has no effect.
 */
using CinemaDirector;
using UnityEngine;

namespace CinemaDirector
{
    [CutsceneItemAttribute("CameraSight", "CameraSight", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]
    public class ChangeCameraSight : CinemaGlobalEvent
    {
        public Vector3 relatePos;
        public Vector3 angle;
        public Transform target;
        public int fieldofview;
        public override void Trigger()
        {
            
        }


    }
}
