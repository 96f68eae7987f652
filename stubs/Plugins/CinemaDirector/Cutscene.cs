// Stand-in for the Cinema Director plug-in's Cutscene: plays its timeline, firing the events and actions found under it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CinemaDirector
{
    public class CutsceneEventArgs : EventArgs
    {
    }

    public class ShotEventArgs : EventArgs
    {
    }

    /// <summary>A cutscene. Its items are the TimelineItems (CinemaGlobalEvent, CinemaGlobalAction) on active objects
    /// under it, taken in firetime order when it starts playing; while Playing, its time runs each frame in Update.</summary>
    public class Cutscene : MonoBehaviour, IOptimizable
    {
        public enum CutsceneState
        {
            Inactive,
            Playing,
            PreviewPlaying,
            Scrubbing,
            Paused,
        }

        // serialized as the plug-in names them; duration 0 = until the last item has fired and ended
        public float duration;
        public float playbackSpeed = 1f;
        public bool isSkippable = true;
        public bool isLooping;
        public bool canOptimize = true;

        float runningTime;
        CutsceneState state = CutsceneState.Inactive;
        TimelineItem[] items;
        // per item: event fired / action started; action ended
        bool[] started;
        bool[] ended;

        public event CutsceneHandler CutsceneStarted;
        public event CutsceneHandler CutsceneFinished;
        public event CutsceneHandler CutscenePaused;

        public CutsceneState State { get { return state; } }
        public float RunningTime { get { return runningTime; } set { runningTime = value; } }
        public float PlaybackSpeed { get { return playbackSpeed; } set { playbackSpeed = value; } }
        public bool IsSkippable { get { return isSkippable; } set { isSkippable = value; } }
        public bool IsLooping { get { return isLooping; } set { isLooping = value; } }
        public bool CanOptimize { get { return canOptimize; } set { canOptimize = value; } }

        public float Duration
        {
            get
            {
                if (duration > 0f) return duration;
                float end = 0f;
                foreach (TimelineItem item in Items) end = Mathf.Max(end, item.EndTime);
                return end;
            }
            set { duration = value; }
        }

        /// <summary>The items in firetime order (hierarchy order for equal times).</summary>
        public TimelineItem[] Items
        {
            get
            {
                if (items == null) Optimize();
                return items;
            }
        }

        /// <summary>Takes the items now under the cutscene.</summary>
        public void Optimize()
        {
            // Unlike Cinema Director, which reaches its items through the cutscene's track groups
            // and their tracks, this stub takes every TimelineItem on the active objects under it
            // as one list.
            items = GetComponentsInChildren<TimelineItem>().OrderBy(i => i.Firetime).ToArray();
            started = new bool[items.Length];
            ended = new bool[items.Length];
        }

        /// <summary>Starts from the beginning when inactive, resumes when paused.</summary>
        public void Play()
        {
            if (state == CutsceneState.Paused)
            {
                state = CutsceneState.Playing;
                return;
            }
            if (state == CutsceneState.Playing) return;
            Optimize();
            runningTime = 0f;
            foreach (TimelineItem item in items) item.Initialize();
            state = CutsceneState.Playing;
            if (CutsceneStarted != null) CutsceneStarted(this, new CutsceneEventArgs());
            // items at time 0 fire on play, as the plug-in's first update does
            Advance(0f);
        }

        public void Pause()
        {
            if (state != CutsceneState.Playing) return;
            state = CutsceneState.Paused;
            if (CutscenePaused != null) CutscenePaused(this, new CutsceneEventArgs());
        }

        /// <summary>Jumps to the end: actions under way end, events not reached are not fired; then it finishes.</summary>
        public void Skip()
        {
            if (!isSkippable || state == CutsceneState.Inactive) return;
            runningTime = Duration;
            Finish();
        }

        /// <summary>Stops and rewinds: actions under way end, every item stops; finished is raised if it was running.</summary>
        public void Stop()
        {
            bool wasActive = state != CutsceneState.Inactive;
            if (wasActive) EndRunningActions();
            state = CutsceneState.Inactive;
            runningTime = 0f;
            if (items != null)
                foreach (TimelineItem item in items)
                    if (item != null) item.Stop();
            if (wasActive && CutsceneFinished != null) CutsceneFinished(this, new CutsceneEventArgs());
        }

        void Update()
        {
            if (state == CutsceneState.Playing) UpdateCutscene(Time.deltaTime * playbackSpeed);
        }

        /// <summary>Runs the cutscene's time by deltaTime: fires the events and starts, updates and ends the actions
        /// whose times are passed. An item that pauses or stops the cutscene holds the time at its firetime.</summary>
        public void UpdateCutscene(float deltaTime)
        {
            if (state != CutsceneState.Playing) return;
            runningTime += deltaTime;
            if (!Advance(deltaTime)) return;
            if (runningTime >= Duration)
            {
                if (isLooping)
                {
                    EndRunningActions();
                    state = CutsceneState.Inactive;
                    Play();
                }
                else Finish();
            }
        }

        // false when an item paused or stopped the cutscene
        bool Advance(float deltaTime)
        {
            TimelineItem[] list = Items;
            for (int i = 0; i < list.Length; i++)
            {
                TimelineItem item = list[i];
                if (item == null || ended[i]) continue;
                CinemaGlobalEvent ev = item as CinemaGlobalEvent;
                CinemaGlobalAction action = item as CinemaGlobalAction;
                if (!started[i])
                {
                    if (item.Firetime > runningTime) continue;
                    started[i] = true;
                    if (ev != null) { ended[i] = true; ev.Trigger(); }
                    else if (action != null) action.Trigger();
                    if (state != CutsceneState.Playing)
                    {
                        if (state == CutsceneState.Paused) runningTime = item.Firetime;
                        return false;
                    }
                }
                else if (action != null && runningTime < action.EndTime)
                {
                    action.UpdateTime(runningTime - action.Firetime, deltaTime);
                }
                if (action != null && !ended[i] && runningTime >= action.EndTime)
                {
                    ended[i] = true;
                    action.End();
                }
            }
            return true;
        }

        void EndRunningActions()
        {
            if (items == null) return;
            for (int i = 0; i < items.Length; i++)
            {
                CinemaGlobalAction action = items[i] as CinemaGlobalAction;
                if (action != null && started[i] && !ended[i])
                {
                    ended[i] = true;
                    action.End();
                }
            }
        }

        void Finish()
        {
            EndRunningActions();
            state = CutsceneState.Inactive;
            if (CutsceneFinished != null) CutsceneFinished(this, new CutsceneEventArgs());
        }
    }
}
