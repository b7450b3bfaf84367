/*
 * Passes drag events from this UI element on to a ScrollRect, so dragging over it still scrolls
 * the list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragScrollRect : UnityEngine.MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    //ScrollRect基类
    public ScrollRect scrollRect;
    //拖拽是否启用（true启用；false停用）
    private bool m_DragEnabled = true;

    private void Awake()
    {
        // GetComponentInParent also checks this object itself.
        if (scrollRect == null)
            scrollRect = this.GetComponentInParent<ScrollRect>();
    }

    //拖拽中
    public virtual void OnDrag(PointerEventData eventData)
    {
        if (!m_DragEnabled)
        {
            return;
        }
        //如果scrollRect不该Activity或得Enable，则停用
        if (!scrollRect || !scrollRect.isActiveAndEnabled || !this.isActiveAndEnabled)
        {
            // Once the ScrollRect or this component is missing or inactive mid-drag, forwarding
            // stops until the next OnBeginDrag.
            m_DragEnabled = false;
            return;
        }
        if (scrollRect)
            scrollRect.OnDrag(eventData);
    }

    //开始拖拽中
    public virtual void OnBeginDrag(PointerEventData eventData)
    {
        // Each new drag resets the flag, even if the ScrollRect is still inactive.
        m_DragEnabled = true;
        if (scrollRect)
            scrollRect.OnBeginDrag(eventData);
    }

    //结束拖拽中
    public virtual void OnEndDrag(PointerEventData eventData)
    {
        if (scrollRect)
            scrollRect.OnEndDrag(eventData);
    }
}
