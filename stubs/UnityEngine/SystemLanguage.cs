// Stand-in for the Unity engine's Application.systemLanguage: the device's language, a plain value the host may set.
namespace UnityEngine
{
    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static partial class Application
    {
        public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;
    }

    public static partial class EngineHost
    {
        public static void SetSystemLanguage(SystemLanguage language) => Application.systemLanguage = language;
    }
}
