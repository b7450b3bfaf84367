// Stand-in for the Unity engine's Animator: the controller's first clip is its current state (Play picks another by
// the clip's name). While the Animator is
// active and enabled its clip's time runs on the host's frames (after Update), up to the clip's end, and each
// AnimationEvent calls its function by name on the object's scripts when the time passes it. Enabling the Animator
// again starts the clip over (Unity resets a disabled Animator); a disabled Animator reports no current clip. Bool
// parameters are kept by name. Nothing is posed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public partial class AnimationClip : Object
    {
        readonly List<AnimationEvent> m_events = new List<AnimationEvent>();

        /// <summary>The clip's length in seconds (a stand-in clip has no curves, so the host or a test sets it).</summary>
        public float length { get; set; }
        public AnimationEvent[] events
        {
            get => m_events.ToArray();
            set { m_events.Clear(); m_events.AddRange(value); }
        }
        public void AddEvent(AnimationEvent evt) => m_events.Add(evt);
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip;
        public float weight;
    }

    /// <summary>The animator controller asset, reduced to the clips of its states (the first is the default state).</summary>
    public partial class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public partial class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
        float m_time;
        bool m_playing;
        string m_state;

        static Animator() => EngineHost.FrameUpdating += UpdateAll;

        AnimationClip CurrentClip =>
            runtimeAnimatorController?.animationClips.FirstOrDefault(c => c.name == m_state) ?? runtimeAnimatorController?.animationClips.FirstOrDefault();

        public void Play(string stateName) { m_state = stateName; m_playing = false; }
        public bool IsInTransition(int layerIndex) => false;
        /// <summary>Evaluates the Animator now, moving its time on by deltaTime.</summary>
        public void Update(float deltaTime) => Advance(deltaTime);

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            AnimationClip clip = CurrentClip;
            return layerIndex != 0 || clip == null || !isActiveAndEnabled ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = clip, weight = 1f } };
        }

        public void SetBool(string name, bool value) => m_bools[name] = value;
        public bool GetBool(string name) => m_bools.TryGetValue(name, out bool v) && v;

        static void UpdateAll()
        {
            foreach (var go in EngineHost.AllGameObjects())
                foreach (var a in go.GetComponents<Animator>())
                    a.Advance(Time.deltaTime);
        }

        void Advance(float dt)
        {
            if (!isActiveAndEnabled) { m_playing = false; return; }
            float from = m_playing ? m_time : -1f;
            if (!m_playing) { m_playing = true; m_time = 0f; }
            AnimationClip clip = CurrentClip;
            if (clip == null || m_time >= clip.length) return;
            m_time = Mathf.Min(m_time + dt, clip.length);
            foreach (var e in clip.events)
            {
                if (e.time <= from || e.time > m_time) continue;
                foreach (var c in gameObject.GetComponents<MonoBehaviour>()) EngineHost.Call(c, e.functionName);
                if (!isActiveAndEnabled) return;
            }
        }
    }
}
