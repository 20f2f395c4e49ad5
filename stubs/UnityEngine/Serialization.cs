// Stand-in for the Unity engine's serialization (not Unity itself): which fields Unity serializes,
// the values a new script starts with (empty arrays and strings, nested [Serializable] objects),
// the copy Instantiate makes, and the reading of JSON assets and prefabs into those fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Serialization
    {
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        internal static readonly Assembly EngineAssembly = typeof(Object).Assembly;

        internal static bool IsEngineType(Type t) { return t.Assembly == EngineAssembly; }

        /// <summary>The fields Unity serializes on a script or [Serializable] type, base classes first.</summary>
        internal static FieldInfo[] Fields(Type t)
        {
            if (s_Fields.TryGetValue(t, out FieldInfo[] fs)) return fs;
            List<FieldInfo> list = new List<FieldInfo>();
            Stack<Type> chain = new Stack<Type>();
            for (Type b = t; b != null && b != typeof(object) && !IsEngineType(b); b = b.BaseType) chain.Push(b);
            foreach (Type b in chain)
                list.AddRange(b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(IsSerialized));
            fs = list.ToArray();
            s_Fields[t] = fs;
            return fs;
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
            return IsSerializableType(f.FieldType, true);
        }

        internal static bool IsSerializableClass(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsEngineType(t)) return false;
            return (t.Attributes & TypeAttributes.Serializable) != 0 && !t.IsAbstract && !t.IsInterface && !typeof(Delegate).IsAssignableFrom(t)
                && !typeof(IDictionary).IsAssignableFrom(t);
        }

        static bool IsSerializableType(Type t, bool allowCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            // Engine value types count as serialized. Engine classes that are not Objects fail the
            // IsSerializableClass test and are skipped, but Unity serializes engine classes such
            // as AnimationCurve and Gradient.
            if (IsEngineType(t) && t.IsValueType) return true;
            Type e = ElementType(t);
            if (e != null) return allowCollection && IsSerializableType(e, false);
            return IsSerializableClass(t);
        }

        internal static Type ElementType(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 ? t.GetElementType() : null;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
            return null;
        }

        internal static FieldInfo FindField(Type t, string name)
        {
            return Fields(t).LastOrDefault(f => f.Name == name);
        }

        /// <summary>Gives a new script Unity's starting values: no null string, array, list or nested object.</summary>
        internal static void ApplyDefaults(object o, int depth = 0)
        {
            // Unity's serializer nests to a depth of ten, but here defaults stop after eight
            // levels. An object nested eight levels below the script keeps its null strings,
            // arrays and objects.
            if (o == null || depth > 7) return;
            foreach (FieldInfo f in Fields(o.GetType()))
            {
                object v = f.GetValue(o);
                if (v != null && !f.FieldType.IsValueType && !IsSerializableClass(f.FieldType)) continue;
                if (f.FieldType == typeof(string)) { if (v == null) f.SetValue(o, ""); }
                else if (f.FieldType.IsArray) { if (v == null) f.SetValue(o, Array.CreateInstance(f.FieldType.GetElementType(), 0)); }
                else if (ElementType(f.FieldType) != null) { if (v == null) f.SetValue(o, Activator.CreateInstance(f.FieldType)); }
                else if (IsSerializableClass(f.FieldType))
                {
                    if (v == null && f.FieldType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null && !f.FieldType.IsValueType) continue;
                    if (v == null) v = Activator.CreateInstance(f.FieldType, true);
                    ApplyDefaults(v, depth + 1);
                    f.SetValue(o, v);
                }
            }
        }

        /// <summary>Finds a type of the game or the engine by its name or full name.</summary>
        internal static Type FindType(string name)
        {
            if (s_Types.TryGetValue(name, out Type t)) return t;
            t = Search(name);
            if (t == null)
            {
                // The game's assembly loads on first use; load what sits beside the program.
                foreach (string dll in System.IO.Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                {
                    try { System.Runtime.Loader.AssemblyLoadContext.Default.LoadFromAssemblyName(AssemblyName.GetAssemblyName(dll)); }
                    catch (Exception) { }
                }
                t = Search(name);
            }
            if (t != null) s_Types[name] = t;
            return t;
        }

        static Type Search(string name)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic) continue;
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                Type t = types.FirstOrDefault(x => x.FullName == name || x.FullName?.Replace('+', '.') == name)
                    ?? types.FirstOrDefault(x => x.Name == name && typeof(Object).IsAssignableFrom(x));
                if (t != null) return t;
            }
            return null;
        }

        /// <summary>Copies a serialized value: nested objects and arrays are new, references are remapped.</summary>
        internal static object CopyValue(object v, Type t, Func<Object, Object> remap, int depth = 0)
        {
            if (v == null) return null;
            if (v is Object uo) return remap(uo);
            if (t.IsPrimitive || t.IsEnum || v is string) return v;
            if (v is Array arr)
            {
                Type et = arr.GetType().GetElementType();
                Array copy = Array.CreateInstance(et, arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), et, remap, depth), i);
                return copy;
            }
            Type le = ElementType(v.GetType());
            if (le != null)
            {
                IList copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in (IList)v) copy.Add(CopyValue(item, le, remap, depth));
                return copy;
            }
            // Nested objects are copied only eight levels deep here, against Unity's ten. Deeper
            // ones are returned as they are, so the clone and the original share them.
            if (depth < 8 && IsSerializableClass(v.GetType()))
            {
                object copy = v.GetType().IsValueType ? v : Activator.CreateInstance(v.GetType(), true);
                foreach (FieldInfo f in Fields(v.GetType())) f.SetValue(copy, CopyValue(f.GetValue(v), f.FieldType, remap, depth + 1));
                return copy;
            }
            return v;
        }
    }

    /// <summary>Instantiate: copies an object, or a whole object tree with the references inside it remapped.</summary>
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation, bool worldStays)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is ScriptableObject so)
            {
                ScriptableObject c = (ScriptableObject)Activator.CreateInstance(so.GetType(), true);
                CopyFields(so, c, o => o);
                c.name = so.name + "(Clone)";
                return c;
            }
            if (!(original is GameObject) && !(original is Component))
            {
                Object c = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, c, o => o);
                c.name = original.name + "(Clone)";
                return c;
            }
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            EngineLoop.Suspend();
            GameObject root;
            try
            {
                root = CloneTree(src, map);
                root.name = src.name + "(Clone)";
                root.m_ActiveSelf = src.m_ActiveSelf;
                if (parent != null) root.transform.SetParent(parent, false);
                if (position.HasValue) root.transform.position = position.Value;
                if (rotation.HasValue) root.transform.rotation = rotation.Value;
                if (!position.HasValue && worldStays && parent != null)
                {
                    root.transform.position = src.transform.position;
                    root.transform.rotation = src.transform.rotation;
                }
                foreach (var pair in map)
                    if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, pair.Value, o => o != null && map.TryGetValue(o, out Object m) ? m : o);
            }
            finally { EngineLoop.Resume(); }
            EngineLoop.UpdateActivation(root);
            return original is GameObject ? root : map[original];
        }

        /// <summary>Copies the tree without waking it: the scene loader activates the roots itself.</summary>
        internal static GameObject CloneSuspended(GameObject src)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            EngineLoop.Suspend();
            try
            {
                GameObject root = CloneTree(src, map);
                foreach (var pair in map)
                    if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, pair.Value, o => o != null && map.TryGetValue(o, out Object m) ? m : o);
                return root;
            }
            finally { EngineLoop.Resume(); }
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            if (src.transform is RectTransform) go.AddComponent<RectTransform>();
            map[src] = go;
            map[src.transform] = go.transform;
            CopyTransform(src.transform, go.transform);
            foreach (Component c in src.m_Components)
            {
                if (c is Transform) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = go;
                go.m_Components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in src.transform.m_Children)
            {
                GameObject cg = CloneTree(child.gameObject, map);
                cg.transform.SetParent(go.transform, false);
            }
            return go;
        }

        static void CopyTransform(Transform s, Transform d)
        {
            d.localPosition = s.localPosition; d.localRotation = s.localRotation; d.localScale = s.localScale;
            if (s is RectTransform rs && d is RectTransform rd) rd.CopyRect(rs);
        }

        /// <summary>Copies an engine component's own state, and a script's serialized fields.</summary>
        internal static void CopyFields(Object src, Object dst, Func<Object, Object> remap)
        {
            if (src is Behaviour sb) ((Behaviour)dst).m_Enabled = sb.m_Enabled;
            for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour)
                 && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
            {
                if (!Serialization.IsEngineType(t)) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(src);
                    if (v is Object o) v = remap(o);
                    else if (v is Array a) v = a.Clone();
                    else if (v is Dictionary<string, object> d) v = new Dictionary<string, object>(d);
                    f.SetValue(dst, v);
                }
            }
            foreach (FieldInfo f in Serialization.Fields(src.GetType()))
                f.SetValue(dst, Serialization.CopyValue(f.GetValue(src), f.FieldType, remap));
        }
    }
}
