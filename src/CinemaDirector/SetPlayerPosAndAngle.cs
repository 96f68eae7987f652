/*
 * Event that moves the player by writing Pos and Angle directly into the cached transform's world
 * position and Euler angles, doing nothing when no player controller exists.
 */
using CinemaDirector;
using UnityEngine;

namespace CinemaDirector
{
    [CutsceneItemAttribute("SetPlayerPos", "SetPlayerPosAndAngle", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]
    public class SetPlayerPosAndAngle : CinemaGlobalEvent
    {
        public Vector3 Pos;
        public Vector3 Angle;

        public override void Trigger()
        {
            if (PlayController.Instance != null)
            {
                PlayController.Instance.CacheTrans.position = Pos;
                PlayController.Instance.CacheTrans.eulerAngles = Angle;
            }

        }
    }
}
