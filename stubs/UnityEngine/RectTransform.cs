// Stand-in for the Unity engine's RectTransform and RectTransformUtility, in a simple model: the local position is
// kept as the Transform's; anchors, pivot and sizeDelta give the rect and the anchored position against the parent's
// rect, as Unity computes them. Like Unity, a rect keeps its anchored position when its parent or the parent's rect
// changes, and its local position follows. No layout pass runs (the screen-space canvases are placed by Canvas).
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class RectTransform : Transform
    {
        public enum Axis { Horizontal = 0, Vertical = 1 }

        Vector2 m_anchorMin = new Vector2(0.5f, 0.5f), m_anchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_sizeDelta = new Vector2(100f, 100f), m_pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform() { }

        Rect ParentRect => parent is RectTransform p ? p.rect : Rect.zero;
        Vector2 AnchorReference
        {
            get
            {
                Rect p = ParentRect;
                Vector2 a = m_anchorMin + Vector2.Scale(m_anchorMax - m_anchorMin, m_pivot);
                return new Vector2(p.x + p.width * a.x, p.y + p.height * a.y);
            }
        }

        /// <summary>The anchored positions of this rect (with self) and of the rects under it.</summary>
        internal List<(RectTransform rect, Vector2 anchored)> Anchored(bool self)
        {
            var kept = new List<(RectTransform, Vector2)>();
            if (self) kept.Add((this, anchoredPosition));
            foreach (var c in m_children) if (c is RectTransform r) kept.AddRange(r.Anchored(true));
            return kept;
        }
        internal static void Restore(List<(RectTransform rect, Vector2 anchored)> kept)
        {
            foreach (var (r, a) in kept) r.anchoredPosition = a;
        }
        /// <summary>A change of anchors, size or pivot keeps the anchored positions, so the rect moves around them.
        /// The same value changes nothing (the canvases set their size every frame).</summary>
        void Keep(ref Vector2 field, Vector2 value)
        {
            if (field.Equals(value)) return;
            var kept = Anchored(true);
            field = value;
            Restore(kept);
        }

        public Vector2 anchorMin { get => m_anchorMin; set => Keep(ref m_anchorMin, value); }
        public Vector2 anchorMax { get => m_anchorMax; set => Keep(ref m_anchorMax, value); }
        public Vector2 sizeDelta { get => m_sizeDelta; set => Keep(ref m_sizeDelta, value); }
        public Vector2 pivot { get => m_pivot; set => Keep(ref m_pivot, value); }

        public Rect rect
        {
            get
            {
                Rect p = ParentRect;
                Vector2 size = Vector2.Scale(p.size, m_anchorMax - m_anchorMin) + m_sizeDelta;
                return new Rect(-m_pivot.x * size.x, -m_pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 anchoredPosition
        {
            get => (Vector2)localPosition - AnchorReference;
            set { Vector2 r = AnchorReference; localPosition = new Vector3(value.x + r.x, value.y + r.y, localPosition.z); }
        }
        public Vector3 anchoredPosition3D
        {
            get { Vector2 ap = anchoredPosition; return new Vector3(ap.x, ap.y, localPosition.z); }
            set { anchoredPosition = value; localPosition = new Vector3(localPosition.x, localPosition.y, value.z); }
        }

        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(m_sizeDelta, m_pivot);
            set
            {
                Vector2 d = value - offsetMin;
                Vector2 ap = anchoredPosition + Vector2.Scale(d, Vector2.one - m_pivot);
                sizeDelta = m_sizeDelta - d;
                anchoredPosition = ap;
            }
        }
        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(m_sizeDelta, Vector2.one - m_pivot);
            set
            {
                Vector2 d = value - offsetMax;
                Vector2 ap = anchoredPosition + Vector2.Scale(d, m_pivot);
                sizeDelta = m_sizeDelta + d;
                anchoredPosition = ap;
            }
        }
    }

    public static partial class RectTransformUtility
    {
        /// <summary>Where the ray through the screen point meets the rect's plane (no camera: screen pixels are world units).</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            Vector3 origin = cam != null ? cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f)) : new Vector3(screenPoint.x, screenPoint.y, -100f);
            Vector3 dir = cam != null ? cam.transform.forward : Vector3.forward;
            Vector3 normal = rect.rotation * Vector3.back;
            float denom = Vector3.Dot(normal, dir);
            worldPoint = Vector3.zero;
            if (Mathf.Abs(denom) < 1e-6f) return false;
            worldPoint = origin + dir * (Vector3.Dot(normal, rect.position - origin) / denom);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out Vector3 world)) return false;
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam) =>
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out Vector2 local) && rect.rect.Contains(local);
    }
}
