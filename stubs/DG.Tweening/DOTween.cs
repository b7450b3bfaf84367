// Small working replacement of DOTween (DG.Tweening), own code written from the project's calls: the tween manager.
// Tweens live in one list and are advanced once a frame by the engine stand-in's host (EngineHost.FrameUpdating) by
// Time.deltaTime; a host reset kills them all. A top-level tween that reaches its end calls OnComplete and is killed.
// Kill finds top-level tweens by target or id (tweens nested in a Sequence go with their Sequence).
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InSine, OutSine, OutQuad, OutQuint, OutBack }

    public enum RotateMode { Fast, FastBeyond360 }

    public enum AxisConstraint { None, X, Y, Z, W }

    public enum ScrambleMode { None }

    public static class DOTween
    {
        internal static readonly List<Tween> s_tweens = new List<Tween>();
        static bool s_skipSequenceCallbacks;

        static DOTween()
        {
            EngineHost.FrameUpdating += Update;
            EngineHost.Resetting += () =>
            {
                foreach (Tween t in s_tweens) t.killed = true;
                s_tweens.Clear();
            };
        }

        public static Sequence Sequence() => Add(new Sequence());

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            ToFloat(null, getter, setter, endValue, duration);

        /// <summary>Kills the top-level tweens with this target or id; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in Find(targetOrId)) { Kill(t, complete); n++; }
            return n;
        }

        internal static T Add<T>(T t) where T : Tween
        {
            s_tweens.Add(t);
            return t;
        }

        internal static TweenerCore<T1, T2, TOptions> ApplyTo<T1, T2, TOptions>(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue,
            float duration, System.Func<T1, T2> toStart, System.Func<TweenerCore<T1, T2, TOptions>, float, T1> evaluate) where TOptions : struct =>
            Add(new TweenerCore<T1, T2, TOptions>
            {
                getter = getter, setter = setter, endValue = endValue, duration = duration,
                toStart = toStart, evaluate = evaluate, ease = Ease.OutQuad,
            });

        internal static TweenerCore<float, float, FloatOptions> ToFloat(object target, DOGetter<float> getter, DOSetter<float> setter,
            float endValue, float duration) =>
            ApplyTo<float, float, FloatOptions>(getter, setter, endValue, duration, x => x, ValuePlugins.FloatValue).SetTarget(target);

        internal static TweenerCore<Vector2, Vector2, VectorOptions> ToVector2(object target, DOGetter<Vector2> getter, DOSetter<Vector2> setter,
            Vector2 endValue, float duration) =>
            ApplyTo<Vector2, Vector2, VectorOptions>(getter, setter, endValue, duration, x => x, ValuePlugins.Vector2Value).SetTarget(target);

        internal static TweenerCore<Vector3, Vector3, VectorOptions> ToVector3(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter,
            Vector3 endValue, float duration) =>
            ApplyTo<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration, x => x, ValuePlugins.Vector3Value).SetTarget(target);

        internal static TweenerCore<Color, Color, ColorOptions> ToColor(object target, DOGetter<Color> getter, DOSetter<Color> setter,
            Color endValue, float duration) =>
            ApplyTo<Color, Color, ColorOptions>(getter, setter, endValue, duration, x => x, ValuePlugins.ColorValue).SetTarget(target);

        internal static List<Tween> Find(object targetOrId) =>
            s_tweens.FindAll(t => !t.killed && (Same(t.target, targetOrId) || Same(t.id, targetOrId)));

        static bool Same(object a, object b) => a != null && (ReferenceEquals(a, b) || !(a is Object) && a.Equals(b));

        internal static void Kill(Tween t, bool complete)
        {
            if (t.killed) return;
            if (complete) Complete(t, false);
            t.killed = true;
        }

        /// <summary>Sends a tween to its end, calling its OnComplete; a Sequence's own callbacks only withCallbacks.</summary>
        internal static void Complete(Tween t, bool withCallbacks)
        {
            if (t.completed) return;
            bool skip = s_skipSequenceCallbacks;
            s_skipSequenceCallbacks = !withCallbacks;
            t.backwards = false;
            try { t.Goto(t.duration); }
            finally { s_skipSequenceCallbacks = skip; }
        }

        internal static bool SkipSequenceCallbacks => s_skipSequenceCallbacks;

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in s_tweens.ToArray())
            {
                if (t.killed || !t.playing) continue;
                // A tween whose target object was destroyed is dropped.
                if (t.target is Object o && !o) { t.killed = true; continue; }
                t.Goto(t.position + (t.backwards ? -dt : dt));
            }
            s_tweens.RemoveAll(t => t.killed);
        }

        /// <summary>The ease formulas: the fraction of the change reached at the fraction t of the duration.</summary>
        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
                case Ease.OutSine: return Mathf.Sin(t * Mathf.PI / 2f);
                case Ease.OutQuad: return 1f - (1f - t) * (1f - t);
                case Ease.OutQuint: return 1f - Mathf.Pow(1f - t, 5f);
                case Ease.OutBack:
                    const float s = 1.70158f;
                    t -= 1f;
                    return t * t * ((s + 1f) * t + s) + 1f;
                default: return t;
            }
        }
    }
}
