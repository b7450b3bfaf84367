// Stand-in for Unity's ScrollRect (UnityEngine.UI): a drag moves its content by the pointer's movement in the view's
// local space, on the axes that are enabled. No inertia, elasticity or clamping is rebuilt.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content;
        public RectTransform viewport;
        public bool horizontal = true;
        public bool vertical = true;

        Vector2 m_pointerStartLocalCursor, m_contentStartPosition;
        bool m_dragging;

        RectTransform viewRect => viewport != null ? viewport : (RectTransform)transform;

        /// <summary>
        /// Unlike Unity, which ignores drags by any button but the left, this stub drags with any
        /// pointer button.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (!isActiveAndEnabled || content == null) return;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out m_pointerStartLocalCursor);
            m_contentStartPosition = content.anchoredPosition;
            m_dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_dragging || !isActiveAndEnabled) return;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out Vector2 local)) return;
            Vector2 position = m_contentStartPosition + (local - m_pointerStartLocalCursor);
            if (!horizontal) position.x = content.anchoredPosition.x;
            if (!vertical) position.y = content.anchoredPosition.y;
            content.anchoredPosition = position;
        }

        public virtual void OnEndDrag(PointerEventData eventData) => m_dragging = false;
    }
}
