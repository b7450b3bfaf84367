// Stand-in for the Unity engine's Material and Shader: a shader is only its name (Shader.Find finds every name), and a
// material keeps the properties set on it by name. Nothing is shaded.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();
        readonly Dictionary<string, Vector4> m_vectors = new Dictionary<string, Vector4>();

        public Material(Shader shader)
        {
            if (shader == null) throw new ArgumentNullException(nameof(shader));
        }

        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public void SetTexture(string name, Texture value) => m_textures[name] = value;
        public Texture GetTexture(string name) => m_textures.TryGetValue(name, out var t) ? t : null;
        public void SetFloat(string name, float value) => m_floats[name] = value;
        public float GetFloat(string name) => m_floats.TryGetValue(name, out var f) ? f : 0f;
        public void SetVector(string name, Vector4 value) => m_vectors[name] = value;
        public Vector4 GetVector(string name) => m_vectors.TryGetValue(name, out var v) ? v : Vector4.zero;
    }
}
