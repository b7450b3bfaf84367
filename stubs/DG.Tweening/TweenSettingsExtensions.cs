// Small working replacement of DOTween (DG.Tweening), own code written from the project's calls: the settings that
// are chained on a tween (ease, id, target, OnComplete, the SetOptions overloads Lua reaches through XLua's
// extension-method map) and the building of a Sequence (Append, Join, Insert, AppendInterval, AppendCallback).
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// A null tween throws here and a killed one is still changed, where DOTween returns either
        /// unchanged.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        /// <summary>
        /// Unlike DOTween, which ignores a null, killed or already nested tween and a Sequence that
        /// has started, this inserts whatever it is given.
        /// </summary>
        public static Sequence Append(this Sequence s, Tween t) => s.Insert(s.duration, t, null);
        public static Sequence Join(this Sequence s, Tween t) => s.Insert(s.Last, t, null);
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s.Insert(atPosition, t, null);
        public static Sequence AppendInterval(this Sequence s, float interval) => s.AppendInterval(interval);
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s.Insert(s.duration, null, callback);

        /// <summary>
        /// This resets the axis constraint to None, where DOTween's snapping-only overload keeps
        /// the one already set.
        /// </summary>
        public static Tweener SetOptions(this TweenerCore<Vector2, Vector2, VectorOptions> t, bool snapping) =>
            SetOptions(t, AxisConstraint.None, snapping);
        public static Tweener SetOptions(this TweenerCore<Vector2, Vector2, VectorOptions> t, AxisConstraint axisConstraint, bool snapping)
        {
            t.plugOptions = new VectorOptions { axisConstraint = axisConstraint, snapping = snapping };
            return t;
        }
        public static Tweener SetOptions(this TweenerCore<Vector4, Vector4, VectorOptions> t, bool snapping) =>
            SetOptions(t, AxisConstraint.None, snapping);
        public static Tweener SetOptions(this TweenerCore<Vector4, Vector4, VectorOptions> t, AxisConstraint axisConstraint, bool snapping)
        {
            t.plugOptions = new VectorOptions { axisConstraint = axisConstraint, snapping = snapping };
            return t;
        }
        /// <summary>true: the rotation takes the shortest way to the end angles; false: it turns by the whole difference.</summary>
        public static Tweener SetOptions(this TweenerCore<Quaternion, Vector3, QuaternionOptions> t, bool useShortest360Route)
        {
            t.plugOptions.rotateMode = useShortest360Route ? RotateMode.Fast : RotateMode.FastBeyond360;
            return t;
        }
        public static Tweener SetOptions(this TweenerCore<Rect, Rect, RectOptions> t, bool snapping)
        {
            t.plugOptions.snapping = snapping;
            return t;
        }
        public static Tweener SetOptions(this TweenerCore<string, string, StringOptions> t, bool richTextEnabled, ScrambleMode scrambleMode, string scrambleChars)
        {
            t.plugOptions = new StringOptions { richTextEnabled = richTextEnabled, scrambleMode = scrambleMode, scrambledChars = scrambleChars };
            return t;
        }
        public static Tweener SetOptions(this TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t, bool snapping) =>
            SetOptions(t, AxisConstraint.None, snapping);
        public static Tweener SetOptions(this TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t, AxisConstraint axisConstraint, bool snapping)
        {
            t.plugOptions = new Vector3ArrayOptions { axisConstraint = axisConstraint, snapping = snapping };
            return t;
        }
    }
}
