// Stand-in for the Unity engine's platform classes (not Unity itself): Application, Screen, Debug,
// Input, LayerMask, the Android plugin bridge and the inspector attributes. The system language
// and the device region come from this machine's locale (LANG).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18
    }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Application
    {
        internal static string s_PersistentDataPath = Path.Combine(Path.GetTempPath(), "unity-persistent");
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        public static string persistentDataPath { get { Directory.CreateDirectory(s_PersistentDataPath); return s_PersistentDataPath; } }
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string temporaryCachePath { get { return Path.GetTempPath(); } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return true; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string version { get { return "1.0"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }

        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
                {
                    case "ja": return SystemLanguage.Japanese;
                    case "en": return SystemLanguage.English;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "es": return SystemLanguage.Spanish;
                    case "it": return SystemLanguage.Italian;
                    case "ko": return SystemLanguage.Korean;
                    case "zh": return SystemLanguage.Chinese;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    case "iv": return SystemLanguage.English;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>Only logs the address: the stand-in opens no connection.</summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void Quit() { Debug.Log("Application.Quit"); }

        internal static void Log(string message, string stack, LogType type) { logMessageReceived?.Invoke(message, stack, type); }
    }

    public static class Screen
    {
        internal static int s_Width = 960, s_Height = 540;
        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
        public static float dpi { get { return 160f; } }
        public static Rect safeArea { get { return new Rect(0f, 0f, s_Width, s_Height); } }
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; } = true;
    }

    public static class Debug
    {
        public static bool isDebugBuild { get { return false; } }
        public static void Log(object message) { Application.Log(Str(message), "", LogType.Log); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Application.Log(Str(message), "", LogType.Warning); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Application.Log(Str(message), "", LogType.Error); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception exception) { Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception); }
        public static void Assert(bool condition) { if (!condition) Application.Log("Assertion failed", "", LogType.Assert); }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        static string Str(object o) { return o == null ? "Null" : o.ToString(); }
    }

    public struct LayerMask
    {
        static readonly List<string> s_Names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        int m_Mask;
        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { m_Mask = intVal }; }

        /// <summary>Built-in layers keep Unity's numbers; the project's own layers are numbered from 8 as first named.</summary>
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int i = s_Names.IndexOf(layerName);
            if (i >= 0) return i;
            if (s_Names.Count >= 32) return -1;
            s_Names.Add(layerName);
            return s_Names.Count - 1;
        }
        public static string LayerToName(int layer) { return layer >= 0 && layer < s_Names.Count ? s_Names[layer] : ""; }
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
        public static int touchCount { get { return 0; } }
        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKey(KeyCode key) { return false; }
    }
    public enum KeyCode { None = 0, Escape = 27, Space = 32 }

    /// <summary>The device's language plugin answers GetLanguage with 1 when the region is the US.</summary>
    public class AndroidJavaObject : IDisposable
    {
        readonly string m_ClassName;
        public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; }
        public T Call<T>(string methodName, params object[] args)
        {
            if (m_ClassName == "jp.pascal.language.CheckLanguage" && methodName == "GetLanguage" && typeof(T) == typeof(int))
            {
                string region = "";
                try { region = new RegionInfo(CultureInfo.CurrentCulture.Name).TwoLetterISORegionName; } catch (ArgumentException) { }
                return (T)(object)(region == "US" ? 1 : 0);
            }
            return default(T);
        }
        public void Call(string methodName, params object[] args) { }
        public void Dispose() { }
    }

    public class PropertyAttribute : Attribute { public int order { get; set; } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : PropertyAttribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
}
