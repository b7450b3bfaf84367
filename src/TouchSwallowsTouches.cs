/*
 * Lets a UI graphic ignore raycasts: returning false makes touches pass through to elements below,
 * and false is the default.
 */
using UnityEngine;

// 点击穿透组件（此组件用于：1.固定Image(道具、物品不用来点击的) 2.文字(tmp不用来点击的)）
public class TouchSwallowsTouches : MonoBehaviour, ICanvasRaycastFilter
{
    [Tooltip("是否吞噬touch事件")]
    public bool TouchSwallows;

    /// <summary>
    /// 需要重载的方法：当前的UI黑色背景是否能接受碰撞
    /// </summary>
    /// <param name="screenPoint">屏幕坐标</param>
    public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        return TouchSwallows;
    }
}
