/*
 * Forwards Unity EventSystem pointer and drag callbacks on a UI object to C# events, each passing
 * the object and the event data, and each raised only while CanTouch is true. Clicks are filtered
 * by a press timer. OnPointerDown records the time and resets the state, OnPointerUp classifies
 * how long the press lasted, and OnPointerClick raises UIClick only for presses that OnPointerUp
 * marked as short. Starting a drag changes the state, so no click or pointer-up follows it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ZWUIEventListener : MonoBehaviour, IEndDragHandler, IPointerUpHandler, IPointerClickHandler, IBeginDragHandler, IPointerDownHandler, IDragHandler
{
    private enum EventType
    {
        PointerIn,
        Click,
        Drag
    }

    public delegate void ZWUIEventProxy(GameObject go, PointerEventData data);

    public bool CanTouch = true;

    /// <summary>
    /// Holds the press timestamp until OnPointerUp overwrites it with the press duration.
    /// </summary>
    private float time;

    private EventType eventType = EventType.PointerIn;

    public event ZWUIEventProxy UIClick;

    public event ZWUIEventProxy UIBeginDrag;

    public event ZWUIEventProxy UIPointerDown;

    public event ZWUIEventProxy UIPointerUp;

    public event ZWUIEventProxy UIDrag;

    public event ZWUIEventProxy UIEndDrag;

    /// <summary>
    /// Drops every subscriber at once, since outside code can only add or remove its own handlers.
    /// </summary>
    public void Clear()
    {
        UIClick = null;
        UIBeginDrag = null;
        UIPointerDown = null;
        UIPointerUp = null;
        UIDrag = null;
        UIEndDrag = null;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (CanTouch)
        {
            if (UIClick != null && eventType == EventType.Click)
            {
                UIClick(base.gameObject, eventData);
            }
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Set before the CanTouch check, so a drag blocks the click even while touch is disabled.
        eventType = EventType.Drag;
        if (CanTouch)
        {
            if (UIBeginDrag != null)
            {
                UIBeginDrag(base.gameObject, eventData);
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (CanTouch)
        {
            if (eventType == EventType.PointerIn)
            {
                // For a press at 10.0 s: release at 10.2 gives 0.2, which only marks Click for
                // OnPointerClick. Release at 10.4 gives 0.4 and raises UIClick here. Release at
                // 10.8 raises UIPointerUp. A press of 0.3 to 0.5 s with no UIClick subscriber
                // falls through to UIPointerUp.
                time = Time.realtimeSinceStartup - time;
                if (time <= 0.3f)
                {
                    eventType = EventType.Click;
                }
                else if (time > 0.3f && time <= 0.5f && UIClick != null)
                {
                    UIClick(base.gameObject, eventData);
                }
                else if (UIPointerUp != null)
                {
                    UIPointerUp(base.gameObject, eventData);
                }
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Recorded even when CanTouch is false, so re-enabling touch mid-press still measures from
        // the real press.
        time = Time.realtimeSinceStartup;
        eventType = EventType.PointerIn;
        if (CanTouch)
        {
            if (UIPointerDown != null)
            {
                UIPointerDown(base.gameObject, eventData);
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (CanTouch)
        {
            if (UIDrag != null)
            {
                UIDrag(base.gameObject, eventData);
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (CanTouch)
        {
            if (UIEndDrag != null)
            {
                UIEndDrag(base.gameObject, eventData);
            }
        }
    }
}
