// Stand-in for the Unity engine's Input: one pointer, set by the host (EngineHost.PressPointer/MovePointer/
// ReleasePointer). As on a touch device that also reports the mouse, a pressed pointer is mouse button 0 and the
// touch with finger id 0; the Down/Up flags and the touch's Began/Ended phase hold for the frame that processed them.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3 }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly Queue<(EngineHost.PointerAction action, Vector2 position)> s_queue = new Queue<(EngineHost.PointerAction, Vector2)>();
        internal static bool s_pressed, s_down, s_up;
        internal static Vector2 s_delta;

        static Input() => EngineHost.Resetting += () =>
        {
            s_queue.Clear();
            s_pressed = s_down = s_up = false;
            s_delta = Vector2.zero;
            mousePosition = Vector3.zero;
            EngineHost.ResetPointer();
        };

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButton(int button) => button == 0 && s_pressed;
        public static bool GetMouseButtonDown(int button) => button == 0 && s_down;
        public static bool GetMouseButtonUp(int button) => button == 0 && s_up;

        public static int touchCount => s_pressed || s_up ? 1 : 0;
        public static Touch GetTouch(int index)
        {
            if (index >= touchCount) throw new System.ArgumentException("Index out of bounds.");
            TouchPhase phase = s_down ? TouchPhase.Began : s_up ? TouchPhase.Ended : s_delta != Vector2.zero ? TouchPhase.Moved : TouchPhase.Stationary;
            return new Touch { fingerId = 0, position = mousePosition, deltaPosition = s_delta, phase = phase };
        }
    }
}
