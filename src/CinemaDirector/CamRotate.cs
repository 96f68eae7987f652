/*
 * Global cutscene event that, when fired, copies IsEnable into FreeLookCam.Instance.CanRotate,
 * turning free-look rotation on or off.
 */
using CinemaDirector;
using UnityEngine;

namespace CinemaDirector
{
    [CutsceneItemAttribute("CamRotate", "CamRotate", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]
    public class CamRotate : CinemaGlobalEvent
    {
        public bool IsEnable = false;
        public override void Trigger()
        {
            FreeLookCam.Instance.CanRotate = IsEnable;
        }
    }
}
