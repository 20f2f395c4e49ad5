// Stand-in for the Unity engine's player loop (not Unity itself). EngineLoop is the one call beyond
// Unity's API: the host steps frames with it and sets the folders and screen. A frame runs as Unity
// runs it: Start before the first Update, FixedUpdate, Update, due Invokes and coroutines,
// LateUpdate, end-of-frame coroutines, then the objects destroyed during the frame go.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        class InvokeEntry { public MonoBehaviour owner; public string method; public float time; public float repeat; }

        static readonly List<Object> s_DestroyQueue = new List<Object>();
        static readonly List<KeyValuePair<float, Object>> s_TimedDestroys = new List<KeyValuePair<float, Object>>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static int s_Suspend;
        internal static bool BuildingAsset;

        /// <summary>While set, objects are being assembled (a prefab or a clone) and get no messages yet.</summary>
        internal static bool Suspended { get { return s_Suspend > 0; } }
        internal static void Suspend() { s_Suspend++; }
        internal static void Resume() { s_Suspend--; }

        /// <summary>Folder that Resources.Load reads (the copied src/Resources).</summary>
        public static string ResourcesPath
        {
            get { return Resources.s_Root; }
            set { Resources.s_Root = value; Resources.ClearCache(); }
        }
        public static string PersistentDataPath { get { return Application.s_PersistentDataPath; } set { Application.s_PersistentDataPath = value; } }
        public static void SetScreen(int width, int height) { Screen.s_Width = width; Screen.s_Height = height; }

        /// <summary>Steps n frames of Time.deltaTime each.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) StepOne();
        }

        /// <summary>Makes an object as the engine makes a prefab: from Prefabs/name, or else a new
        /// object carrying the component of that name with its references filled by the layout rule.</summary>
        public static GameObject Open(string name)
        {
            GameObject prefab = Resources.Load<GameObject>("Prefabs/" + name);
            if (prefab != null)
            {
                GameObject go = Object.Instantiate(prefab);
                go.name = System.IO.Path.GetFileName(name);
                return go;
            }
            Type t = Serialization.FindType(name);
            if (t == null || !typeof(Component).IsAssignableFrom(t)) return null;
            return PrefabBuilder.BuildComponentObject(t);
        }

        /// <summary>Destroys every object, drops the loaded assets and sets the clock back to 0.</summary>
        public static void Reset()
        {
            foreach (GameObject go in SceneManager.AllRoots().ToList()) go.DestroyNow();
            s_DestroyQueue.Clear(); s_TimedDestroys.Clear(); s_Invokes.Clear();
            Coroutines.Clear();
            SceneManager.Reset();
            Resources.ClearCache();
            Time.Reset();
        }

        static void StepOne()
        {
            Time.BeginFrame();
            SceneManager.CompletePending();
            RunStarts();
            // FixedUpdate runs exactly once per stepped frame, before Update; Unity calls it zero
            // or more times a frame, once for each fixed timestep that has passed.
            foreach (MonoBehaviour mb in ActiveBehaviours()) if (mb.m_Started) Messages.Send(mb, "FixedUpdate", null, false);
            Coroutines.Resume(Coroutines.Phase.Fixed);
            foreach (MonoBehaviour mb in ActiveBehaviours()) if (mb.m_Started) Messages.Send(mb, "Update", null, false);
            RunInvokes();
            Coroutines.Resume(Coroutines.Phase.Frame);
            foreach (MonoBehaviour mb in ActiveBehaviours()) if (mb.m_Started) Messages.Send(mb, "LateUpdate", null, false);
            Coroutines.Resume(Coroutines.Phase.EndOfFrame);
            foreach (var td in s_TimedDestroys.Where(p => p.Key <= Time.time).ToList()) { s_TimedDestroys.Remove(td); Object.Destroy(td.Value); }
            ProcessDestroys();
        }

        internal static void RunStarts()
        {
            bool again = true;
            while (again)
            {
                again = false;
                foreach (MonoBehaviour mb in ActiveBehaviours())
                {
                    if (mb.m_Started || !mb.isActiveAndEnabled || mb.m_Destroyed) continue;
                    mb.m_Started = true;
                    again = true;
                    Messages.Send(mb, "Start", null, false);
                }
            }
        }

        static List<MonoBehaviour> ActiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject root in SceneManager.AllRoots()) Gather(root, list);
            return list;
        }
        static void Gather(GameObject go, List<MonoBehaviour> list)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.m_Components) if (c is MonoBehaviour mb && mb.m_Enabled) list.Add(mb);
            foreach (Transform t in go.m_Transform.m_Children) Gather(t.m_GameObject, list);
        }

        /// <summary>Calls Awake, OnEnable and OnDisable as the object's active state now requires.</summary>
        internal static void UpdateActivation(GameObject go, bool recurse = true)
        {
            if (Suspended || go.m_IsAsset) return;
            bool active = go.activeInHierarchy;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
                if (active && !mb.m_Awoken)
                {
                    mb.m_Awoken = true;
                    Messages.Send(mb, "Awake", null, false);
                    if (!go.activeInHierarchy) return;
                }
                bool shouldEnable = go.activeInHierarchy && mb.m_Enabled && !mb.m_Destroyed;
                if (shouldEnable && !mb.m_EnableCalled)
                {
                    mb.m_EnableCalled = true;
                    Messages.Send(mb, "OnEnable", null, false);
                }
                else if (!shouldEnable && mb.m_EnableCalled)
                {
                    mb.m_EnableCalled = false;
                    Messages.Send(mb, "OnDisable", null, false);
                }
                if (!go.activeInHierarchy) Coroutines.Stop(mb, co => true);
            }
            if (recurse)
                foreach (Transform t in go.m_Transform.m_Children.ToArray()) UpdateActivation(t.m_GameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            if (!go.m_ActiveSelf) return;
            go.m_ActiveSelf = false;
            UpdateActivation(go);
            go.m_ActiveSelf = true;
        }

        internal static void DisableAndDestroy(MonoBehaviour mb)
        {
            if (mb.m_EnableCalled) { mb.m_EnableCalled = false; Messages.Send(mb, "OnDisable", null, false); }
            Coroutines.Stop(mb, co => true);
            CancelInvoke(mb, null);
            if (mb.m_Awoken) Messages.Send(mb, "OnDestroy", null, false);
        }

        internal static void QueueDestroy(Object o) { s_DestroyQueue.Add(o); }
        internal static void DestroyLater(Object o, float t) { s_TimedDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, o)); }
        internal static void ProcessDestroys()
        {
            while (s_DestroyQueue.Count > 0)
            {
                Object o = s_DestroyQueue[0];
                s_DestroyQueue.RemoveAt(0);
                o.DestroyNow();
            }
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { owner = mb, method = method, time = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            s_Invokes.RemoveAll(e => e.owner == (object)mb && (method == null || e.method == method));
        }
        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.Where(e => e.time <= Time.time + 1E-5f).ToList())
            {
                if (!s_Invokes.Contains(e)) continue;
                if (e.owner.m_Destroyed) { s_Invokes.Remove(e); continue; }
                if (e.repeat > 0f) e.time += e.repeat; else s_Invokes.Remove(e);
                Messages.Call(e.owner, e.method, null);
            }
        }
    }

    /// <summary>Finds and calls a script's message methods by name, at any access level.</summary>
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> s_Cache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Find(Type t, string name)
        {
            if (s_Cache.TryGetValue((t, name), out MethodInfo[] found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
                list.AddRange(b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
            found = list.ToArray();
            s_Cache[(t, name)] = found;
            return found;
        }

        /// <summary>Calls the method if the target has one; a throw is logged, as the engine logs it.</summary>
        internal static bool Send(object target, string name, object arg, bool withArg)
        {
            MethodInfo[] ms = Find(target.GetType(), name);
            if (ms.Length == 0) return false;
            Invoke(target, Pick(ms, withArg && arg != null), arg, true);
            return true;
        }
        internal static object Call(object target, string name, object arg)
        {
            MethodInfo[] ms = Find(target.GetType(), name);
            if (ms.Length == 0) { Debug.LogError("Trying to call " + name + " on " + target + ", which has no such method."); return null; }
            return Invoke(target, Pick(ms, arg != null), arg, false);
        }
        static MethodInfo Pick(MethodInfo[] ms, bool withArg)
        {
            foreach (MethodInfo m in ms) if ((m.GetParameters().Length == 1) == withArg) return m;
            return ms[0];
        }
        static object Invoke(object target, MethodInfo m, object arg, bool startCoroutine)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { ps[0].ParameterType.IsInstanceOfType(arg) ? arg : Convert(arg, ps[0].ParameterType) };
            try
            {
                object r = m.Invoke(target, args);
                if (startCoroutine && r is System.Collections.IEnumerator e && target is MonoBehaviour mb)
                    return mb.StartCoroutine(e);
                return r;
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException ?? ex);
                return null;
            }
        }
        static object Convert(object arg, Type t)
        {
            if (arg == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            try { return t.IsEnum ? Enum.ToObject(t, arg) : System.Convert.ChangeType(arg, t, System.Globalization.CultureInfo.InvariantCulture); }
            catch (Exception) { return t.IsValueType ? Activator.CreateInstance(t) : null; }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame advances game time by a fixed 1/30 s (about 0.0333), however long it really
        /// takes; Unity measures deltaTime from the real time between frames.
        /// </summary>
        static float s_Time, s_DeltaTime = 1f / 30f;
        static int s_FrameCount;
        /// <summary>
        /// The setter is extra, as Unity's deltaTime is read-only; the stored length is unscaled
        /// and is multiplied by timeScale on read, so setting 0.02 with timeScale 0.5 reads back
        /// 0.01.
        /// </summary>
        public static float deltaTime { get { return s_DeltaTime * timeScale; } set { s_DeltaTime = value; } }
        public static float time { get { return s_Time; } }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get { return s_FrameCount; } }
        internal static void BeginFrame() { s_FrameCount++; s_Time += deltaTime; }
        internal static void Reset() { s_Time = 0f; s_FrameCount = 0; timeScale = 1f; }
    }
}
