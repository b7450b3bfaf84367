/*
 * Forwards uGUI pointer and drag events on one GameObject to public delegates, passing the
 * GameObject instead of the event data. Get attaches the component on first use and returns the
 * same one later.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIEventListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public delegate void UIEvent(GameObject go);
    /// <summary>
    /// Repeated calls share one listener, so handlers assigned with = replace earlier ones rather
    /// than adding to them.
    /// </summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.transform.GetComponent<UIEventListener>();
        if (listener == null)
            listener = go.AddComponent<UIEventListener>();
        return listener;
    }

    public UIEvent OnClick;
    public UIEvent OnClickDown;
    public UIEvent OnClickUp;
    public UIEvent OnDragBegin;
    public UIEvent Drag;
    public UIEvent OnDragEnd;

    public void OnPointerClick(PointerEventData eventData)
    {
        // Each handler is skipped when unassigned.
        if (OnClick != null) OnClick(gameObject);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (OnClickDown != null) OnClickDown(gameObject);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (OnClickUp != null) OnClickUp(gameObject);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (OnDragBegin != null) OnDragBegin(gameObject);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (Drag != null) Drag(gameObject);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (OnDragEnd != null) OnDragEnd(gameObject);
    }

}
