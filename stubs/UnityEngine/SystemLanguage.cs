// Stand-in for the Unity engine's Application.systemLanguage: the device's language, a plain value.
namespace UnityEngine
{
    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41 }

    public static partial class Application
    {
        public static SystemLanguage systemLanguage { get; } = SystemLanguage.English;
    }
}
