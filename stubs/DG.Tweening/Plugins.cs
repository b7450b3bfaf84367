// Small working replacement of DOTween (DG.Tweening), own code written from the project's calls: the options a tween
// of each value kind carries, and how each kind takes its value at a fraction of its change (the plugins). The
// fraction 1 gives exactly the end value.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
    /// <summary>axisConstraint: only that axis moves; snapping: values are rounded to whole numbers.</summary>
    public struct VectorOptions { internal AxisConstraint axisConstraint; internal bool snapping; }
    /// <summary>alphaOnly: only the alpha moves (fades).</summary>
    public struct ColorOptions { internal bool alphaOnly; }
    public struct QuaternionOptions { internal RotateMode rotateMode; }
    public struct RectOptions { internal bool snapping; }
    public struct StringOptions { internal bool richTextEnabled; internal ScrambleMode scrambleMode; internal string scrambledChars; }
    public struct Vector3ArrayOptions { internal AxisConstraint axisConstraint; internal bool snapping; }
}

namespace DG.Tweening.Plugins
{
    internal static class ValuePlugins
    {
        static float L(float a, float b, float f) => f == 1f ? b : a + (b - a) * f;

        internal static float FloatValue(TweenerCore<float, float, FloatOptions> t, float f) => L(t.startValue, t.endValue, f);

        internal static Vector2 Vector2Value(TweenerCore<Vector2, Vector2, VectorOptions> t, float f) =>
            Vector(t.plugOptions, t.getter(), t.startValue, t.endValue, f);

        internal static Vector3 Vector3Value(TweenerCore<Vector3, Vector3, VectorOptions> t, float f) =>
            Vector(t.plugOptions, t.getter(), t.startValue, t.endValue, f);

        static Vector4 Vector(VectorOptions o, Vector4 current, Vector4 a, Vector4 b, float f)
        {
            var v = new Vector4(L(a.x, b.x, f), L(a.y, b.y, f), L(a.z, b.z, f), L(a.w, b.w, f));
            if (o.snapping) v = new Vector4(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z), Mathf.Round(v.w));
            if (o.axisConstraint == AxisConstraint.None) return v;
            int axis = (int)o.axisConstraint - 1;
            current[axis] = v[axis];
            return current;
        }

        internal static Color ColorValue(TweenerCore<Color, Color, ColorOptions> t, float f)
        {
            Color a = t.startValue, b = t.endValue, c = t.getter();
            c.a = L(a.a, b.a, f);
            if (t.plugOptions.alphaOnly) return c;
            return new Color(L(a.r, b.r, f), L(a.g, b.g, f), L(a.b, b.b, f), c.a);
        }

        /// <summary>Euler angles from the start; RotateMode.Fast takes each axis the short way round.</summary>
        internal static Quaternion RotationValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, float f)
        {
            if (f == 1f) return Quaternion.Euler(t.endValue);
            Vector3 change = t.endValue - t.startValue;
            if (t.plugOptions.rotateMode == RotateMode.Fast)
                for (int i = 0; i < 3; i++) change[i] -= 360f * Mathf.Floor((change[i] + 180f) / 360f);
            return Quaternion.Euler(t.startValue + change * f);
        }
    }
}

namespace DG.Tweening.CustomPlugins
{
    /// <summary>DOLocalJump's arc: a straight move with numJumps hops of jumpPower height on top.</summary>
    internal static class JumpPlugin
    {
        internal static System.Func<TweenerCore<Vector3, Vector3, VectorOptions>, float, Vector3> Arc(float jumpPower, int numJumps) => (t, f) =>
        {
            Vector3 v = Plugins.ValuePlugins.Vector3Value(t, f);
            float hop = f * numJumps - Mathf.Floor(f * numJumps);
            v.y += 4f * jumpPower * hop * (1f - hop);
            return v;
        };
    }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    /// <summary>The path a path tween follows; named by the XLua registration table. No path tween is called.</summary>
    public class Path
    {
    }
}
