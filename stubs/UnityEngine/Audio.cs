// Stand-in for the Unity engine's audio: an AudioSource keeps its volume and pitch, an AudioMixer its exposed float
// parameters by name. Nothing is played.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;
    }
}

namespace UnityEngine.Audio
{
    public partial class AudioMixer : Object
    {
        readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();

        /// <summary>Sets an exposed parameter; false when the name is empty.</summary>
        public bool SetFloat(string name, float value)
        {
            if (string.IsNullOrEmpty(name)) return false;
            m_floats[name] = value;
            return true;
        }

        /// <summary>The exposed parameter's value; false (and 0) when it was never set.</summary>
        public bool GetFloat(string name, out float value) => m_floats.TryGetValue(name ?? "", out value);
    }
}
