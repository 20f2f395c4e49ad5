// Stand-in for the Unity engine's platform classes (not Unity itself): Application, Screen, Debug,
// Input, LayerMask, the Android plugin bridge and the inspector attributes. The system language
// and the device region come from this machine's locale (LANG).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Has fewer languages than Unity's enum, with other numbers, so an int cast of a value does
    /// not match Unity's value.
    /// </summary>
    public enum SystemLanguage
    {
        Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Unknown
    }
    public enum LogType { Error = 0, Log = 3, Exception = 4 }

    public static class Application
    {
        internal static string s_PersistentDataPath = Path.Combine(Path.GetTempPath(), "unity-persistent");
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        public static string persistentDataPath { get { Directory.CreateDirectory(s_PersistentDataPath); return s_PersistentDataPath; } }
        /// <summary>
        /// Always false here; Unity gives true when running in the Editor.
        /// </summary>
        public static bool isEditor { get { return false; } }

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

        internal static void Log(string message, string stack, LogType type) { logMessageReceived?.Invoke(message, stack, type); }
    }

    public static class Screen
    {
        /// <summary>
        /// Stays 960×540 until EngineLoop.SetScreen changes it; Unity reports the real screen or
        /// window size.
        /// </summary>
        internal static int s_Width = 960, s_Height = 540;
        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
    }

    public static class Debug
    {
        /// <summary>
        /// Always false here; Unity gives true in the Editor and in development builds.
        /// </summary>
        public static bool isDebugBuild { get { return false; } }
        /// <summary>
        /// Nothing is printed: the message only reaches logMessageReceived handlers, while Unity
        /// also writes it to its console and log file.
        /// </summary>
        public static void Log(object message) { Application.Log(Str(message), "", LogType.Log); }
        public static void LogError(object message) { Application.Log(Str(message), "", LogType.Error); }
        public static void LogException(Exception exception) { Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        static string Str(object o) { return o == null ? "Null" : o.ToString(); }
    }

    public struct LayerMask
    {
        static readonly List<string> s_Names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        int m_Mask;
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
    }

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
            // Any other class or method runs no Java and returns default(T), where Unity calls
            // into the Java class.
            return default(T);
        }
        public void Dispose() { }
    }

    public class PropertyAttribute : Attribute { public int order { get; set; } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : PropertyAttribute
    {
        public RangeAttribute(float min, float max) { }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
