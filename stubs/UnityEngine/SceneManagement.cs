// Stand-in for the Unity engine's scene management (not Unity itself). Engine scenes are not
// written: loading a scene builds the root objects of the prefab Prefabs/<scene name> when there is
// one (its children become the scene's roots), else an empty scene. A single load destroys the
// objects of the scenes before it except those kept by DontDestroyOnLoad; an async load completes
// at the start of the next frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;
        internal Action m_Work;
        public AsyncOperation() { }
        public bool isDone { get { return m_Done; } }
        public event Action<AsyncOperation> completed;
        internal void Complete() { m_Work?.Invoke(); m_Done = true; completed?.Invoke(this); }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal int m_Handle;
        internal Scene(int handle) { m_Handle = handle; }
        public string name { get { return SceneManager.Get(m_Handle)?.name; } }
        public bool isLoaded { get { return SceneManager.Get(m_Handle)?.loaded ?? false; } }
        public bool IsValid() { return SceneManager.Get(m_Handle) != null; }
        public GameObject[] GetRootGameObjects() { return SceneManager.Get(m_Handle)?.roots.ToArray() ?? new GameObject[0]; }
        public override bool Equals(object o) { return o is Scene s && s.m_Handle == m_Handle; }
        public override int GetHashCode() { return m_Handle; }
    }

    public static class SceneManager
    {
        internal class SceneData { public int handle; public string name; public bool loaded; public readonly List<GameObject> roots = new List<GameObject>(); }

        const int DontDestroyHandle = -1;
        static readonly List<SceneData> s_Scenes = new List<SceneData>();
        static readonly SceneData s_DontDestroy = new SceneData { handle = DontDestroyHandle, name = "DontDestroyOnLoad", loaded = true };
        static readonly List<AsyncOperation> s_Pending = new List<AsyncOperation>();
        static int s_NextHandle = 1;
        static int s_Active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;

        static SceneManager() { Reset(); }

        internal static void Reset()
        {
            s_Scenes.Clear();
            s_DontDestroy.roots.Clear();
            s_Pending.Clear();
            SceneData first = new SceneData { handle = s_NextHandle++, name = "", loaded = true };
            s_Scenes.Add(first);
            s_Active = first.handle;
        }

        internal static SceneData Get(int handle)
        {
            if (handle == DontDestroyHandle) return s_DontDestroy;
            return s_Scenes.FirstOrDefault(s => s.handle == handle);
        }

        internal static IEnumerable<GameObject> AllRoots()
        {
            foreach (GameObject g in s_DontDestroy.roots.ToArray()) yield return g;
            foreach (SceneData s in s_Scenes.ToArray()) foreach (GameObject g in s.roots.ToArray()) yield return g;
        }
        internal static IEnumerable<GameObject> AllSceneObjects()
        {
            foreach (GameObject r in AllRoots()) foreach (GameObject g in Walk(r)) yield return g;
        }
        static IEnumerable<GameObject> Walk(GameObject g)
        {
            yield return g;
            foreach (Transform t in g.transform.m_Children.ToArray()) foreach (GameObject c in Walk(t.gameObject)) yield return c;
        }

        internal static void AddRoot(GameObject go)
        {
            if (go.m_Scene == 0 || Get(go.m_Scene) == null) go.m_Scene = s_Active;
            SceneData s = Get(go.m_Scene);
            if (!s.roots.Contains(go)) s.roots.Add(go);
            go.transform.SetSceneRecursive(go.m_Scene);
        }
        internal static void RemoveRoot(GameObject go)
        {
            Get(go.m_Scene)?.roots.Remove(go);
        }
        internal static void MoveToDontDestroy(GameObject go)
        {
            if (go.m_IsAsset || go.m_Scene == DontDestroyHandle) return;
            RemoveRoot(go);
            go.m_Scene = DontDestroyHandle;
            s_DontDestroy.roots.Add(go);
            go.transform.SetSceneRecursive(DontDestroyHandle);
        }

        public static int sceneCount { get { return s_Scenes.Count; } }
        public static Scene GetActiveScene() { return new Scene(s_Active); }
        public static Scene GetSceneAt(int index) { return new Scene(s_Scenes[index].handle); }
        public static Scene GetSceneByName(string name)
        {
            SceneData s = s_Scenes.FirstOrDefault(x => x.name == name);
            return new Scene(s?.handle ?? 0);
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        /// <summary>
        /// The load runs at once inside this call. Unity's LoadScene finishes loading in the next
        /// frame, so here the code that follows the call already sees the new scene and its
        /// objects.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) { DoLoad(sceneName, mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            op.m_Work = () => DoLoad(sceneName, mode);
            s_Pending.Add(op);
            return op;
        }
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            // Unity refuses to unload the last loaded scene. This stub has no such check, so
            // unloading it leaves the scene list empty while the active handle still names the
            // removed scene.
            if (!scene.IsValid()) return null;
            AsyncOperation op = new AsyncOperation();
            op.m_Work = () => Unload(Get(scene.m_Handle));
            s_Pending.Add(op);
            return op;
        }

        internal static void CompletePending()
        {
            foreach (AsyncOperation op in s_Pending.ToList()) { s_Pending.Remove(op); op.Complete(); }
        }

        static void Unload(SceneData s)
        {
            if (s == null) return;
            foreach (GameObject g in s.roots.ToList()) g.DestroyNow();
            s_Scenes.Remove(s);
            if (s_Active == s.handle && s_Scenes.Count > 0) s_Active = s_Scenes[0].handle;
            sceneUnloaded?.Invoke(new Scene(s.handle));
        }

        static void DoLoad(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                EngineLoop.ProcessDestroys();
                foreach (SceneData old in s_Scenes.ToList()) Unload(old);
            }
            SceneData s = new SceneData { handle = s_NextHandle++, name = sceneName, loaded = true };
            s_Scenes.Add(s);
            if (mode == LoadSceneMode.Single) s_Active = s.handle;
            GameObject prefab = Resources.Load<GameObject>("Prefabs/" + sceneName);
            if (prefab != null)
            {
                int active = s_Active;
                s_Active = s.handle;
                GameObject container = Cloner.CloneSuspended(prefab);
                List<GameObject> roots = new List<GameObject>();
                EngineLoop.Suspend();
                try
                {
                    foreach (Transform t in container.transform.m_Children.ToArray())
                    {
                        t.SetParent(null, true);
                        roots.Add(t.gameObject);
                    }
                    container.DestroyNow();
                }
                finally { EngineLoop.Resume(); }
                s_Active = active;
                foreach (GameObject r in roots) EngineLoop.UpdateActivation(r);
            }
            sceneLoaded?.Invoke(new Scene(s.handle), mode);
        }
    }
}
