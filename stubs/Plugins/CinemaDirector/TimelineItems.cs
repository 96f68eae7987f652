// Stand-in for the Cinema Director plug-in's timeline items (TimelineItem, CinemaGlobalEvent, CinemaGlobalAction),
// CutsceneItemAttribute, CutsceneTrigger and RevertInfo.
using System;
using System.Reflection;
using UnityEngine;

namespace CinemaDirector
{
    /// <summary>Names an item for the plug-in's editor menus; no effect at run time.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class CutsceneItemAttribute : Attribute
    {
        public CutsceneItemAttribute(string category, string label, params CutsceneItemGenre[] genres)
        {
            Category = category;
            Label = label;
            Genres = genres;
        }

        public CutsceneItemAttribute(string category, string label, Type requiredObjectType, params CutsceneItemGenre[] genres)
            : this(category, label, genres)
        {
            RequiredObjectType = requiredObjectType;
        }

        public string Category { get; private set; }
        public string Label { get; private set; }
        public CutsceneItemGenre[] Genres { get; private set; }
        public Type RequiredObjectType { get; private set; }
    }

    /// <summary>Something on a cutscene's timeline at a time (firetime, in seconds from the cutscene's start).</summary>
    public abstract class TimelineItem : MonoBehaviour
    {
        // serialized as the plug-in names it
        public float firetime;

        public float Firetime { get { return firetime; } set { firetime = value; } }

        /// <summary>When the item is over: its firetime, or for an action its firetime plus duration.</summary>
        public virtual float EndTime { get { return firetime; } }

        /// <summary>The cutscene the item belongs to.</summary>
        public Cutscene Cutscene { get { return GetComponentInParent<Cutscene>(); } }

        /// <summary>Called when the cutscene starts playing.</summary>
        public virtual void Initialize() { }

        /// <summary>Called when the cutscene stops.</summary>
        public virtual void Stop() { }
    }

    /// <summary>An instant on the timeline: Trigger runs once when the cutscene's time reaches the firetime.</summary>
    public abstract class CinemaGlobalEvent : TimelineItem
    {
        public abstract void Trigger();

        public virtual void Reverse() { }
    }

    /// <summary>A span on the timeline: Trigger at the firetime, UpdateTime each frame within, End at firetime + duration.</summary>
    public abstract class TimelineAction : TimelineItem
    {
        // serialized as the plug-in names it
        public float duration;

        public float Duration { get { return duration; } set { duration = value; } }

        public override float EndTime { get { return firetime + duration; } }
    }

    public abstract class CinemaGlobalAction : TimelineAction
    {
        public abstract void Trigger();

        /// <summary>time: seconds since the action's firetime.</summary>
        public virtual void UpdateTime(float time, float deltaTime) { }

        public abstract void End();

        public virtual void ReverseTrigger() { }

        public virtual void ReverseEnd() { }
    }

    /// <summary>Starts a cutscene: on Start (which runs when the trigger is first enabled), or when TriggerObject enters its trigger collider.</summary>
    public class CutsceneTrigger : MonoBehaviour
    {
        public StartMethod StartMethod;
        public Cutscene Cutscene;
        public GameObject TriggerObject;
        public string SkipButtonName = "Jump";
        public float TriggerDelay;

        bool hasTriggered;

        void Awake()
        {
            if (Cutscene == null) Cutscene = GetComponent<Cutscene>() ?? GetComponentInParent<Cutscene>() ?? GetComponentInChildren<Cutscene>();
            if (Cutscene != null) Cutscene.Optimize();
        }

        void Start()
        {
            if (StartMethod == StartMethod.OnStart) Fire();
        }

        void OnTriggerEnter(Collider other)
        {
            if (StartMethod == StartMethod.OnTrigger && other != null && other.gameObject == TriggerObject) Fire();
        }

        void Fire()
        {
            if (hasTriggered || Cutscene == null) return;
            hasTriggered = true;
            if (TriggerDelay > 0f) Invoke("PlayCutscene", TriggerDelay);
            else PlayCutscene();
        }

        void PlayCutscene()
        {
            if (Cutscene != null) Cutscene.Play();
        }
    }

    /// <summary>A member value to put back (Revert) when a cutscene ends.</summary>
    public class RevertInfo
    {
        readonly MonoBehaviour owner;
        readonly object instance;
        readonly string memberName;
        readonly object value;

        public RevertInfo(MonoBehaviour monoBehaviour, object obj, string memberName, object value)
        {
            owner = monoBehaviour;
            instance = obj;
            this.memberName = memberName;
            this.value = value;
        }

        public MonoBehaviour MonoBehaviour { get { return owner; } }

        public void Revert()
        {
            if (instance == null) return;
            Type t = instance.GetType();
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            PropertyInfo p = t.GetProperty(memberName, flags);
            if (p != null && p.CanWrite) { p.SetValue(instance, value, null); return; }
            FieldInfo f = t.GetField(memberName, flags);
            if (f != null) { f.SetValue(instance, value); return; }
            MethodInfo m = t.GetMethod(memberName, flags);
            if (m != null) m.Invoke(instance, value == null ? null : new object[] { value });
        }
    }
}
