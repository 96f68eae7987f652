/*
 * Keeps one scene-wide effect object that times a map-change distortion and runs a sub-camera,
 * which turns the free-look camera onto a boss for a set time and then returns it. Instance
 * creates a host GameObject with the component when none is live, and Awake and OnDestroy keep the
 * static reference pointing at the live component. The map-change effect is only an end timestamp:
 * MapChangeCameraEff sets it, IsPlayingMapChangeEff reads it, and Update resets it once it has
 * passed. Update also ticks SubCamera every frame, so a boss shot ends only while this component
 * is updating.
 */
using System;
using UnityEngine;

/// <summary>
/// 相机特效：换图时的扭曲效果，BOSS 镜头（SubCamera）
/// </summary>
public class CameraEffectManager : MonoBehaviour
{
    private static CameraEffectManager _instance;

    /// <summary>
    /// Lazy accessor. When no instance is live, the first call builds a host object. AddComponent
    /// runs Awake, which assigns _instance to the same component, so both assignments agree.
    /// </summary>
    public static CameraEffectManager Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("CameraEffectManager");
                _instance = go.AddComponent<CameraEffectManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Plain object, not a component. It advances only when this manager's Update calls its Update.
    /// </summary>
    public CameraEffect.SubCameraEffect SubCamera = new CameraEffect.SubCameraEffect();

    /// <summary>
    /// End time in Time.time seconds, where -1 means idle. A positive value that is already past
    /// counts as not playing, even before Update resets it.
    /// </summary>
    private float mapChangeEffEnd = -1f;

    /// <summary>换图扭曲效果正在播放</summary>
    public bool IsPlayingMapChangeEff
    {
        get { return mapChangeEffEnd > 0 && Time.time < mapChangeEffEnd; }
    }

    void Awake()
    {
        _instance = this;
    }

    void OnDestroy()
    {
        // Clears the static slot only while it still points at this component, so destroying a
        // second copy leaves the live reference alone.
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>播放换图扭曲效果 time 秒</summary>
    public void MapChangeCameraEff(float time = 1f)
    {
        // A later call restarts the window rather than extending it. For example, at Time.time 10
        // with time 1 the effect ends at 11, and a time of 0 or less reads as not playing at once.
        mapChangeEffEnd = Time.time + time;
    }

    void Update()
    {
        if (mapChangeEffEnd > 0 && Time.time >= mapChangeEffEnd)
        {
            mapChangeEffEnd = -1f;
        }
        SubCamera.Update();
    }
}

namespace CameraEffect
{
    /// <summary>
    /// BOSS 镜头：相机转去对着 BOSS（播放它的动作）一段时间，再回到主角
    /// </summary>
    public class SubCameraEffect
    {
        /// <summary>锁定 BOSS 播放动作时，镜头停留的时间（秒）</summary>
        public float lockTime = 2f;

        /// <summary>
        /// Time.time at which the boss shot ends, or -1 when no shot is showing. IsShowing and
        /// Update both test this value.
        /// </summary>
        private float endTime = -1f;
        private Action onDone;
        /// <summary>
        /// Kept per shot so that Update leaves the joystick hidden when the shot was started for
        /// the tutorial.
        /// </summary>
        private bool lockedWhileTutorial;
        /// <summary>
        /// Filled when the boss is not yet available, so a later LockBoss call for the same mid can
        /// take back the callback and tutorial flag.
        /// </summary>
        private uint pendingLockMid;
        private Action pendingLockDone;
        private bool pendingLockTutorial;

        public bool IsShowing
        {
            get { return endTime > 0; }
        }

        /// <summary>锁定 BOSS（怪物表 mid）并播放它的动作 animId；forTutorial 为新手引导里调用</summary>
        public void LockBoss(uint mid, int animId, Action done = null, bool forTutorial = false)
        {
            // If the boss is missing or has no cached transform, mid and animId go to
            // MonsterManager. The callback and tutorial flag are parked in the pending fields
            // instead of running.
            BaseController boss = MonsterManager.Instance != null ? MonsterManager.Instance.GetMonsterByMid(mid) : null;
            if (boss == null || boss.CacheTrans == null)
            {
                if (MonsterManager.Instance != null)
                {
                    MonsterManager.Instance.AddLockBossAction(mid, animId);
                }
                pendingLockMid = mid;
                pendingLockDone = done;
                pendingLockTutorial = forTutorial;
                return;
            }
            // A repeat call for the same mid that has no callback of its own adopts the parked
            // callback and flag, then clears them so a further repeat does not reuse them.
            if ((pendingLockDone != null || pendingLockTutorial) && pendingLockMid == mid && done == null)
            {
                done = pendingLockDone;
                forTutorial = pendingLockTutorial;
                pendingLockDone = null;
                pendingLockTutorial = false;
            }
            if (boss.AnimState != null)
            {
                boss.AnimState.SetAction(animId);
            }
            // The duration is lockTime, not a value from the caller.
            Show(boss, lockTime, done, forTutorial);
        }

        /// <summary>镜头给 BOSS（怪物表 mid）time 秒</summary>
        public void BossShowCamera(uint mid, float time, Action done = null, bool forTutorial = false)
        {
            BaseController boss = MonsterManager.Instance != null ? MonsterManager.Instance.GetMonsterByMid(mid) : null;
            // Unlike LockBoss, done is not kept when the boss is missing; only mid and time are
            // passed on.
            if (boss == null || boss.CacheTrans == null)
            {
                if (MonsterManager.Instance != null)
                {
                    MonsterManager.Instance.AddBossshowcamAction(mid, time);
                }
                return;
            }
            Show(boss, time, done, forTutorial);
        }

        private void Show(BaseController boss, float time, Action done, bool forTutorial)
        {
            // With no free-look camera there is nothing to move, so the callback runs at once and
            // no timer starts.
            if (FreeLookCam.Instance == null)
            {
                if (done != null)
                {
                    done();
                }
                return;
            }
            FreeLookCam.Instance.ChangeTarget(boss.CacheTrans);
            FreeLookCam.Instance.CanRotate = false;
            // A Show during a running shot replaces the end time and callback, so the earlier
            // callback is not invoked.
            endTime = Time.time + time;
            onDone = done;
            lockedWhileTutorial = forTutorial;
            if (WorldManager.Instance != null)
            {
                WorldManager.Instance.ShowJoyStick(false);
            }
        }

        public void Update()
        {
            // Returns until the end time passes. endTime is reset before the camera is restored,
            // so a callback can start a new shot without it being cancelled.
            if (endTime < 0 || Time.time < endTime)
            {
                return;
            }
            endTime = -1f;
            if (FreeLookCam.Instance != null)
            {
                FreeLookCam.Instance.InitFollowTaregt();
                FreeLookCam.Instance.CanRotate = true;
            }
            if (WorldManager.Instance != null && !lockedWhileTutorial)
            {
                WorldManager.Instance.ShowJoyStick(true);
            }
            // The callback is detached before it runs, so a Show started inside it keeps its own
            // callback.
            Action act = onDone;
            onDone = null;
            if (act != null)
            {
                act();
            }
        }
    }
}
