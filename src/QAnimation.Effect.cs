/*
 * Lua-callable animation helpers. QEffect tweens an object to the world point under its own screen
 * position, at the depth between the camera and the object's parent. When the tween ends it stops
 * that transform's tweens, hides the object, plays one Spine clip on it and on its first child,
 * and runs the callback. DampMotion eases a value toward a target by a frame-time step.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using SpineAnim;
using Spine.Unity;
using XLua;


/// <summary>
/// 公用动画控制
/// </summary>
[LuaCallCSharp]
public partial class QAnimation
{


    #region animation
    public QAnimation()
    {
    }

    public static void QEffect(GameObject Obj, float time = 1f, ED_Void EndUp = null)
    {
        Vector3 moveVector = Camera.main.WorldToScreenPoint(Obj.transform.position);
        // Needs a parent, and Camera.main must exist.
        moveVector.z = Mathf.Abs(Camera.main.transform.position.z - Obj.transform.parent.position.z);
        Vector3 MoveTo = Camera.main.ScreenToWorldPoint(moveVector);
        Obj.transform.DOMove(MoveTo, time).OnComplete(
            new TweenCallback(
                delegate
                {
                    DOTween.Kill(Obj.transform);
                    Obj.SetActive(false);
                    string pressMotion = "chuxian3";
                    SkeletonAnimationManager.Instance.UpdateAnimation(pressMotion, false, 0, Obj.GetComponent<SkeletonGraphic>());
                    SkeletonAnimationManager.Instance.UpdateAnimation(pressMotion, false, 0, Obj.transform.GetChild(0).GetComponent<SkeletonGraphic>());
                    if (EndUp != null)
                        EndUp();
                }
                )); ;
    }
    public static float DampMotion(float oldValue, float newValue, float damp = 5f, float timeOffset = 20f)
    {
        float step = Time.deltaTime * damp;
        step = Mathf.Min(step, timeOffset);
        // Example: deltaTime 0.02, damp 5 gives step 0.1; easing 0 toward 10 returns 1.
        return oldValue + (newValue - oldValue) * step;
    }

    #endregion
}
