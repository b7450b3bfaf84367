// Small working replacement of DOTween (DG.Tweening), own code written from the project's calls: the shortcut
// tweens on Transform (move, local move, scale, local rotate, local jump) and DOKill on a component. Each shortcut's
// target is its component, so DOKill and DOTween.Kill find it by that.
using DG.Tweening.Core;
using DG.Tweening.CustomPlugins;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static partial class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration) =>
            DOTween.ToVector3(target, () => target.position, x => target.position = x, endValue, duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            DOTween.ToVector3(target, () => target.localPosition, x => target.localPosition = x, endValue, duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.ToVector3(target, () => target.localScale, x => target.localScale = x, endValue, duration);

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration,
            RotateMode mode = RotateMode.Fast)
        {
            var t = DOTween.ApplyTo<Quaternion, Vector3, QuaternionOptions>(() => target.localRotation, x => target.localRotation = x, endValue,
                duration, x => x.eulerAngles, ValuePlugins.RotationValue).SetTarget(target);
            t.plugOptions.rotateMode = mode;
            return t;
        }

        /// <summary>Jumps to endValue in numJumps hops of jumpPower height; the returned Sequence carries the ease.</summary>
        public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            var arc = DOTween.ApplyTo<Vector3, Vector3, VectorOptions>(() => target.localPosition, x => target.localPosition = x, endValue,
                duration, x => x, JumpPlugin.Arc(jumpPower, numJumps)).SetEase(Ease.Linear);
            return DOTween.Sequence().Append(arc).SetTarget(target);
        }

        /// <summary>Kills the tweens whose target is this component (completing them first if asked); returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
    }
}
