// Small working replacement of DOTween (DG.Tweening), own code written from the project's calls: the UI module's
// shortcuts (CanvasGroup fade, LayoutElement sizes, Outline colour, fade and distance). Each tween's target is its
// component.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration) =>
            DOTween.ToFloat(target, () => target.alpha, x => target.alpha = x, endValue, duration);

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOFlexibleSize(this LayoutElement target, Vector2 endValue, float duration, bool snapping) =>
            Size(target, () => new Vector2(target.flexibleWidth, target.flexibleHeight),
                x => { target.flexibleWidth = x.x; target.flexibleHeight = x.y; }, endValue, duration, snapping);

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOMinSize(this LayoutElement target, Vector2 endValue, float duration, bool snapping) =>
            Size(target, () => new Vector2(target.minWidth, target.minHeight),
                x => { target.minWidth = x.x; target.minHeight = x.y; }, endValue, duration, snapping);

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOPreferredSize(this LayoutElement target, Vector2 endValue, float duration, bool snapping) =>
            Size(target, () => new Vector2(target.preferredWidth, target.preferredHeight),
                x => { target.preferredWidth = x.x; target.preferredHeight = x.y; }, endValue, duration, snapping);

        static TweenerCore<Vector2, Vector2, VectorOptions> Size(LayoutElement target, DOGetter<Vector2> getter, DOSetter<Vector2> setter,
            Vector2 endValue, float duration, bool snapping)
        {
            var t = DOTween.ToVector2(target, getter, setter, endValue, duration);
            t.plugOptions.snapping = snapping;
            return t;
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Outline target, Color endValue, float duration) =>
            DOTween.ToColor(target, () => target.effectColor, x => target.effectColor = x, endValue, duration);

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Outline target, float endValue, float duration)
        {
            var t = DOTween.ToColor(target, () => target.effectColor, x => target.effectColor = x, new Color(0f, 0f, 0f, endValue), duration);
            t.plugOptions.alphaOnly = true;
            return t;
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOScale(this Outline target, Vector2 endValue, float duration) =>
            DOTween.ToVector2(target, () => target.effectDistance, x => target.effectDistance = x, endValue, duration);
    }
}
