using UnityEngine;
using DG.Tweening;

//动画
public class QAnimation : MonoBehaviour
{
    //小幅度弹动
    public static void QEffect(GameObject gameobject, float intervalTime = 1, ED_Void call = null)
    {
        // Restarts any running action and animates from the current x scale, which is applied to
        // both axes.
        gameobject.SetActive(true);
        float scale = gameobject.transform.localScale.x;
        WJAction.stopAllAction(gameobject);

        WJAction action = WJAction.runAction(gameobject, (time) =>
        {
            // Different phase offsets give x and y slightly different wobbles; both approach 1, so
            // the object comes to rest at its starting scale.
            float scaleTemp1 = DampMotion(time, 0.309F, 5f, 20);
            float scaleTemp2 = DampMotion(time, 0.204F, 5f, 20);
            gameobject.transform.localScale = new Vector3(scaleTemp1, scaleTemp2, 1f) * scale;
        }, intervalTime, 0f);

        action.overCall += () =>
        {
            if (call != null)
            {
                call();
            }
        };
    }

    //阻尼运动
    //当x=0时：H（0）的值大概等于0.34
    //异形阻尼
    public static float DampMotion(float x, float offset, float dampingFactor = 5, float velocityFactor = 20.0f)
    {
        // Example: x = 0 with offset 0.309 gives about 0.79, which then settles toward 1 through
        // an oscillation that decays.
        return 1 - (Mathf.Exp(-1 * dampingFactor * (x + offset)) * Mathf.Cos(velocityFactor * (x + offset)));
    }
}
