/*
 * Event that plays a sound. An assigned Clip takes precedence and plays on a temporary
 * AudioSource; otherwise a non-empty AudioClipName is played through the audio manager.
 */
using CinemaDirector;
using UnityEngine;

namespace CinemaDirector
{
    [CutsceneItemAttribute("Audio Source", "PlayClip2D", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]
    public class PlayClip2D : CinemaGlobalEvent
    {

        public AudioClip Clip;
        public string AudioClipName;
        public Vector3 Position;
        public float VolumeScale = 1;

        public override void Trigger()
        {
            if (Clip != null)
            {
                Debug.LogError("PlayClip2D " + AudioClipName);
                GameObject go = new GameObject();
                AudioSource source = go.AddComponent<AudioSource>();
                // spatialBlend 0 makes the source fully 2D, so its position does not affect what
                // is heard.
                source.spatialBlend = 0;
                source.clip = Clip;
                source.playOnAwake = false;
                source.volume = VolumeScale;
                source.Play();

                // Both the temporary object and this event's own GameObject are destroyed after
                // the clip length, for example 3 s for a 3-second clip.
                Destroy(go, Clip.length);
                Invoke("DestroySelf", Clip.length);
            }
            else if(!string.IsNullOrEmpty(AudioClipName))
            {
                GameManager.audioManager.PlayPeristSoundWithName(AudioClipName, AudioClipName);
            }
        }

        void DestroySelf()
        {
            Destroy(gameObject);
        }
    }
}
