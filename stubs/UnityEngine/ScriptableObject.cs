// Stand-in for the Unity engine's ScriptableObject, a data asset. An asset file (.asset under Assets/Resources/) is JSON:
// "type" names the class, the other keys set its public fields; a field that holds an engine Object takes the
// Resources path of that asset.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        internal static ScriptableObject Load(string file)
        {
            using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file));
            string typeName = doc.RootElement.GetProperty("type").GetString();
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).First(t => t != null);
            var asset = (ScriptableObject)Activator.CreateInstance(type, true);
            asset.name = Path.GetFileNameWithoutExtension(file);
            foreach (JsonProperty p in doc.RootElement.EnumerateObject())
            {
                FieldInfo f = type.GetField(p.Name);
                if (f == null) continue;
                f.SetValue(asset, typeof(Object).IsAssignableFrom(f.FieldType)
                    ? Resources.Load(p.Value.GetString())
                    : p.Value.Deserialize(f.FieldType, JsonUtility.s_options));
            }
            return asset;
        }
    }
}
