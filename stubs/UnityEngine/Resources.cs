// Stand-in for the Unity engine's Resources.Load: an asset is the file under Assets/Resources/ (Application.dataPath)
// whose path without its extension is the one asked for. A PNG loads as a Texture2D (through BigGustave), an .asset as
// its ScriptableObject; other files load as nothing yet. Each load reads the file anew.
using System;
using System.IO;
using System.Linq;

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
            if (file != null && file.EndsWith(".asset", StringComparison.OrdinalIgnoreCase)) return ScriptableObject.Load(file);
            if (file == null || !file.EndsWith(".png", StringComparison.OrdinalIgnoreCase)) return null;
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
