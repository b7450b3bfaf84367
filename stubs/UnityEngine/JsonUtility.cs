// Stand-in for the Unity engine's JsonUtility: hands on to System.Text.Json over public fields (IncludeFields); keys
// the JSON does not hold leave their fields at their defaults.
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        internal static readonly JsonSerializerOptions s_options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, s_options);
    }
}
