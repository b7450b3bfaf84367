// Stand-in for the Unity engine's runtime services: Time, Debug (to the console), Application, SystemInfo, Screen,
// PlayerPrefs (in memory, written to a file under Application.persistentDataPath on Save), and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13,
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Debug
    {
        public static bool isDebugBuild { get; internal set; } = true;
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static partial class Application
    {
        public static string version { get; internal set; } = "1.0.0";
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
        public static string persistentDataPath { get; internal set; } = Path.Combine(Path.GetTempPath(), "game-persistent");
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A fixed value, the same on every run and machine, while Unity gives an identifier for
        /// the device.
        /// </summary>
        public static string deviceUniqueIdentifier { get; internal set; } = "0123456789abcdef0123456789abcdef";
    }

    public static partial class Screen
    {
        public static int width { get; internal set; } = 2048;
        public static int height { get; internal set; } = 1536;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> s_values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (s_values == null)
                    s_values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                return s_values;
            }
        }
        /// <summary>Forgets what is in memory, so the next read loads the saved file (the host does this on reset).</summary>
        internal static void Unload() => s_values = null;

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = JsonSerializer.SerializeToElement(value);
        /// <summary>
        /// Within this class only Save writes the file, while Unity also writes the preferences on
        /// its own when the application quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    // Inspector attributes: they carry values for the editor only.
    public class PropertyAttribute : Attribute { }
    /// <summary>
    /// These constructors drop their arguments, while Unity's attributes keep them in public fields
    /// (tooltip, header, min and max, height).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)] public class SpaceAttribute : PropertyAttribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
