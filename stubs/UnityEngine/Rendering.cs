// Stand-in for the Unity engine's assets and rendering (not Unity itself): textures, sprites,
// sounds, materials and meshes are plain holders of what is set on them; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        public Rect rect { get; internal set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
    }
    public sealed class AudioClip : Object
    {
        public float length { get { return 0f; } }
    }
    public sealed class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; m_Values = new Dictionary<string, object>(source.m_Values); name = source.name; }
        public Shader shader { get; set; }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public int renderQueue { get; set; }
        public void SetColor(string n, Color c) { m_Values[n] = c; }
        public Color GetColor(string n) { return m_Values.TryGetValue(n, out object v) ? (Color)v : Color.white; }
        public void SetFloat(string n, float f) { m_Values[n] = f; }
        public float GetFloat(string n) { return m_Values.TryGetValue(n, out object v) ? (float)v : 0f; }
        public void SetTexture(string n, Texture t) { m_Values[n] = t; }
        public Texture GetTexture(string n) { return m_Values.TryGetValue(n, out object v) ? (Texture)v : null; }
        public bool HasProperty(string n) { return true; }
        public bool SetPass(int pass) { return true; }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public int vertexCount { get { return vertices.Length; } }
        public Bounds bounds { get; set; }
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            Bounds b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices) b.Encapsulate(v);
            bounds = b;
        }
        public void RecalculateNormals() { }
    }
}
