// Stand-in for the Unity engine's object model (not Unity itself): Object, GameObject, Component,
// Behaviour, MonoBehaviour and ScriptableObject, with Unity's activation, message and destroy rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model. Destroyed objects compare equal to null, Destroy queues
    /// removal through EngineLoop, each GameObject keeps its components in a list headed by its
    /// Transform, and scene queries walk SceneManager's objects. SendMessageOptions holds only
    /// RequireReceiver here, unlike Unity, which also has DontRequireReceiver, so a message that
    /// needs no receiver can't be requested.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver = 0 }
    /// <summary>
    /// Space has only Self in this stub, unlike Unity, which also has World with value 0.
    /// </summary>
    public enum Space { Self = 1 }

    public class Object
    {
        static int s_NextId;
        readonly int m_InstanceID = ++s_NextId;
        internal bool m_Destroyed;
        internal bool m_PendingDestroy;
        string m_Name = "";

        public virtual string name { get { return m_Name; } set { m_Name = value ?? ""; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return m_InstanceID; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            if (t > 0f) { EngineLoop.DestroyLater(obj, t); return; }
            if (obj.m_PendingDestroy) return;
            obj.m_PendingDestroy = true;
            EngineLoop.QueueDestroy(obj);
        }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) obj.DestroyNow(); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) SceneManager.MoveToDontDestroy(go.transform.root.gameObject);
        }

        internal virtual void DestroyNow() { m_Destroyed = true; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null, null, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Cloner.Clone(original, parent, null, null, worldPositionStays);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Clone(original, null, position, rotation, true);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, position, rotation, true);
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T FindObjectOfType<T>(bool includeInactive) where T : Object { return (T)FindObjectsOfType(typeof(T), includeInactive).FirstOrDefault(); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type) { return FindObjectsOfType(type, false); }
        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in SceneManager.AllSceneObjects())
            {
                if (go.m_Destroyed || go.m_PendingDestroy || !includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.m_Components)
                    if (type.IsInstanceOfType(c) && !c.m_Destroyed && (includeInactive || !(c is Behaviour b) || b.enabled)) found.Add(c);
            }
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal Transform m_Transform;
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;
        internal int m_Scene;
        /// <summary>
        /// The layer is a plain field here, so any int is stored, unlike Unity, whose layer setter
        /// rejects values outside 0 to 31 with an error.
        /// </summary>
        public int layer;
        /// <summary>
        /// A tag that is not defined is stored as given in this stub, unlike Unity, whose tag
        /// setter throws for an undefined tag.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_IsAsset = EngineLoop.BuildingAsset;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!m_IsAsset) SceneManager.AddRoot(this);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return m_Transform; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_IsAsset || m_Destroyed || !m_ActiveSelf) return false;
                Transform p = m_Transform.m_Parent;
                return p == null || p.m_GameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            EngineLoop.UpdateActivation(this);
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_Transform;
            if (type == typeof(RectTransform))
            {
                if (!(m_Transform is RectTransform)) m_Transform.ReplaceWith(new RectTransform());
                return m_Transform;
            }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            Serialization.ApplyDefaults(c);
            m_Components.Add(c);
            if (!EngineLoop.Suspended) EngineLoop.UpdateActivation(this, false);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() { return m_Components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> list = new List<Component>();
            Collect(this, type, includeInactive, list);
            return list.ToArray();
        }
        static void Collect(GameObject go, Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !go.activeInHierarchy && !go.m_IsAsset) return;
            if (!includeInactive && go.m_IsAsset && !go.m_ActiveSelf) return;
            list.AddRange(go.m_Components.Where(type.IsInstanceOfType));
            foreach (Transform t in go.m_Transform.m_Children.ToArray()) Collect(t.m_GameObject, type, includeInactive, list);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (MonoBehaviour mb in m_Components.OfType<MonoBehaviour>().ToArray())
                received |= Messages.Send(mb, methodName, value, true);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>Finds an active object by name, or by a path such as "Root/Child".</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject root in SceneManager.AllRoots())
            {
                if (name.Contains("/"))
                {
                    if (root.name != parts[0] || !root.activeInHierarchy) continue;
                    Transform t = root.transform.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                else
                {
                    GameObject g = FindByName(root, name);
                    if (g != null) return g;
                }
            }
            return null;
        }
        static GameObject FindByName(GameObject go, string name)
        {
            if (!go.activeInHierarchy) return null;
            if (go.name == name) return go;
            foreach (Transform t in go.m_Transform.m_Children.ToArray())
            {
                GameObject g = FindByName(t.m_GameObject, name);
                if (g != null) return g;
            }
            return null;
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            EngineLoop.Deactivate(this);
            foreach (Transform t in m_Transform.m_Children.ToArray()) t.m_GameObject.DestroyNow();
            foreach (Component c in m_Components.ToArray()) c.DestroyComponent();
            m_Transform.DetachFromParent();
            SceneManager.RemoveRoot(this);
            m_Destroyed = true;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.m_Transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            if (this is Transform) { m_GameObject.DestroyNow(); return; }
            DestroyComponent();
            m_GameObject.m_Components.Remove(this);
        }
        internal virtual void DestroyComponent()
        {
            if (m_Destroyed) return;
            if (this is MonoBehaviour mb) EngineLoop.DisableAndDestroy(mb);
            m_Destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (m_GameObject != null && !EngineLoop.Suspended) EngineLoop.UpdateActivation(m_GameObject, false);
            }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started, m_EnableCalled;

        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator e = Messages.Call(this, methodName, value) as IEnumerator;
            if (e == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Coroutines.Start(this, e, methodName);
        }
        public void StopCoroutine(string methodName) { Coroutines.Stop(this, c => c.m_MethodName == methodName); }
        public void StopAllCoroutines() { Coroutines.Stop(this, c => true); }

        public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }
    }

    /// <summary>
    /// ScriptableObject has no CreateInstance method in this stub, unlike Unity, which creates
    /// instances through ScriptableObject.CreateInstance.
    /// </summary>
    public class ScriptableObject : Object
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal Type m_Type0;
        /// <summary>
        /// This stub offers only a one-type constructor, unlike Unity, which also has constructors
        /// naming two or three required types.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
