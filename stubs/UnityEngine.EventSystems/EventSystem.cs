// Stand-in for Unity's UnityEngine.EventSystems: the event system (EventSystem.current), the pointer event data, the
// raycast results and the handler interfaces. The host's pointer (EngineHost.Input.cs) is processed the way Unity's
// input modules do it and sent to these handlers; raycasts go through the enabled GraphicRaycasters.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public abstract class UIBehaviour : MonoBehaviour { }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public int pointerId;
        public Vector2 position, delta, pressPosition;
        public GameObject pointerEnter, pointerPress, rawPointerPress, pointerDrag;
        public RaycastResult pointerCurrentRaycast, pointerPressRaycast;
        public bool eligibleForClick, dragging;
        public bool useDragThreshold = true;
        public float clickTime;
        public int clickCount;

        public Camera pressEventCamera => pointerPressRaycast.module != null ? pointerPressRaycast.module.eventCamera : null;
        public bool IsPointerMoving() => delta.sqrMagnitude > 0f;
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public BaseRaycaster module;
        public float distance;
        public int index, depth, sortingLayer, sortingOrder;
        public Vector2 screenPosition;
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract Camera eventCamera { get; }
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
        public virtual int sortOrderPriority => int.MinValue;
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        public int pixelDragThreshold = 10;

        /// <summary>
        /// Unlike Unity, which keeps a list of enabled event systems and hands current to the next
        /// one, disabling the current one here leaves current null even when another is enabled.
        /// </summary>
        void OnEnable() { if (current == null) current = this; }
        void OnDisable() { if (current == this) current = null; }

        /// <summary>All hits of the enabled raycasters, the topmost first (Unity's order, without sorting layers).</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (var go in EngineHost.AllGameObjects())
                foreach (var r in go.GetComponents<BaseRaycaster>())
                    if (r.isActiveAndEnabled) r.Raycast(eventData, raycastResults);
            raycastResults.Sort(Compare);
        }

        /// <summary>
        /// Unity's comparer also orders different modules by their event cameras' depth and by
        /// render order priority; this one does not.
        /// </summary>
        static int Compare(RaycastResult a, RaycastResult b)
        {
            if (a.module != b.module && a.module.sortOrderPriority != b.module.sortOrderPriority)
                return b.module.sortOrderPriority.CompareTo(a.module.sortOrderPriority);
            if (a.sortingOrder != b.sortingOrder) return b.sortingOrder.CompareTo(a.sortingOrder);
            if (a.depth != b.depth && a.module == b.module) return b.depth.CompareTo(a.depth);
            if (a.distance != b.distance) return a.distance.CompareTo(b.distance);
            return a.index.CompareTo(b.index);
        }

        public bool IsPointerOverGameObject() => IsPointerOverGameObject(-1);
        /// <summary>Whether the mouse (-1) or the touch with this finger id is over a raycast target now.</summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            // Unity answers from the input module's last pointer data for that id; this stub
            // raycasts anew at Input.mousePosition, whatever the id.
            if (pointerId >= 0 && (Input.touchCount == 0 || Input.GetTouch(0).fingerId != pointerId)) return false;
            var results = new List<RaycastResult>();
            RaycastAll(new PointerEventData(this) { position = Input.mousePosition }, results);
            return results.Count > 0;
        }

        internal RaycastResult RaycastFirst(PointerEventData data)
        {
            var results = new List<RaycastResult>();
            RaycastAll(data, results);
            return results.Count > 0 ? results[0] : default;
        }
    }
}
