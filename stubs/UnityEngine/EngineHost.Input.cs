// The engine stand-in's host, pointer part: the host presses, moves and releases one pointer at a screen point. Each
// call is queued and each frame takes one of them, before Update, as Unity's player loop does: Input is set, then
// OnMouseDown/OnMouseDrag/OnMouseUp go to the object whose Collider2D holds the main camera's world point, then the
// event system sends the UI handlers of the topmost raycast target, as Unity's input modules do.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        internal enum PointerAction { Press, Move, Release }
        static GameObject s_mouseTarget;
        static PointerEventData s_pointerData;

        /// <summary>
        /// Unity's input modules also send OnInitializePotentialDrag on a press and count a second
        /// press within 0.3 seconds of the last click as a double click. This host sends no such
        /// event, and clickCount is always 1 (set in PressUI).
        /// </summary>
        public static void PressPointer(float x, float y) => Input.s_queue.Enqueue((PointerAction.Press, new Vector2(x, y)));
        public static void MovePointer(float x, float y) => Input.s_queue.Enqueue((PointerAction.Move, new Vector2(x, y)));
        public static void ReleasePointer(float x, float y) => Input.s_queue.Enqueue((PointerAction.Release, new Vector2(x, y)));

        internal static void ResetPointer()
        {
            s_mouseTarget = null;
            s_pointerData = null;
        }

        static partial void DispatchInput()
        {
            Canvas.PlaceScreenSpaceCanvases();
            Input.s_down = Input.s_up = false;
            Input.s_delta = Vector2.zero;
            if (Input.s_queue.Count == 0)
            {
                if (Input.s_pressed) SendMouse("OnMouseDrag");
                return;
            }
            var (action, position) = Input.s_queue.Dequeue();
            if (action == PointerAction.Press && Input.s_pressed) return;
            if (action != PointerAction.Press && !Input.s_pressed) { Input.mousePosition = position; return; }
            Input.s_delta = position - (Vector2)Input.mousePosition;
            Input.mousePosition = position;
            switch (action)
            {
                case PointerAction.Press:
                    Input.s_pressed = Input.s_down = true;
                    Input.s_delta = Vector2.zero;
                    s_mouseTarget = ColliderUnderPointer();
                    SendMouse("OnMouseDown");
                    PressUI(position);
                    break;
                case PointerAction.Move:
                    SendMouse("OnMouseDrag");
                    MoveUI(position);
                    break;
                case PointerAction.Release:
                    Input.s_pressed = false;
                    Input.s_up = true;
                    // Unity also sends OnMouseUpAsButton when the release is over the collider
                    // that was pressed; this host sends only OnMouseUp.
                    SendMouse("OnMouseUp");
                    s_mouseTarget = null;
                    ReleaseUI(position);
                    break;
            }
        }

        /// <summary>The collider nearest the camera among those that hold the main camera's world point.</summary>
        static GameObject ColliderUnderPointer()
        {
            Camera cam = Camera.main;
            if (cam == null) return null;
            Vector3 world = cam.ScreenToWorldPoint(Input.mousePosition);
            Collider2D best = null;
            float bestDistance = float.MaxValue;
            foreach (var go in AllGameObjects())
                foreach (var c in go.GetComponents<Collider2D>())
                {
                    float distance = Vector3.Dot(cam.transform.forward, c.transform.position - cam.transform.position);
                    if (distance < bestDistance && c.OverlapPoint(world)) { best = c; bestDistance = distance; }
                }
            return best != null ? best.gameObject : null;
        }

        static void SendMouse(string message)
        {
            if (s_mouseTarget == null) return;
            foreach (var c in s_mouseTarget.GetComponents<MonoBehaviour>())
                if (c.isActiveAndEnabled) Call(c, message);
        }

        static void PressUI(Vector2 position)
        {
            s_pointerData = null;
            EventSystem es = EventSystem.current;
            if (es == null || !es.isActiveAndEnabled) return;
            var data = new PointerEventData(es) { pointerId = 0, position = position, pressPosition = position, eligibleForClick = true, clickTime = Time.time, clickCount = 1 };
            s_pointerData = data;
            data.pointerCurrentRaycast = data.pointerPressRaycast = es.RaycastFirst(data);
            GameObject over = data.pointerCurrentRaycast.gameObject;
            data.pointerEnter = over;
            GameObject pressed = null;
            for (Transform t = over != null ? over.transform : null; t != null && pressed == null; t = t.parent)
                if (Execute<IPointerDownHandler>(t.gameObject, h => h.OnPointerDown(data))) pressed = t.gameObject;
            data.pointerPress = pressed != null ? pressed : GetEventHandler<IPointerClickHandler>(over);
            data.rawPointerPress = over;
            data.pointerDrag = GetEventHandler<IDragHandler>(over);
        }

        static void MoveUI(Vector2 position)
        {
            // Unity's input modules track hover even when nothing is pressed, and send
            // OnPointerEnter and OnPointerExit as the object under the pointer changes. Here hover
            // is tracked only during a press, and pointerEnter is set without sending either
            // event.
            PointerEventData data = s_pointerData;
            if (data == null) return;
            data.delta = position - data.position;
            data.position = position;
            data.pointerCurrentRaycast = EventSystem.current != null ? EventSystem.current.RaycastFirst(data) : default;
            data.pointerEnter = data.pointerCurrentRaycast.gameObject;
            if (data.pointerDrag == null || !data.IsPointerMoving()) return;
            int threshold = EventSystem.current != null ? EventSystem.current.pixelDragThreshold : 10;
            if (!data.dragging && (!data.useDragThreshold || (data.pressPosition - data.position).sqrMagnitude >= threshold * threshold))
            {
                Execute<IBeginDragHandler>(data.pointerDrag, h => h.OnBeginDrag(data));
                data.dragging = true;
            }
            if (!data.dragging) return;
            if (data.pointerPress != data.pointerDrag)
            {
                Execute<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
                data.eligibleForClick = false;
                data.pointerPress = null;
                data.rawPointerPress = null;
            }
            Execute<IDragHandler>(data.pointerDrag, h => h.OnDrag(data));
        }

        static void ReleaseUI(Vector2 position)
        {
            PointerEventData data = s_pointerData;
            s_pointerData = null;
            if (data == null) return;
            data.delta = position - data.position;
            data.position = position;
            data.pointerCurrentRaycast = EventSystem.current != null ? EventSystem.current.RaycastFirst(data) : default;
            GameObject over = data.pointerCurrentRaycast.gameObject;
            Execute<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
            GameObject upHandler = GetEventHandler<IPointerClickHandler>(over);
            if (data.pointerPress != null && data.pointerPress == upHandler && data.eligibleForClick)
                Execute<IPointerClickHandler>(data.pointerPress, h => h.OnPointerClick(data));
            data.eligibleForClick = false;
            data.pointerPress = null;
            data.rawPointerPress = null;
            // Unity sends OnDrop to the handler under the pointer before OnEndDrag when a drag
            // ends; this host never sends OnDrop.
            if (data.pointerDrag != null && data.dragging) Execute<IEndDragHandler>(data.pointerDrag, h => h.OnEndDrag(data));
            data.dragging = false;
            data.pointerDrag = null;
            data.pointerEnter = null;
        }

        /// <summary>Sends the event to the handlers on the object that are active and enabled; false when it has none.</summary>
        static bool Execute<T>(GameObject target, Action<T> send) where T : class
        {
            if (target == null) return false;
            bool handled = false;
            foreach (var c in target.GetComponents<Component>())
            {
                if (!(c is T handler) || (c is Behaviour b && !b.isActiveAndEnabled)) continue;
                handled = true;
                try { send(handler); }
                catch (Exception e) { Debug.LogError(e); }
            }
            return handled;
        }

        /// <summary>The object itself or its nearest parent with an active and enabled handler of T.</summary>
        static GameObject GetEventHandler<T>(GameObject root)
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
                foreach (var c in t.GetComponents<Component>())
                    if (c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)) return t.gameObject;
            return null;
        }
    }
}
