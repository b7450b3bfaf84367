/*
 * Reports whether the mouse or a touch is over UI. Other code can force a true answer through the
 * static isOnUI flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputUtil
{
    /// <summary>
    /// While true, both public checks return true without raycasting.
    /// </summary>
    public static bool isOnUI = false;

    public static bool CheckMouseOnUI()
    {
        if (isOnUI)
        {
            return true;
        }

        return IsPointerOverGameObject();
    }

    /// <summary>
    /// One result buffer shared by both raycasts; it is cleared before each use so old hits don't
    /// count.
    /// </summary>
    static List<UnityEngine.EventSystems.RaycastResult> m_list = new List<UnityEngine.EventSystems.RaycastResult>();

    static bool IsPointerOverGameObject()
    {
        if (UnityEngine.EventSystems.EventSystem.current)
        {
            // Each finger id is tested, and the first one over a GameObject returns true; with no
            // touches, the mouse check's answer is returned directly.
            if (Input.touchCount > 0)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(i).fingerId))
                    {
                        return true;
                    }
                }
            }
            else
            {
                return UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject();
            }

            // Reached only when touches exist but none is over a GameObject; a raycast at the
            // mouse position then decides, and any hit counts.
            UnityEngine.EventSystems.PointerEventData pd = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            pd.pressPosition = Input.mousePosition;
            pd.position = Input.mousePosition;

            m_list.Clear();
            UnityEngine.EventSystems.EventSystem.current.RaycastAll(pd, m_list);
            return m_list.Count > 0;
        }
        // Without a current EventSystem, nothing is reported as over UI.
        return false;
    }

    /// <summary>
    /// Raycasts only through the given canvas's GraphicRaycaster, so UI on other canvases is not
    /// detected.
    /// </summary>
    public static bool IsPointerOverGameObject(Canvas canvas, Vector2 screenPosition)
    {
        if (isOnUI)
        {
            return true;
        }

        if (UnityEngine.EventSystems.EventSystem.current == null)
        {
            return false;
        }
        UnityEngine.EventSystems.PointerEventData eventDataCurrentPosition = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        eventDataCurrentPosition.position = screenPosition;
        //eventDataCurrentPosition.pressPosition為pressed那一刻的screenPosition
        UnityEngine.UI.GraphicRaycaster gr = canvas.gameObject.GetComponent<UnityEngine.UI.GraphicRaycaster>();
        m_list.Clear();
        gr.Raycast(eventDataCurrentPosition, m_list);
        return m_list.Count > 0;
    }
}
