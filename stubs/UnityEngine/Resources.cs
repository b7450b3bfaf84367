// Stand-in for the Unity engine's asset loading. Resources.Load finds the file under Assets/Resources/ (Application.dataPath)
// whose path without its extension is the one asked for; LoadFile (also under Addressables) reads an asset file: a PNG
// loads as a Texture2D (through BigGustave) and anew each time; a .prefab, once, as a GameObject template (kept under an
// inactive holder, so only its copies run); an .asset as its ScriptableObject; other files as a TextAsset. A prefab
// file is JSON: { "name", "active", "components": [{ "type": full type name, field or property: JSON value... }], "children": [...] }.
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            string full = Path.Combine(Application.dataPath, "Resources", path);
            string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
            string file = Directory.Exists(dir)
                ? Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name)
                : null;
            return file == null ? null : LoadFile(file);
        }

        static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();
        static GameObject s_prefabHolder;
        static readonly JsonSerializerOptions s_json = new JsonSerializerOptions { IncludeFields = true };

        internal static Object LoadFile(string file)
        {
            if (!File.Exists(file)) return null;
            string name = Path.GetFileNameWithoutExtension(file);
            if (file.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase))
            {
                file = Path.GetFullPath(file);
                if (!s_prefabs.TryGetValue(file, out GameObject prefab) || prefab == null)
                {
                    if (s_prefabHolder == null) { s_prefabHolder = new GameObject("Prefabs"); s_prefabHolder.SetActive(false); }
                    using var doc = JsonDocument.Parse(File.ReadAllText(file));
                    s_prefabs[file] = prefab = Build(doc.RootElement, s_prefabHolder.transform);
                }
                return prefab;
            }
            if (file.EndsWith(".asset", StringComparison.OrdinalIgnoreCase)) return ScriptableObject.Load(file);
            if (!file.EndsWith(".png", StringComparison.OrdinalIgnoreCase)) return new TextAsset(File.ReadAllText(file)) { name = name };
            var png = BigGustave.Png.Open(File.ReadAllBytes(file));
            var tex = new Texture2D(png.Width, png.Height) { name = name };
            for (int y = 0; y < png.Height; y++)
                for (int x = 0; x < png.Width; x++)
                {
                    var p = png.GetPixel(x, png.Height - 1 - y);
                    tex.m_pixels[y * png.Width + x] = new Color(p.R / 255f, p.G / 255f, p.B / 255f, p.A / 255f);
                }
            return tex;
        }

        static GameObject Build(JsonElement e, Transform parent)
        {
            var go = new GameObject(e.GetProperty("name").GetString());
            go.transform.SetParent(parent, false);
            if (e.TryGetProperty("components", out JsonElement components))
                foreach (JsonElement c in components.EnumerateArray())
                {
                    string typeName = c.GetProperty("type").GetString();
                    Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).First(t => t != null);
                    Component component = go.GetComponent(type) ?? go.AddComponent(type);
                    foreach (JsonProperty p in c.EnumerateObject())
                    {
                        if (p.Name == "type") continue;
                        FieldInfo f = type.GetField(p.Name);
                        PropertyInfo prop = f == null ? type.GetProperty(p.Name) : null;
                        object value = p.Value.Deserialize(f?.FieldType ?? prop.PropertyType, s_json);
                        if (f != null) f.SetValue(component, value); else prop.SetValue(component, value);
                    }
                }
            if (e.TryGetProperty("children", out JsonElement children))
                foreach (JsonElement child in children.EnumerateArray()) Build(child, go.transform);
            if (e.TryGetProperty("active", out JsonElement active)) go.SetActive(active.GetBoolean());
            return go;
        }
    }

    public static partial class Application
    {
        /// <summary>The project's Assets folder: the first one found beside the program's folder or above it.</summary>
        public static string dataPath { get; } = FindAssets();

        static string FindAssets()
        {
            for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) return Path.Combine(d.FullName, "Assets");
            return Path.Combine(Directory.GetCurrentDirectory(), "Assets");
        }
    }
}
