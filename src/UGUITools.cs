using System;
using UnityEngine;
using UnityEngine.EventSystems;

public static class UGUITools
{
    /// <summary>
    /// 点击（按下后没有拖动就抬起）物体时调用 callback，经由物体上的 DeerUIEventListener（没有就加一个）。
    /// </summary>
    public static void AddClickEvent(GameObject go, Action<PointerEventData> callback)
    {
        DeerCSUtils.GetComponent<DeerUIEventListener>(go).OnSingleClick += (sender, data) => callback(data);
    }
}
