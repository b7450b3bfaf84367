// Small working replacement of DOTween (DG.Tweening), own code written from the project's calls: the shortcuts on a
// Light (colour, intensity, shadow strength, and a blendable colour: several such tweens add their changes).
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static partial class ShortcutExtensions
    {
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Light target, Color endValue, float duration) =>
            DOTween.ToColor(target, () => target.color, x => target.color = x, endValue, duration);

        public static TweenerCore<float, float, FloatOptions> DOIntensity(this Light target, float endValue, float duration) =>
            DOTween.ToFloat(target, () => target.intensity, x => target.intensity = x, endValue, duration);

        public static TweenerCore<float, float, FloatOptions> DOShadowStrength(this Light target, float endValue, float duration) =>
            DOTween.ToFloat(target, () => target.shadowStrength, x => target.shadowStrength = x, endValue, duration);

        /// <summary>Adds to the light's colour the change from its colour now to endValue, over the duration.</summary>
        public static Tweener DOBlendableColor(this Light target, Color endValue, float duration)
        {
            Color change = endValue - target.color, added = new Color(0f, 0f, 0f, 0f);
            return DOTween.ToColor(target, () => added, x => { target.color += x - added; added = x; }, change, duration);
        }
    }
}
