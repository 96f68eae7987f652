// Stand-in for Unity's engine (UnityEngine): audio as plain value holders. No sound is made; an AudioSource
// keeps its clip, volume and play state (a one-shot clip "plays" for its length).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; } = 1f;
        public int samples { get { return (int)(length * frequency); } }
        public int frequency { get; set; } = 44100;
        public int channels { get; set; } = 1;
        public bool LoadAudioData() { return true; }
        public bool UnloadAudioData() { return true; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency, channels = channels, frequency = frequency };
        }
        public bool SetData(float[] data, int offsetSamples) { return true; }
        public bool GetData(float[] data, int offsetSamples) { return true; }
    }

    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

    public class AudioSource : Behaviour
    {
        float m_PlayEnd = -1f;
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float spatialBlend;
        public float minDistance = 1f;
        public float maxDistance = 500f;
        public int priority = 128;
        public AudioRolloffMode rolloffMode;
        public float time { get; set; }
        public bool isPlaying { get { return m_PlayEnd >= 0f && (loop || Time.time < m_PlayEnd); } }
        public void Play() { m_PlayEnd = Time.time + (clip == null ? 0f : clip.length); }
        public void Play(ulong delay) { Play(); }
        /// <summary>
        /// Starts at once, ignoring the delay; Unity waits the given number of seconds.
        /// </summary>
        public void PlayDelayed(float delay) { Play(); }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Stop() { m_PlayEnd = -1f; }
        /// <summary>
        /// Pausing clears the play state like Stop, and UnPause does nothing, so the clip never
        /// resumes; in Unity UnPause continues from where it paused.
        /// </summary>
        public void Pause() { m_PlayEnd = -1f; }
        public void UnPause() { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
