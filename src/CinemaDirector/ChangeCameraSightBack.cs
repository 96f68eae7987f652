/*
 * Global cutscene event registered as CameraSightBack whose Trigger body is empty, so firing it
 * changes nothing.
 */
using CinemaDirector;
using UnityEngine;

namespace CinemaDirector
{
    [CutsceneItemAttribute("CameraSight", "CameraSightBack", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]
    public class ChangeCameraSightBack : CinemaGlobalEvent
    {

        public override void Trigger()
        {
            
        }
    }
}
