// Small working replacement of DOTween (DG.Tweening), own code written from the project's calls: the LineRenderer
// colour shortcut, which moves the line's start and end colours together (Color2) from a given start.
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Two colours tweened together.</summary>
    public struct Color2
    {
        public Color ca, cb;
        public Color2(Color ca, Color cb) { this.ca = ca; this.cb = cb; }
    }

    public static partial class ShortcutExtensions
    {
        public static Tweener DOColor(this LineRenderer target, Color2 startValue, Color2 endValue, float duration) =>
            DOTween.ApplyTo<Color2, Color2, ColorOptions>(() => startValue, x => { target.startColor = x.ca; target.endColor = x.cb; }, endValue,
                duration, x => x, (t, f) => f == 1f ? t.endValue
                    : new Color2(Color.Lerp(t.startValue.ca, t.endValue.ca, f), Color.Lerp(t.startValue.cb, t.endValue.cb, f))).SetTarget(target);
    }
}
