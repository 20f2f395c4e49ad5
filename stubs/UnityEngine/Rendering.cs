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
    }
    public sealed class AudioClip : Object
    {
    }
    public sealed class Shader : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; m_Values = new Dictionary<string, object>(source.m_Values); name = source.name; }
        public Shader shader { get; set; }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public void SetTexture(string n, Texture t) { m_Values[n] = t; }
        public Texture GetTexture(string n) { return m_Values.TryGetValue(n, out object v) ? (Texture)v : null; }
        /// <summary>
        /// Always reports success and sets up no render state, unlike Unity, which returns false
        /// for a pass that should not be drawn and otherwise makes the pass active for drawing.
        /// </summary>
        public bool SetPass(int pass) { return true; }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
    }
}

namespace UnityEngine
{
    /// <summary>A camera: projects points with its field of view or orthographic size; renders nothing.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        bool m_CustomProjection;
        Matrix4x4 m_Projection;

        /// <summary>The camera being rendered; the stand-in renders nothing, so there is none.</summary>
        public static Camera current { get { return null; } }

        /// <summary>
        /// Here the aspect can only be read and is always derived from the screen size and the
        /// viewport rect; in Unity it can also be set, and the set value then holds until it is
        /// reset.
        /// </summary>
        public float aspect { get { return Screen.width * rect.width / (Screen.height * rect.height); } }
        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (m_CustomProjection) return m_Projection;
                return orthographic
                    ? Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane)
                    : Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
            }
            set { m_Projection = value; m_CustomProjection = true; }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            if (orthographic)
                return new Vector3(0.5f + local.x / (orthographicSize * aspect) * 0.5f, 0.5f + local.y / orthographicSize * 0.5f, local.z);
            float t = Mathf.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
            return new Vector3(0.5f + local.x / (local.z * t * aspect) * 0.5f, 0.5f + local.y / (local.z * t) * 0.5f, local.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        Material[] m_Materials = new Material[0];
        bool m_Instanced;

        public Material sharedMaterial { get { return m_Materials.Length > 0 ? m_Materials[0] : null; } set { m_Materials = new[] { value }; m_Instanced = false; } }
        public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = (Material[])value.Clone(); m_Instanced = false; } }
        /// <summary>The renderer's own copy of its materials, made on first use, as Unity makes it.</summary>
        public Material material
        {
            get { Instance(); if (m_Materials.Length == 0) { m_Materials = new[] { new Material((Shader)null) }; } return m_Materials[0]; }
            set { sharedMaterial = value; m_Instanced = true; }
        }
        public Material[] materials
        {
            get { Instance(); return (Material[])m_Materials.Clone(); }
            set { m_Materials = (Material[])value.Clone(); m_Instanced = true; }
        }
        void Instance()
        {
            if (m_Instanced) return;
            m_Instanced = true;
            for (int i = 0; i < m_Materials.Length; i++) if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]);
        }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        Mesh m_Instance;
        /// <summary>As Unity: the first read gives the filter its own copy of the shared mesh, or a new empty mesh.</summary>
        public Mesh mesh
        {
            get
            {
                if (m_Instance == null || m_Instance != sharedMesh) sharedMesh = m_Instance = sharedMesh != null ? Instantiate(sharedMesh) : new Mesh();
                return m_Instance;
            }
            set { sharedMesh = m_Instance = value; }
        }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = { Vector3.zero, new Vector3(0f, 0f, 1f) };  // Unity starts a line with these two points
        public float startWidth = 1f, widthMultiplier = 1f;
        public Color startColor = Color.white;
        public int positionCount
        {
            get { return m_Positions.Length; }
            set { System.Array.Resize(ref m_Positions, value); }
        }
        public void SetVertexCount(int count) { positionCount = count; }
        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
        /// <summary>
        /// The end width is ignored here, unlike Unity, which sets both the start width and the end
        /// width.
        /// </summary>
        public void SetWidth(float start, float end) { startWidth = start; }
        /// <summary>
        /// The end colour is ignored here, unlike Unity, which sets both the start colour and the
        /// end colour.
        /// </summary>
        public void SetColors(Color start, Color end) { startColor = start; }
    }

    public class Light : Behaviour
    {
    }

    public static class RenderSettings
    {
        public static Color ambientSkyColor { get; set; } = Color.gray;
    }

    /// <summary>Immediate-mode drawing: nothing is drawn.</summary>
    public static class GL
    {
        public const int LINES = 1;
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Vertex3(float x, float y, float z) { }
    }

    /// <summary>Keeps its parameters and the state last played; nothing is animated.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        public float speed = 1f;
        public string CurrentState { get; private set; } = "";
        public void SetBool(string name, bool value) { m_Parameters[name] = value; }
        public bool GetBool(string name) { return m_Parameters.TryGetValue(name, out object v) && (bool)v; }
        public void Play(string stateName) { CurrentState = stateName; }
    }

    /// <summary>Keeps the clip it was told to play; no sound is made.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        public AudioClip lastPlayed { get; private set; }
        public void Play() { isPlaying = clip != null; lastPlayed = clip; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { lastPlayed = c; }
    }
}
