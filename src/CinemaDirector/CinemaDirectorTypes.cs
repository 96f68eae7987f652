/*
 * Declares shared cutscene types: event handler delegates for cutscenes and shots, enums for item
 * genres, track genres, playback and revert modes, and interfaces that tracks and items implement.
 * The interfaces only state contracts. An actor track exposes one Transform, a multi-actor track a
 * list, and optimizable, bakeable and revertable items expose the matching operation. The types
 * hold no state of their own and require no order of calls.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CinemaDirector
{
    public enum ActiveType
    {
        enable = 0,
        disable = 1,
    }

    /// <summary>
    /// The handler receives the sender as plain object, so a handler must cast it before using it
    /// as a cutscene.
    /// </summary>
    public delegate void CutsceneHandler(object sender, CutsceneEventArgs e);

    public enum CutsceneItemGenre
    {
        ActorItem = 0,
        AudioClipItem = 1,
        CameraShot = 2,
        CurveClipItem = 3,
        GlobalItem = 4,
        MecanimItem = 5,
        MultiActorCurveClipItem = 6,
        TransformItem = 7,
        ComponentItem = 8,
    }

    public interface IActorTrack
    {
        Transform Actor { get; }
    }

    public interface IMultiActorTrack
    {
        List<Transform> Actors { get; }
    }

    /// <summary>
    /// Internal, so only code in this assembly can implement or call it; CanOptimize is settable as
    /// well as readable.
    /// </summary>
    internal interface IOptimizable
    {
        bool CanOptimize { get; set; }

        void Optimize();
    }

    public enum PlaybackMode
    {
        Disabled = 0,
        Runtime = 1,
        EditMode = 2,
        /// <summary>
        /// RuntimeAndEdit is 3, which equals Runtime (1) OR EditMode (2) bitwise, though the enum
        /// carries no Flags attribute.
        /// </summary>
        RuntimeAndEdit = 3,
    }

    public enum PropertyTypeInfo
    {
        Color = 0,
        Double = 1,
        Float = 2,
        Int = 3,
        Long = 4,
        /// <summary>
        /// None is 5, not 0, so a default-initialized field of this type reads as Color rather than
        /// None.
        /// </summary>
        None = 5,
        Quaternion = 6,
        Vector2 = 7,
        Vector3 = 8,
        Vector4 = 9,
    }

    public enum RevertMode
    {
        Revert = 0,
        Finalize = 1,
    }

    public delegate void ShotBeginsEventHandler(object sender, ShotEventArgs e);

    public delegate void ShotEndsEventHandler(object sender, ShotEventArgs e);

    public enum StartMethod
    {
        OnStart = 0,
        OnTrigger = 1,
        None = 2,
    }

    public enum TimelineTrackGenre
    {
        GlobalTrack = 0,
        ActorTrack = 1,
        MultiActorTrack = 2,
        CharacterTrack = 3,
        ShotTrack = 4,
    }

    public enum goType
    {
        joyStick = 0,
        normal = 1,
        findbyName = 2,
        findByMid = 3,
    }
}

namespace CinemaDirector.Helpers
{
    internal interface IBakeable
    {
        void Bake();
    }

    /// <summary>
    /// Keeps separate revert modes for the editor and for runtime, and CacheState returns an array
    /// of RevertInfo entries.
    /// </summary>
    internal interface IRevertable
    {
        RevertMode EditorRevertMode { get; set; }

        RevertMode RuntimeRevertMode { get; set; }

        RevertInfo[] CacheState();
    }
}
