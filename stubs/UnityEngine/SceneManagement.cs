// Stand-in for Unity's engine (UnityEngine.SceneManagement): scenes. Scene files are not written: loading a
// scene gives an empty scene (every root object not marked DontDestroyOnLoad is destroyed), at the end of the
// frame, as Unity does; then sceneLoaded is raised so the host can create what the scene held.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        readonly string m_Name;
        readonly int m_Index;
        internal Scene(string name, int index) { m_Name = name; m_Index = index; }
        public string name { get { return m_Name ?? ""; } }
        /// <summary>
        /// The path here is built from the name alone, unlike Unity, which gives the scene asset's
        /// real path.
        /// </summary>
        public string path { get { return "Assets/Scenes/" + name + ".unity"; } }
        public int buildIndex { get { return m_Index; } }
        public bool isLoaded { get { return m_Name != null; } }
        public bool IsValid() { return m_Name != null; }
        public int rootCount { get { return EngineLoop.Roots().Length; } }
        /// <summary>
        /// Gives every root object, whatever scene this value names, unlike Unity, which gives only
        /// this scene's roots.
        /// </summary>
        public GameObject[] GetRootGameObjects() { return EngineLoop.Roots(); }
        public static bool operator ==(Scene a, Scene b) { return a.m_Name == b.m_Name && a.m_Index == b.m_Index; }
        public static bool operator !=(Scene a, Scene b) { return !(a == b); }
        public override bool Equals(object o) { return o is Scene && this == (Scene)o; }
        public override int GetHashCode() { return m_Index; }
    }

    public static class SceneManager
    {
        /// <summary>Host-settable: scene names in build order (their build indexes); names loaded that are not in it
        /// are appended. The first is the scene the program starts in.</summary>
        public static readonly List<string> BuildScenes = new List<string> { "Boot" };

        static Scene s_Active;
        sealed class Pending { public string name; public LoadSceneMode mode; public AsyncOperation op; }
        static readonly List<Pending> s_Pending = new List<Pending>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>
        /// Always 1 here, unlike Unity, where each additive load raises the count of loaded scenes.
        /// </summary>
        public static int sceneCount { get { return 1; } }
        public static int sceneCountInBuildSettings { get { return BuildScenes.Count; } }

        public static Scene GetActiveScene()
        {
            if (!s_Active.IsValid()) s_Active = new Scene(BuildScenes.Count > 0 ? BuildScenes[0] : "Boot", 0);
            return s_Active;
        }

        static string NameOf(int index) { return index >= 0 && index < BuildScenes.Count ? BuildScenes[index] : "Scene" + index; }
        static int IndexOf(string name)
        {
            int i = BuildScenes.IndexOf(name);
            if (i < 0) { BuildScenes.Add(name); i = BuildScenes.Count - 1; }
            return i;
        }

        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }
        public static void LoadScene(int sceneBuildIndex) { LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadSceneAsync(NameOf(sceneBuildIndex), mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return LoadSceneAsync(NameOf(sceneBuildIndex), mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            s_Pending.Add(new Pending { name = sceneName, mode = mode, op = op });
            return op;
        }

        /// <summary>Called by EngineLoop at the end of each frame.</summary>
        internal static void ProcessPendingLoads()
        {
            while (s_Pending.Count > 0)
            {
                Pending p = s_Pending[0];
                if (!p.op.allowSceneActivation) { p.op.SetProgress(0.9f); return; }
                s_Pending.RemoveAt(0);
                // An additive load here only completes the operation and raises sceneLoaded,
                // whereas Unity adds a second loaded scene.
                if (p.mode == LoadSceneMode.Single)
                {
                    EngineLoop.ClearScene();
                    s_Active = new Scene(p.name, IndexOf(p.name));
                    Time.LevelLoaded();
                }
                p.op.Complete();
                UnityAction<Scene, LoadSceneMode> cb = sceneLoaded;
                if (cb != null) cb(new Scene(p.name, IndexOf(p.name)), p.mode);
            }
        }
    }
}
