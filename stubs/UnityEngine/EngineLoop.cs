// Stand-in for Unity's engine (UnityEngine): the player loop. The host calls EngineLoop.Frame(dt) once per
// frame; it drives the MonoBehaviour lifecycle (Awake/OnEnable on add or activation, Start before the first
// Update, FixedUpdate, Update, Invoke, coroutines, LateUpdate, end of frame, deferred Destroy, scene loads).
// Magic methods are found by reflection, private ones too, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        // ================= host API =================

        /// <summary>Runs one frame of <paramref name="deltaTime"/> seconds (scaled by Time.timeScale).</summary>
        public static void Frame(float deltaTime)
        {
            // Unlike Unity's player loop, a frame here has no physics, animation, input, rendering
            // or OnGUI step, so collision, trigger, render and GUI callbacks are never sent.
            Time.BeginFrame(deltaTime);
            s_EndPhaseDone = false;

            foreach (MonoBehaviour mb in LiveSnapshot())
                if (mb.m_OnEnabled && !mb.m_Started && !mb.m_Destroyed) RunStart(mb);

            s_FixedAccumulator += Time.deltaTime;
            int steps = 0;
            // At most five fixed steps run in one frame; Unity has no such count and bounds
            // fixed-step catch-up only through Time.maximumDeltaTime.
            while (s_FixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0 && steps < 5)
            {
                s_FixedAccumulator -= Time.fixedDeltaTime; steps++;
                Time.s_InFixedStep = true;
                try
                {
                    foreach (MonoBehaviour mb in LiveSnapshot()) if (mb.m_OnEnabled && mb.m_Started) CallMagic(mb, "FixedUpdate");
                    ResumeCoroutines(WaitFixed);
                }
                finally { Time.s_InFixedStep = false; }
            }
            // When the five-step cap is reached, the leftover time is dropped rather than carried
            // into the next frame.
            if (steps == 5) s_FixedAccumulator = 0;

            // Behaviours run in the order they joined the live list when enabled, and one that is
            // disabled and re-enabled joins again at the end; Unity also orders scripts by its
            // Script Execution Order settings.
            foreach (MonoBehaviour mb in LiveSnapshot()) if (mb.m_OnEnabled && mb.m_Started) CallMagic(mb, "Update");
            RunInvokes();
            ResumeCoroutines(WaitNextFrame);
            foreach (MonoBehaviour mb in LiveSnapshot()) if (mb.m_OnEnabled && mb.m_Started) CallMagic(mb, "LateUpdate");
            s_EndPhaseDone = true;
            ResumeCoroutines(WaitEndOfFrame);
            RunDestroyQueue();
            SceneManagement.SceneManager.ProcessPendingLoads();
            CompactLive();
        }

        /// <summary>Sends OnApplicationPause(paused) to every behaviour on an active object.</summary>
        public static void SendApplicationPause(bool paused) { Broadcast("OnApplicationPause", paused); }
        /// <summary>Sends OnApplicationFocus(focus) to every behaviour on an active object.</summary>
        public static void SendApplicationFocus(bool focus) { Broadcast("OnApplicationFocus", focus); }
        /// <summary>Sends OnApplicationQuit to every behaviour on an active object.</summary>
        public static void SendApplicationQuit() { Broadcast("OnApplicationQuit", null); }

        /// <summary>The scene's root objects, in order.</summary>
        public static GameObject[] Roots()
        {
            var list = new List<GameObject>(s_Roots.Count);
            foreach (Transform t in s_Roots) if (!t.m_GameObject.m_Destroyed) list.Add(t.m_GameObject);
            return list.ToArray();
        }

        /// <summary>Calls the method <paramref name="methodName"/> on each MonoBehaviour of <paramref name="go"/>, as
        /// GameObject.SendMessage does. Returns whether any component had it.</summary>
        public static bool SendMessage(GameObject go, string methodName, object value)
        {
            if (Object.IsNull(go)) return false;
            bool any = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed) continue;
                MethodInfo m = FindMethod(mb.GetType(), methodName, value);
                if (m == null) continue;
                any = true;
                object r = Call(m, mb, m.GetParameters().Length == 1 ? new[] { value } : null);
                IEnumerator e = r as IEnumerator;
                if (e != null) StartCoroutine(mb, e, methodName);
            }
            return any;
        }

        // ================= scene roots =================
        static readonly List<Transform> s_Roots = new List<Transform>();
        internal static void AddRoot(GameObject go) { if (!s_Roots.Contains(go.m_Transform)) s_Roots.Add(go.m_Transform); }
        internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go.m_Transform); }
        internal static List<Transform> RootTransforms(GameObject go) { return go.m_IsAsset ? null : s_Roots; }

        internal static IEnumerable<Object> EnumerateLive(Type type, bool includeInactive)
        {
            foreach (GameObject root in Roots())
                foreach (Object o in EnumerateTree(root, type, includeInactive)) yield return o;
        }
        static IEnumerable<Object> EnumerateTree(GameObject go, Type type, bool includeInactive)
        {
            if (go.m_Destroyed || (!includeInactive && !go.m_ActiveSelf)) yield break;
            if (type.IsInstanceOfType(go)) yield return go;
            foreach (Component c in go.m_Components.ToArray())
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            foreach (Transform t in go.m_Transform.m_Children.ToArray())
                foreach (Object o in EnumerateTree(t.m_GameObject, type, includeInactive)) yield return o;
        }

        // ================= lifecycle =================
        static List<MonoBehaviour> s_Live = new List<MonoBehaviour>();

        static MonoBehaviour[] LiveSnapshot() { return s_Live.ToArray(); }
        static void CompactLive()
        {
            if (s_Live.Count == 0) return;
            var keep = new List<MonoBehaviour>(s_Live.Count);
            foreach (MonoBehaviour mb in s_Live)
            {
                if (mb.m_OnEnabled && !mb.m_Destroyed) keep.Add(mb);
                else mb.m_InLive = false;
            }
            s_Live = keep;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (Object.IsNull(go) || type == null) return null;
            // Nothing here checks DisallowMultipleComponent, which in Unity stops a second
            // component of such a type from being added.
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
            {
                Debug.LogError("AddComponent: cannot add '" + type + "' to '" + go.name + "'");
                return null;
            }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (t != null && t != typeof(Transform) && go.GetComponent(t) == null) AddComponent(go, t);
            Component c = CreateComponent(go, type);
            if (c == null) return null;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) SyncBehaviour(mb);
            return c;
        }

        /// <summary>Creates and attaches a component without running any lifecycle method.</summary>
        internal static Component CreateComponent(GameObject go, Type type)
        {
            GameObject prev = Component.s_Constructing;
            Component.s_Constructing = go;
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
            finally { Component.s_Constructing = prev; }
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) Cloner.InitSerializedDefaults(mb);
            go.Attach(c);
            return c;
        }

        static bool IsLive(GameObject go) { return !go.m_IsAsset && !go.m_Destroyed && !go.m_Dying && go.activeInHierarchy; }

        /// <summary>Brings every behaviour under <paramref name="go"/> in line with its active/enabled state.</summary>
        internal static void SyncTree(GameObject go)
        {
            if (go.m_IsAsset || go.m_Destroyed || go.m_Dying) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null) SyncBehaviour(mb);
            }
            foreach (Transform t in go.m_Transform.m_Children.ToArray()) SyncTree(t.m_GameObject);
        }

        internal static void SyncBehaviour(MonoBehaviour mb)
        {
            GameObject go = mb.m_GameObject;
            if (mb.m_Destroyed || go == null || go.m_IsAsset || go.m_Dying) return;
            bool goActive = IsLive(go);
            if (goActive && !mb.m_Awoken)
            {
                mb.m_Awoken = true;
                CallMagic(mb, "Awake");
                if (mb.m_Destroyed) return;
                goActive = IsLive(go);
            }
            bool want = goActive && mb.enabled;
            if (want && !mb.m_OnEnabled)
            {
                mb.m_OnEnabled = true;
                if (!mb.m_InLive) { mb.m_InLive = true; s_Live.Add(mb); }
                CallMagic(mb, "OnEnable");
            }
            else if (!want && mb.m_OnEnabled)
            {
                mb.m_OnEnabled = false;
                CallMagic(mb, "OnDisable");
            }
            if (!goActive) StopCoroutines(mb, c => true);
        }

        static void RunStart(MonoBehaviour mb)
        {
            mb.m_Started = true;
            object r = CallMagic(mb, "Start");
            IEnumerator e = r as IEnumerator;
            if (e != null) StartCoroutine(mb, e, "Start");
        }

        internal static void SendTransformParentChanged(GameObject go)
        {
            if (go.m_IsAsset || go.m_Destroyed) return;
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour && ((MonoBehaviour)c).m_Awoken) CallMagic((MonoBehaviour)c, "OnTransformParentChanged");
        }

        static void Broadcast(string method, object arg)
        {
            foreach (Object o in EnumerateLive(typeof(MonoBehaviour), false))
            {
                MonoBehaviour mb = (MonoBehaviour)o;
                if (!mb.m_Awoken || mb.m_Destroyed) continue;
                MethodInfo m = FindMethod(mb.GetType(), method, arg);
                if (m != null) Call(m, mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
        }

        // ================= destroy =================
        struct PendingDestroy { public Object obj; public float time; }
        static readonly List<PendingDestroy> s_DestroyQueue = new List<PendingDestroy>();

        internal static void QueueDestroy(Object obj, float delay)
        {
            s_DestroyQueue.Add(new PendingDestroy { obj = obj, time = Time.time + Math.Max(0f, delay) });
        }

        static void RunDestroyQueue()
        {
            if (s_DestroyQueue.Count == 0) return;
            PendingDestroy[] due = s_DestroyQueue.FindAll(p => p.time <= Time.time).ToArray();
            s_DestroyQueue.RemoveAll(p => p.time <= Time.time);
            foreach (PendingDestroy p in due) if (!Object.IsNull(p.obj)) DestroyNow(p.obj);
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null) { DestroyGameObject(go); return; }
            if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
                return;
            }
            Component c = obj as Component;
            if (c != null) { DestroyComponent(c); return; }
            obj.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.m_OnEnabled) { mb.m_OnEnabled = false; CallMagic(mb, "OnDisable"); }
                if (mb.m_Awoken && !mb.m_Destroyed) CallMagic(mb, "OnDestroy");
                StopCoroutines(mb, x => true);
                CancelInvoke(mb, null);
            }
            c.m_Destroyed = true;
            if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.m_Destroyed || go.m_Dying) return;
            var all = new List<GameObject>();
            CollectTree(go, all);
            foreach (GameObject g in all) g.m_Dying = true;
            foreach (GameObject g in all)
                foreach (Component c in g.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && mb.m_OnEnabled) { mb.m_OnEnabled = false; CallMagic(mb, "OnDisable"); }
                }
            foreach (GameObject g in all)
                foreach (Component c in g.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && mb.m_Awoken && !mb.m_Destroyed) CallMagic(mb, "OnDestroy");
                }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null) { StopCoroutines(mb, x => true); CancelInvoke(mb, null); }
                    c.m_Destroyed = true;
                }
                g.m_Destroyed = true;
            }
            Transform t = go.m_Transform;
            if (t.m_Parent != null) { t.m_Parent.m_Children.Remove(t); t.m_Parent = null; }
            else RemoveRoot(go);
        }

        static void CollectTree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform t in go.m_Transform.m_Children.ToArray()) CollectTree(t.m_GameObject, all);
        }

        /// <summary>Destroys every root object not marked DontDestroyOnLoad (a new, empty scene).</summary>
        internal static void ClearScene()
        {
            foreach (GameObject root in Roots())
                if (!root.m_DontDestroyOnLoad) DestroyNow(root);
        }

        // ================= reflection =================
        static readonly Dictionary<(Type, string, Type), MethodInfo> s_MethodCache = new Dictionary<(Type, string, Type), MethodInfo>();

        /// <summary>Finds an instance method by name (any visibility, base classes too) taking no argument, or one
        /// argument that <paramref name="arg"/> fits.</summary>
        internal static MethodInfo FindMethod(Type type, string name, object arg)
        {
            var key = (type, name, arg == null ? null : arg.GetType());
            MethodInfo found;
            lock (s_MethodCache)
                if (s_MethodCache.TryGetValue(key, out found)) return found;
            MethodInfo zero = null, one = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 && zero == null) zero = m;
                    else if (ps.Length == 1 && one == null && arg != null && ps[0].ParameterType.IsInstanceOfType(arg)) one = m;
                    else if (ps.Length == 1 && one == null && arg == null && !ps[0].ParameterType.IsValueType) one = m;
                }
                if (zero != null || one != null) break;
            }
            found = arg == null ? (zero ?? one) : (one ?? zero);
            lock (s_MethodCache) s_MethodCache[key] = found;
            return found;
        }

        internal static object Call(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
        }

        static object CallMagic(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, null);
            if (m == null || m.GetParameters().Length != 0) return null;
            return Call(m, mb, null);
        }

        // ================= coroutines =================
        internal const int WaitNextFrame = 0, WaitSeconds = 1, WaitEndOfFrame = 2, WaitFixed = 3, WaitCoroutine = 4, WaitCustom = 5, WaitAsync = 6, WaitRealtime = 7;
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static bool s_EndPhaseDone;
        static float s_FixedAccumulator;

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (Object.IsNull(owner) || owner.m_GameObject == null || !IsLive(owner.m_GameObject))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + (Object.IsNull(owner) ? "null" : owner.name) + "' is inactive!");
                return null;
            }
            return Begin(owner, routine, methodName);
        }

        static Coroutine Begin(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        /// <summary>Runs the coroutine to its next yield. A coroutine that yields goes to the end of the queue: each
        /// phase resumes the waiting ones in the order they yielded, as Unity does (a coroutine started from another
        /// one and yielding first is resumed first).</summary>
        static void Step(Coroutine c)
        {
            Advance(c);
            if (!c.m_Done && s_Coroutines.Remove(c)) s_Coroutines.Add(c);
        }

        static void Advance(Coroutine c)
        {
            while (!c.m_Done)
            {
                bool more;
                try { more = c.m_Routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(c); return; }
                if (c.m_Done) return;
                if (!more) { Finish(c); return; }
                object y = c.m_Routine.Current;
                c.m_WaitOn = null;
                c.m_WaitFrame = Time.frameCount;
                if (y == null) { c.m_WaitKind = WaitNextFrame; return; }
                if (y is WaitForSeconds) { c.m_WaitKind = WaitSeconds; c.m_WaitUntil = Time.time + ((WaitForSeconds)y).m_Seconds; return; }
                if (y is WaitForEndOfFrame) { c.m_WaitKind = WaitEndOfFrame; if (!s_EndPhaseDone) c.m_WaitFrame--; return; }
                if (y is WaitForFixedUpdate) { c.m_WaitKind = WaitFixed; return; }
                Coroutine other = y as Coroutine;
                if (other != null)
                {
                    if (other.m_Done) continue;
                    WaitFor(c, other); return;
                }
                if (y is CustomYieldInstruction) { c.m_WaitKind = WaitCustom; c.m_WaitOn = y; return; }
                if (y is AsyncOperation) { c.m_WaitKind = WaitAsync; c.m_WaitOn = y; return; }
                IEnumerator nested = y as IEnumerator;
                if (nested != null)
                {
                    Coroutine child = Begin(c.m_Owner, nested, null);
                    if (child.m_Done) continue;
                    c.m_Child = child;
                    WaitFor(c, child); return;
                }
                c.m_WaitKind = WaitNextFrame;
                return;
            }
        }

        static void WaitFor(Coroutine c, Coroutine other)
        {
            c.m_WaitKind = WaitCoroutine;
            c.m_WaitOn = other;
            if (other.m_Waiters == null) other.m_Waiters = new List<Coroutine>();
            other.m_Waiters.Add(c);
        }

        static void Finish(Coroutine c)
        {
            if (c.m_Done) return;
            c.m_Done = true;
            List<Coroutine> waiters = c.m_Waiters;
            c.m_Waiters = null;
            if (waiters == null) return;
            foreach (Coroutine w in waiters)
                if (!w.m_Done && w.m_WaitOn == c) { w.m_Child = null; Step(w); }
        }

        static bool Ready(Coroutine c, int phase)
        {
            switch (c.m_WaitKind)
            {
                case WaitNextFrame: return phase == WaitNextFrame && Time.frameCount > c.m_WaitFrame;
                case WaitSeconds: return phase == WaitNextFrame && Time.frameCount > c.m_WaitFrame && Time.time >= c.m_WaitUntil;
                case WaitEndOfFrame: return phase == WaitEndOfFrame && Time.frameCount > c.m_WaitFrame;
                case WaitFixed: return phase == WaitFixed && Time.frameCount > c.m_WaitFrame;
                case WaitCoroutine: return phase == WaitNextFrame && ((Coroutine)c.m_WaitOn).m_Done;
                case WaitCustom: return phase == WaitNextFrame && !((CustomYieldInstruction)c.m_WaitOn).keepWaiting;
                case WaitAsync: return phase == WaitNextFrame && ((AsyncOperation)c.m_WaitOn).isDone;
            }
            return false;
        }

        static void ResumeCoroutines(int phase)
        {
            if (s_Coroutines.Count == 0) return;
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (Object.IsNull(c.m_Owner)) { Stop(c); continue; }
                bool ready;
                try { ready = Ready(c, phase); }
                catch (Exception e) { Debug.LogException(e); Stop(c); continue; }
                if (ready) Step(c);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        static void Stop(Coroutine c)
        {
            if (c.m_Done) return;
            c.m_Done = true;
            if (c.m_Child != null) Stop(c.m_Child);
            c.m_Waiters = null;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (!c.m_Done && c.m_Owner == (object)owner && match(c)) Stop(c);
        }

        // ================= Invoke =================
        sealed class InvokeEntry { public MonoBehaviour owner; public string method; public float time; public float rate; public int frame; public bool cancelled; }
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            s_Invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time, rate = rate, frame = Time.frameCount });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (e.owner == (object)owner && (method == null || e.method == method)) e.cancelled = true;
            s_Invokes.RemoveAll(e => e.cancelled);
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (!e.cancelled && e.owner == (object)owner && (method == null || e.method == method)) return true;
            return false;
        }
        static void RunInvokes()
        {
            if (s_Invokes.Count == 0) return;
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.cancelled) continue;
                if (Object.IsNull(e.owner)) { e.cancelled = true; continue; }
                if (Time.frameCount <= e.frame || Time.time < e.time) continue;
                if (e.rate >= 0) { e.time += Math.Max(e.rate, 0f); e.frame = Time.frameCount; }
                else e.cancelled = true;
                MethodInfo m = FindMethod(e.owner.GetType(), e.method, null);
                if (m == null || m.GetParameters().Length != 0)
                {
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                    e.cancelled = true;
                    continue;
                }
                Call(m, e.owner, null);
            }
            s_Invokes.RemoveAll(x => x.cancelled);
        }
    }
}
