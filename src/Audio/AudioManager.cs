/*
 * Plays three kinds of sound: map background music on one source, named persistent channels that
 * each own one AudioSource child object, and one-shot sounds taken from and returned to the object
 * cache. Clips load asynchronously through the asset bundle manager inside coroutines.
 * loadVersions and the shared loadSerial counter let a newer request on a source override an older
 * one that is still loading. The mute flags and 0–100 volumes are stored here, pushed onto live
 * sources when set, and copied onto each new source. The music source exists only between
 * LoadMapMusics and DestroyMusic, so outside that span the music setters only store their value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssetBundles;

namespace Audio
{
    /// <summary>
    /// 声音管理：背景音乐、按名字分通道的常驻音效、可缓存的一次性音效；
    /// 音量 0~100，BlMusicStop/BlSoundStop 为静音开关（系统设置）
    /// </summary>
    public class AudioManager : MonoBehaviour
    {
        /// <summary>
        /// Mute flags are applied to sources when they are set and again when a source is created
        /// or reused.
        /// </summary>
        private bool _blMusicStop;
        private bool _blSoundStop;
        /// <summary>
        /// Volumes use a 0–100 scale and each source gets value / 100, so 40 becomes 0.4.
        /// </summary>
        private float _musicVolume = 100f;
        private float _soundVolume = 100f;

        /// <summary>通道名 → 常驻音源</summary>
        private readonly Dictionary<string, AudioSource> persistSources = new Dictionary<string, AudioSource>();
        /// <summary>正在播放的一次性音效</summary>
        private readonly List<AudioSource> playingSounds = new List<AudioSource>();
        /// <summary>正在加载声音的音源 → 最近一次加载请求的序号</summary>
        private readonly Dictionary<AudioSource, int> loadVersions = new Dictionary<AudioSource, int>();
        /// <summary>
        /// Increasing counter that gives out load request numbers; each LoadAndPlay takes the next
        /// one, so only the latest request on a source is applied.
        /// </summary>
        private int loadSerial;

        /// <summary>
        /// Created by LoadMapMusics and destroyed by DestroyMusic; a PlayMapMusics loop ends once
        /// this no longer equals the source it was started with.
        /// </summary>
        private AudioSource musicSource;
        /// <summary>
        /// Playlist of the non-empty map music names in sound1..sound3 order. mapMusicIndex counts
        /// tracks started and is taken modulo the count, so two names play 0,1,0,1,…
        /// </summary>
        private readonly List<string> mapMusics = new List<string>();
        private int mapMusicIndex;
        /// <summary>
        /// Set only when StopBackGroundMusic(false) really paused a playing source. PlayMapMusics
        /// reads it so a pause is not taken as the end of a track, and only a pause made here is
        /// resumed.
        /// </summary>
        private bool musicPausedByMovie;

        public bool BlMusicStop
        {
            get { return _blMusicStop; }
            set
            {
                // The flag is stored even without a music source; LoadMapMusics copies it onto the
                // next one.
                _blMusicStop = value;
                if (musicSource != null)
                {
                    musicSource.mute = value;
                }
            }
        }

        public bool BlSoundStop
        {
            get { return _blSoundStop; }
            set
            {
                _blSoundStop = value;
                // Only persistent channels are muted here; one-shots already playing keep going,
                // and PlayAndCacheSoundWithName starts no new ones while the flag is set.
                foreach (KeyValuePair<string, AudioSource> kv in persistSources)
                {
                    if (kv.Value != null)
                        kv.Value.mute = value;
                }
            }
        }

        public float MusicVolume
        {
            get { return _musicVolume; }
            set
            {
                // Out-of-range input is clamped, e.g. 150 is stored as 100, so the source volume
                // stays within 0..1.
                _musicVolume = Mathf.Clamp(value, 0f, 100f);
                if (musicSource != null)
                {
                    musicSource.volume = _musicVolume / 100f;
                }
            }
        }

        public float SoundVolume
        {
            get { return _soundVolume; }
            set
            {
                _soundVolume = Mathf.Clamp(value, 0f, 100f);
                // One-shot sounds already playing keep the volume they started with.
                foreach (KeyValuePair<string, AudioSource> kv in persistSources)
                {
                    if (kv.Value != null)
                        kv.Value.volume = _soundVolume / 100f;
                }
            }
        }

        /// <summary>
        /// 在名为 key 的通道上播放音效 audioName（通道上原有的声音被替换）；
        /// checkSameAudio 为 true 且通道正在放同一个声音时不重新播放
        /// </summary>
        public void PlayPeristSoundWithName(string key, string audioName, bool isLoop = false, bool checkSameAudio = false)
        {
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(audioName))
            {
                return;
            }
            AudioSource src;
            // A channel whose AudioSource was destroyed compares equal to null in Unity, so it is
            // rebuilt under the same key.
            if (!persistSources.TryGetValue(key, out src) || src == null)
            {
                // The object is named after the key and parented to this manager, so
                // ClearAllPersistSound can destroy it.
                GameObject go = new GameObject(key);
                go.transform.parent = transform;
                src = go.AddComponent<AudioSource>();
                persistSources[key] = src;
            }
            // Compares the current clip's name with audioName. A clip still loading is not
            // matched, because isPlaying and clip describe the old sound; a stopped source is
            // reloaded even when its clip matches.
            if (checkSameAudio && src.isPlaying && src.clip != null && src.clip.name == audioName)
            {
                return;
            }
            // Loop, mute and volume are set before the load so they already apply when the clip
            // starts.
            src.loop = isLoop;
            src.mute = BlSoundStop;
            src.volume = SoundVolume / 100f;
            // The source is stopped only when the load finishes, so the previous sound plays until
            // then.
            StartCoroutine(LoadAndPlay(src, audioName));
        }

        private IEnumerator LoadAndPlay(AudioSource src, string audioName)
        {
            // The request number is registered before the first yield, so a later call on the same
            // source replaces it. For example, requests 5 then 6 on one channel: when 5 finishes
            // the map holds 6, so clip 5 is dropped.
            int version = ++loadSerial;
            loadVersions[src] = version;
            AudioClip clip = null;
            // Without an asset bundle manager the clip stays null and the source is stopped and
            // cleared instead of played.
            AssetBundleManagerNew ab = GameManager.assetBundleNew;
            if (ab != null)
            {
                ABLoadInfo info = ab.CreateAudio(audioName, true, false, false);
                while (!info.IsDone)
                {
                    yield return null;
                }
                clip = info.objInst as AudioClip;
            }
            int current;
            // A missing entry means StopPersistAudio cancelled the request, and a different number
            // means a newer request exists; either way this result is discarded.
            if (!loadVersions.TryGetValue(src, out current) || current != version)
            {
                yield break;
            }
            // Removing the entry marks the source as no longer loading, which
            // IsPersistSoundPlaying checks.
            loadVersions.Remove(src);
            // The entry is removed before this check so it does not stay behind for a source
            // destroyed during the load.
            if (src == null)
            {
                yield break;
            }
            // Stops before swapping the clip. A null clip leaves the source stopped and empty, and
            // PlayMapMusics then ends its loop.
            src.Stop();
            src.clip = clip;
            if (clip != null)
            {
                src.Play();
            }
        }

        /// <summary>常驻通道上有（不循环的）声音正在加载或播放</summary>
        public bool IsPersistSoundPlaying()
        {
            foreach (KeyValuePair<string, AudioSource> kv in persistSources)
            {
                AudioSource src = kv.Value;
                // Looping channels do not count; any other channel counts while its load is
                // pending or its clip is playing.
                if (src != null && !src.loop && (loadVersions.ContainsKey(src) || src.isPlaying))
                {
                    return true;
                }
            }
            return false;
        }

        public void StopPersistAudio(string key)
        {
            AudioSource src;
            // Removing the version cancels a pending load, so its clip does not start after this
            // stop.
            if (persistSources.TryGetValue(key, out src) && src != null)
            {
                loadVersions.Remove(src);
                src.Stop();
            }
        }

        public void ClearAllPersistSound()
        {
            // loadVersions is not cleared here; a pending load then finds its source null and
            // exits without playing.
            foreach (KeyValuePair<string, AudioSource> kv in persistSources)
            {
                if (kv.Value != null)
                {
                    kv.Value.Stop();
                    Destroy(kv.Value.gameObject);
                }
            }
            persistSources.Clear();
        }

        /// <summary>
        /// 播放一次性音效：先从缓存取，没有则加载；放完回到动态缓存
        /// </summary>
        public void PlayAndCacheSoundWithName(string audioName, Transform parent = null, float startTime = 0f, Vector3 offset = default(Vector3))
        {
            // While sounds are muted, one-shots are not started at all rather than played
            // silently.
            if (string.IsNullOrEmpty(audioName) || BlSoundStop)
            {
                return;
            }
            StartCoroutine(PlayCached(audioName, parent, startTime, offset));
        }

        private IEnumerator PlayCached(string audioName, Transform parent, float startTime, Vector3 offset)
        {
            // The delay comes before the cache lookup, so the sound is fetched at the moment it
            // plays.
            if (startTime > 0f)
            {
                yield return new WaitForSeconds(startTime);
            }
            ObjectCacheManager cache = GameManager.objectCacheMgr;
            // A source from the cache is used with the clip it already has; only on a miss is the
            // clip loaded and a new object with an AudioSource built.
            AudioSource src = cache != null ? cache.SpawnAudio(audioName) : null;
            if (src == null)
            {
                AssetBundleManagerNew ab = GameManager.assetBundleNew;
                if (ab == null)
                {
                    yield break;
                }
                ABLoadInfo info = ab.CreateAudio(audioName, true, false, false);
                while (!info.IsDone)
                {
                    yield return null;
                }
                AudioClip clip = info.objInst as AudioClip;
                if (clip == null)
                {
                    yield break;
                }
                // The new object is named after the audio and stays at the root unless a parent is
                // given below.
                GameObject go = new GameObject(audioName);
                src = go.AddComponent<AudioSource>();
                src.clip = clip;
            }
            if (parent != null)
            {
                src.transform.parent = parent;
            }
            // The offset is a local position: relative to the parent when one is given, otherwise
            // world space.
            src.transform.localPosition = offset;
            src.volume = SoundVolume / 100f;
            src.loop = false;
            src.Play();
            playingSounds.Add(src);
            // Waits for the clip length and then hands the source back; a null clip gives a zero
            // wait.
            float length = src.clip != null ? src.clip.length : 0f;
            yield return new WaitForSeconds(length);
            playingSounds.Remove(src);
            // A source destroyed in the meantime is skipped. When DespawnAudio returns false, the
            // source goes into the dynamic cache under audioName.
            if (src != null && cache != null && !cache.DespawnAudio(src))
            {
                cache.AddAudioToDyCache(src, audioName);
            }
        }

        /// <summary>
        /// 暂停（stop 为 false）或恢复（stop 为 true）背景音乐：播放过场动画时暂停
        /// </summary>
        public void StopBackGroundMusic(bool stop)
        {
            if (musicSource == null)
            {
                return;
            }
            // With stop false only a playing source is paused. With stop true only a pause made
            // here is resumed, so a track not paused by this method is not restarted.
            if (!stop)
            {
                if (musicSource.isPlaying)
                {
                    musicSource.Pause();
                    musicPausedByMovie = true;
                }
            }
            else if (musicPausedByMovie)
            {
                musicPausedByMovie = false;
                musicSource.UnPause();
            }
        }

        /// <summary>
        /// 按地图表的场景音乐加载并轮流播放地图背景音乐
        /// </summary>
        public void LoadMapMusics(int mapid)
        {
            // The old playlist and source are cleared first, so a failed lookup below leaves no
            // music playing.
            DestroyMusic();
            if (SystemManager.database == null)
            {
                return;
            }
            MapInfoConfig info = SystemManager.database.GetMapInfo(mapid);
            if (info == null)
            {
                return;
            }
            // Empty names are skipped; if all three are empty, no source is created.
            string[] names = new string[] { info.sound1, info.sound2, info.sound3 };
            for (int i = 0; i < names.Length; i++)
            {
                if (!string.IsNullOrEmpty(names[i]))
                {
                    mapMusics.Add(names[i]);
                }
            }
            if (mapMusics.Count == 0)
            {
                return;
            }
            GameObject go = new GameObject("BackGroundMusic");
            go.transform.parent = transform;
            musicSource = go.AddComponent<AudioSource>();
            musicSource.mute = BlMusicStop;
            musicSource.volume = MusicVolume / 100f;
            // The index is reset so each map starts from its first track.
            mapMusicIndex = 0;
            StartCoroutine(PlayMapMusics(musicSource));
        }

        private IEnumerator PlayMapMusics(AudioSource src)
        {
            // Runs only while src is still the current music source. DestroyMusic or a new
            // LoadMapMusics replaces musicSource, so the old loop exits at its next check.
            while (src != null && src == musicSource && mapMusics.Count > 0)
            {
                string name = mapMusics[mapMusicIndex % mapMusics.Count];
                mapMusicIndex++;
                // Runs the load as a nested coroutine and waits until it finishes.
                yield return StartCoroutine(LoadAndPlay(src, name));
                // A failed load ends the playlist instead of moving on to the next track.
                if (src == null || src.clip == null)
                {
                    yield break;
                }
                // Polls once per frame until the track ends. While the music is paused, isPlaying
                // is false, but musicPausedByMovie keeps the loop waiting so the pause does not
                // advance to the next track.
                do
                {
                    yield return null;
                }
                while (src != null && (src.isPlaying || musicPausedByMovie));
            }
        }

        /// <summary>
        /// 停止并销毁当前地图的背景音乐
        /// </summary>
        public void DestroyMusic()
        {
            // Clearing the playlist and nulling musicSource each make a running PlayMapMusics loop
            // exit.
            mapMusics.Clear();
            musicPausedByMovie = false;
            if (musicSource != null)
            {
                musicSource.Stop();
                Destroy(musicSource.gameObject);
                musicSource = null;
            }
        }
    }
}
