// Stand-in for the Unity engine's Resources folder (not Unity itself). Resources.Load(path) reads
// <ResourcesPath>/<path>.<ext>: a JSON file with "$type" is a ScriptableObject asset filled field by
// field; any other JSON file is a prefab (a GameObject); text files are TextAssets; blank art files
// are placeholder textures, sounds and models. A path with no file gives null, as in Unity.
//
// Prefab JSON, one object a node:
//   { "name": "...", "active": false, "layer": "Ground", "tag": "...", "rect": true,
//     "pos": [x,y,z], "rot": [x,y,z] (euler), "scale": [x,y,z],
//     "components": { "TypeName": { "field": value, ... } }, "children": [ node, ... ] }
// A child node with "prefab": "<Resources path>" is a copy of that prefab, its other keys applied
// on top, so a scene can be put together from the views of its parts. "parts": { "a/b": node, ... }
// applies each node to the object at that path under the node, e.g. to join a nested prefab's
// objects to others in the scene.
// Field values: numbers, strings, bools, enum names; [x,y(,z(,w))] for vectors, colours and rects;
// arrays; objects for [Serializable] classes. A reference field takes a Resources path, "#a/b" for
// the object at that path under the prefab root ("#" alone is the root), a node object for a new
// child, null to stay empty, or, for an array of components, a count of new children. A Mesh is
// given inline as { "vertices": [[x,y,z], ...], "triangles": [i, ...] }. The components of a
// nested prefab keep what that prefab gave them; the node only sets the fields it names.
// Every reference field left unset gets a new child named after the field carrying the component
// its type names (a bare child for GameObject or Transform), filled the same way.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string m_Text;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Text = text; }
        internal TextAsset(byte[] bytes) { m_Text = System.Text.Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); }
        public string text { get { return m_Text; } }
        public override string ToString() { return m_Text; }
    }

    public static class Resources
    {
        internal static string s_Root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static readonly string[] s_TextExt = { ".txt", ".bytes", ".csv", ".xml", ".html", ".htm", ".yaml", ".md" };
        static readonly string[] s_TextureExt = { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".exr", ".bmp", ".gif" };
        static readonly string[] s_AudioExt = { ".wav", ".mp3", ".ogg", ".aif", ".aiff" };

        internal static void ClearCache() { s_Cache.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = FindFile(path, systemTypeInstance);
            if (file == null) return null;
            string key = file + "|" + (systemTypeInstance == typeof(TextAsset) ? "text" : "");
            if (!s_Cache.TryGetValue(key, out Object o) || !o)
            {
                o = LoadFile(file, systemTypeInstance);
                if (o == null) return null;
                o.name = Path.GetFileNameWithoutExtension(file);
                s_Cache[key] = o;
            }
            if (!systemTypeInstance.IsInstanceOfType(o)) o = o is GameObject g ? g.GetComponent(systemTypeInstance) : null;
            return o;
        }

        static string FindFile(string path, Type t)
        {
            string full = Path.Combine(s_Root, path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full);
            if (dir == null || !Directory.Exists(dir)) return null;
            string stem = Path.GetFileName(full);
            string[] found = Directory.GetFiles(dir, stem + ".*").Where(f => Path.GetFileNameWithoutExtension(f) == stem).ToArray();
            if (found.Length == 0) return null;
            if (t == typeof(TextAsset)) return found.FirstOrDefault(f => s_TextExt.Contains(Ext(f)) || Ext(f) == ".json") ?? found[0];
            return found.OrderBy(f => Ext(f) == ".json" ? 0 : 1).First();
        }
        static string Ext(string f) { return Path.GetExtension(f).ToLowerInvariant(); }

        static Object LoadFile(string file, Type wanted)
        {
            string ext = Ext(file);
            if (wanted == typeof(TextAsset) || s_TextExt.Contains(ext)) return new TextAsset(File.ReadAllBytes(file));
            // The image file is never read. A texture is always a 2 by 2 placeholder and a sprite
            // is empty, unlike Unity, which gives the image's own pixels and size.
            if (s_TextureExt.Contains(ext)) return typeof(Sprite).IsAssignableFrom(wanted) ? (Object)new Sprite() : new Texture2D(2, 2);
            // The sound file is not read either, so the clip carries none of the file's audio,
            // unlike a clip loaded by Unity.
            if (s_AudioExt.Contains(ext)) return new AudioClip();
            // A material file gives a material with no shader and no values, and a mesh file gives
            // an empty mesh, whatever the file holds. Unity would load the stored shader,
            // properties and geometry.
            if (ext == ".mat") return new Material((Shader)null);
            if (ext == ".mesh") return new Mesh();
            if (ext == ".prefab" || ext == ".fbx")
            {
                bool prev = EngineLoop.BuildingAsset;
                EngineLoop.BuildingAsset = true;
                // A prefab or model file gives only an empty object named after the file. It has
                // none of the children or components that Unity would load from it.
                try { return new GameObject(Path.GetFileNameWithoutExtension(file)); }
                finally { EngineLoop.BuildingAsset = prev; }
            }
            if (ext != ".json") return null;
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                JsonElement root = doc.RootElement;
                if (root.ValueKind == JsonValueKind.Object && root.TryGetProperty("$type", out JsonElement typeName))
                    return PrefabBuilder.LoadAsset(typeName.GetString(), root, file);
                return PrefabBuilder.BuildAsset(root, Path.GetFileNameWithoutExtension(file));
            }
        }
    }

    internal class PrefabBuilder
    {
        readonly GameObject m_Root;
        readonly List<(Component comp, JsonElement json)> m_Pending = new List<(Component, JsonElement)>();
        readonly HashSet<(Component, string)> m_Given = new HashSet<(Component, string)>();
        readonly List<Component> m_ToFill = new List<Component>();

        PrefabBuilder(GameObject root) { m_Root = root; }

        internal static ScriptableObject LoadAsset(string typeName, JsonElement json, string file)
        {
            Type t = Serialization.FindType(typeName);
            if (t == null || !typeof(ScriptableObject).IsAssignableFrom(t)) throw new InvalidDataException(file + ": no ScriptableObject type " + typeName);
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(t, true);
            Serialization.ApplyDefaults(so);
            PrefabBuilder b = new PrefabBuilder(null);
            foreach (JsonProperty p in json.EnumerateObject())
            {
                if (p.Name == "$type") continue;
                FieldInfo f = Serialization.FindField(t, p.Name);
                if (f == null) throw new InvalidDataException(file + ": " + typeName + " has no serialized field " + p.Name);
                f.SetValue(so, b.Read(p.Value, f.FieldType, null, p.Name));
            }
            Messages.Send(so, "Awake", null, false);
            Messages.Send(so, "OnEnable", null, false);
            return so;
        }

        /// <summary>Builds a prefab asset: objects that live outside every scene until instantiated.</summary>
        internal static GameObject BuildAsset(JsonElement json, string name)
        {
            bool prev = EngineLoop.BuildingAsset;
            EngineLoop.BuildingAsset = true;
            EngineLoop.Suspend();
            try
            {
                GameObject root = new GameObject(name);
                PrefabBuilder b = new PrefabBuilder(root);
                b.Node(root, json);
                b.Finish();
                return root;
            }
            finally { EngineLoop.Resume(); EngineLoop.BuildingAsset = prev; }
        }

        /// <summary>A new scene object carrying the component, its references filled by the layout rule.</summary>
        internal static GameObject BuildComponentObject(Type t)
        {
            GameObject go;
            EngineLoop.Suspend();
            try
            {
                go = new GameObject(t.Name);
                PrefabBuilder b = new PrefabBuilder(go);
                b.m_ToFill.Add(go.AddComponent(t));
                b.Finish();
            }
            finally { EngineLoop.Resume(); }
            EngineLoop.UpdateActivation(go);
            return go;
        }

        void Node(GameObject go, JsonElement json)
        {
            if (json.ValueKind != JsonValueKind.Object) return;
            foreach (JsonProperty p in json.EnumerateObject())
            {
                switch (p.Name)
                {
                    case "name": go.name = p.Value.GetString(); break;
                    case "active": go.m_ActiveSelf = p.Value.GetBoolean(); break;
                    case "tag": go.tag = p.Value.GetString(); break;
                    case "layer": go.layer = p.Value.ValueKind == JsonValueKind.String ? LayerMask.NameToLayer(p.Value.GetString()) : p.Value.GetInt32(); break;
                    case "rect": if (p.Value.GetBoolean()) go.AddComponent<RectTransform>(); break;
                    case "pos": go.transform.localPosition = (Vector3)Read(p.Value, typeof(Vector3), null, null); break;
                    case "rot": go.transform.localEulerAngles = (Vector3)Read(p.Value, typeof(Vector3), null, null); break;
                    case "scale": go.transform.localScale = (Vector3)Read(p.Value, typeof(Vector3), null, null); break;
                    case "components":
                        foreach (JsonProperty c in p.Value.EnumerateObject())
                        {
                            Type t = Serialization.FindType(c.Name);
                            if (t == null) throw new InvalidDataException("Prefab " + m_Root.name + ": no component type " + c.Name);
                            Component comp = go.GetComponent(t);
                            bool made = comp == null || comp.GetType() != t;
                            if (made) comp = go.AddComponent(t);
                            m_Pending.Add((comp, c.Value));
                            if (made) m_ToFill.Add(comp);
                        }
                        break;
                    case "children":
                        foreach (JsonElement child in p.Value.EnumerateArray())
                        {
                            GameObject cg;
                            if (child.TryGetProperty("prefab", out JsonElement path))
                            {
                                GameObject src = Resources.Load<GameObject>(path.GetString());
                                if (src == null) throw new InvalidDataException("Prefab " + m_Root.name + ": no prefab " + path.GetString());
                                cg = Cloner.CloneSuspended(src);
                                cg.name = src.name;
                            }
                            else cg = new GameObject("GameObject");
                            cg.transform.SetParent(go.transform, false);
                            Node(cg, child);
                        }
                        break;
                    case "parts":
                        foreach (JsonProperty part in p.Value.EnumerateObject())
                        {
                            Transform t = go.transform.Find(part.Name);
                            if (t == null) throw new InvalidDataException("Prefab " + m_Root.name + ": no part " + part.Name + " under " + go.name);
                            Node(t.gameObject, part.Value);
                        }
                        break;
                    case "prefab":
                        break;
                    default:
                        throw new InvalidDataException("Prefab " + m_Root.name + ": unknown key " + p.Name);
                }
            }
        }

        void Finish()
        {
            for (int i = 0; i < m_Pending.Count; i++)
            {
                (Component comp, JsonElement json) = m_Pending[i];
                foreach (JsonProperty p in json.EnumerateObject()) SetMember(comp, p.Name, p.Value);
            }
            for (int i = 0; i < m_ToFill.Count; i++) AutoFill(m_ToFill[i]);
        }

        void SetMember(Component comp, string name, JsonElement value)
        {
            m_Given.Add((comp, name));
            FieldInfo f = Serialization.FindField(comp.GetType(), name);
            if (f != null) { f.SetValue(comp, Read(value, f.FieldType, comp, name)); return; }
            PropertyInfo prop = comp.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
            if (prop != null && prop.CanWrite) { prop.SetValue(comp, Read(value, prop.PropertyType, comp, name)); return; }
            FieldInfo pf = comp.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public);
            if (pf != null) { pf.SetValue(comp, Read(value, pf.FieldType, comp, name)); return; }
            throw new InvalidDataException("Prefab " + m_Root.name + ": " + comp.GetType().Name + " has no field " + name);
        }

        /// <summary>The layout rule: each unset reference field gets a new child named after the field.</summary>
        void AutoFill(Component comp)
        {
            if (Serialization.IsEngineType(comp.GetType())) return;
            foreach (FieldInfo f in Serialization.Fields(comp.GetType()))
            {
                if (m_Given.Contains((comp, f.Name))) continue;
                if (f.GetValue(comp) is Object existing && existing) continue;
                if (!IsChildType(f.FieldType)) continue;
                object made = MakeChild(comp, f.Name, f.FieldType);
                if (made != null) f.SetValue(comp, made);
            }
        }

        static bool IsChildType(Type t)
        {
            return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface;
        }

        object MakeChild(Component owner, string name, Type t)
        {
            // A type already carried by the owner or above it refers back to that one.
            for (Transform a = owner.transform; a != null; a = a.parent)
            {
                // Unity leaves an unset reference null. Here a component of exactly the field's
                // type, found on the owner or on one of its ancestors, is reused first.
                // GameObject, Transform and RectTransform fields skip this search and always get a
                // new child.
                if (t == typeof(GameObject) || t == typeof(Transform) || t == typeof(RectTransform)) break;
                Component up = a.gameObject.GetComponent(t);
                if (up != null && up.GetType() == t) return up;
            }
            int depth = 0;
            for (Transform a = owner.transform; a != null; a = a.parent) depth++;
            // When the owner sits more than twelve objects deep, counting itself, no child is made
            // and the field stays empty, as it would in Unity. This ends chains in which each new
            // component's own unset fields would make further children.
            if (depth > 12) return null;
            GameObject go = new GameObject(name);
            go.transform.SetParent(owner.transform, false);
            if (t == typeof(GameObject)) return go;
            if (t == typeof(Transform)) return go.transform;
            Component c = go.AddComponent(t);
            AddFill(go);
            return c;
        }
        void AddFill(GameObject go) { foreach (Component c in go.m_Components) if (!m_ToFill.Contains(c)) m_ToFill.Add(c); }

        internal object Read(JsonElement e, Type t, Component owner, string fieldName)
        {
            if (e.ValueKind == JsonValueKind.Null) return null;
            if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (t == typeof(bool)) return e.ValueKind == JsonValueKind.Number ? e.GetDouble() != 0 : e.GetBoolean();
            if (t.IsEnum)
            {
                if (e.ValueKind == JsonValueKind.Number) return Enum.ToObject(t, e.GetInt64());
                return Enum.Parse(t, e.GetString());
            }
            if (t.IsPrimitive) return Convert.ChangeType(e.GetDouble(), t, CultureInfo.InvariantCulture);
            if (t == typeof(Vector2)) { float[] a = Floats(e); return new Vector2(a[0], a[1]); }
            if (t == typeof(Vector3)) { float[] a = Floats(e); return new Vector3(a[0], a[1], a.Length > 2 ? a[2] : 0f); }
            if (t == typeof(Vector4)) { float[] a = Floats(e); return new Vector4(a[0], a[1], a[2], a[3]); }
            if (t == typeof(Quaternion)) { float[] a = Floats(e); return a.Length == 4 ? new Quaternion(a[0], a[1], a[2], a[3]) : Quaternion.Euler(a[0], a[1], a[2]); }
            if (t == typeof(Color)) { float[] a = Floats(e); return new Color(a[0], a[1], a[2], a.Length > 3 ? a[3] : 1f); }
            if (t == typeof(Rect)) { float[] a = Floats(e); return new Rect(a[0], a[1], a[2], a[3]); }
            if (t == typeof(LayerMask))
            {
                if (e.ValueKind == JsonValueKind.Number) return (LayerMask)e.GetInt32();
                return (LayerMask)LayerMask.GetMask(e.EnumerateArray().Select(x => x.GetString()).ToArray());
            }
            Type et = Serialization.ElementType(t);
            if (et != null)
            {
                List<object> items = new List<object>();
                if (e.ValueKind == JsonValueKind.Number)
                {
                    int n = e.GetInt32();
                    // For example, a count of 2 on a component array field named items makes
                    // children items0 and items1. Without an owner, or for other element types,
                    // each slot gets the type's default: null, or a zeroed value type.
                    for (int i = 0; i < n; i++) items.Add(IsChildType(et) && owner != null ? MakeChild(owner, fieldName + i, et) : Default(et));
                }
                else
                {
                    int i = 0;
                    foreach (JsonElement x in e.EnumerateArray()) items.Add(Read(x, et, owner, fieldName + i++));
                }
                if (t.IsArray)
                {
                    Array arr = Array.CreateInstance(et, items.Count);
                    for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                    return arr;
                }
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object x in items) list.Add(x);
                return list;
            }
            if (typeof(Object).IsAssignableFrom(t)) return ReadReference(e, t, owner, fieldName);
            if (e.ValueKind == JsonValueKind.Object)
            {
                object o = Activator.CreateInstance(t, true);
                Serialization.ApplyDefaults(o);
                foreach (JsonProperty p in e.EnumerateObject())
                {
                    FieldInfo f = Serialization.FindField(t, p.Name);
                    if (f == null) throw new InvalidDataException(t.Name + " has no serialized field " + p.Name);
                    f.SetValue(o, Read(p.Value, f.FieldType, owner, p.Name));
                }
                return o;
            }
            throw new InvalidDataException("Cannot read " + e.GetRawText() + " as " + t.Name);
        }

        static object Default(Type t) { return t.IsValueType ? Activator.CreateInstance(t) : null; }
        static float[] Floats(JsonElement e) { return e.EnumerateArray().Select(x => (float)x.GetDouble()).ToArray(); }

        object ReadReference(JsonElement e, Type t, Component owner, string fieldName)
        {
            if (t == typeof(Mesh) && e.ValueKind == JsonValueKind.Object)
                return new Mesh
                {
                    vertices = (Vector3[])Read(e.GetProperty("vertices"), typeof(Vector3[]), null, null),
                    triangles = e.TryGetProperty("triangles", out JsonElement tris) ? (int[])Read(tris, typeof(int[]), null, null) : new int[0]
                };
            if (e.ValueKind == JsonValueKind.Object)
            {
                if (owner == null) throw new InvalidDataException("A new object can only be made inside a prefab: " + fieldName);
                GameObject go = new GameObject(fieldName);
                go.transform.SetParent(owner.transform, false);
                Node(go, e);
                if (t == typeof(GameObject)) return go;
                Component c = go.GetComponent(t) ?? go.AddComponent(t);
                AddFill(go);
                return c;
            }
            string s = e.GetString();
            if (s.StartsWith("#"))
            {
                if (m_Root == null) throw new InvalidDataException("A reference " + s + " needs a prefab");
                Transform tr = s.Length == 1 ? m_Root.transform : m_Root.transform.Find(s.Substring(1));
                if (tr == null) throw new InvalidDataException("Prefab " + m_Root.name + ": no object at " + s);
                if (t == typeof(GameObject)) return tr.gameObject;
                Component c = tr.gameObject.GetComponent(t);
                if (c == null) throw new InvalidDataException("Prefab " + m_Root.name + ": " + s + " has no " + t.Name);
                return c;
            }
            Object asset = Resources.Load(s, t);
            if (asset == null) throw new InvalidDataException("No resource " + s + " for " + fieldName);
            return asset;
        }
    }
}
