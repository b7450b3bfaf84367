// Stand-in for Unity's CanvasScaler and GraphicRaycaster (UnityEngine.UI). The scaler gives its canvas the scale
// factor Unity computes for the host's screen; the raycaster finds the canvas's graphics under a screen point.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public partial class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize = 0, ScaleWithScreenSize = 1 }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }

        public ScaleMode uiScaleMode = ScaleMode.ConstantPixelSize;
        public float scaleFactor = 1f;
        public Vector2 referenceResolution = new Vector2(800f, 600f);
        public ScreenMatchMode screenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        public float matchWidthOrHeight;

        internal float ComputeScaleFactor()
        {
            if (uiScaleMode != ScaleMode.ScaleWithScreenSize) return scaleFactor;
            float w = Screen.width / referenceResolution.x, h = Screen.height / referenceResolution.y;
            switch (screenMatchMode)
            {
                case ScreenMatchMode.Expand: return Mathf.Min(w, h);
                case ScreenMatchMode.Shrink: return Mathf.Max(w, h);
                default:
                    float log = Mathf.LerpUnclamped((float)System.Math.Log(w, 2), (float)System.Math.Log(h, 2), matchWidthOrHeight);
                    return Mathf.Pow(2f, log);
            }
        }
    }

    [RequireComponent(typeof(Canvas))]
    public partial class GraphicRaycaster : BaseRaycaster
    {
        Canvas canvas => GetComponent<Canvas>();

        public override Camera eventCamera
        {
            get
            {
                Canvas c = canvas;
                if (c.renderMode == RenderMode.ScreenSpaceOverlay || (c.renderMode == RenderMode.ScreenSpaceCamera && c.worldCamera == null)) return null;
                return c.worldCamera != null ? c.worldCamera : Camera.main;
            }
        }

        public override int sortOrderPriority => canvas.renderMode == RenderMode.ScreenSpaceOverlay ? canvas.sortingOrder : int.MinValue;

        /// <summary>The canvas's raycast targets under the point, the last drawn (the topmost) first.</summary>
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Canvas c = canvas;
            Camera cam = eventCamera;
            var hits = new List<(Graphic g, int depth)>();
            // Depth here is the graphic's place in GetComponentsInChildren, not Unity's
            // Graphic.depth from the canvas's draw order, and graphics facing away from the camera
            // are not skipped as Unity's ignoreReversedGraphics does by default.
            Graphic[] graphics = GetComponentsInChildren<Graphic>();
            for (int i = 0; i < graphics.Length; i++)
            {
                Graphic g = graphics[i];
                if (!g.raycastTarget || !g.isActiveAndEnabled || g.canvas != c) continue;
                if (!RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, eventData.position, cam)) continue;
                if (g.Raycast(eventData.position, cam)) hits.Add((g, i));
            }
            hits.Sort((a, b) => b.depth.CompareTo(a.depth));
            foreach (var (g, depth) in hits)
            {
                float distance = 0f;
                if (cam != null)
                {
                    // Unity measures the distance along the pointer's ray to the graphic's plane;
                    // this stub projects the graphic's position on the camera's forward axis.
                    distance = Vector3.Dot(cam.transform.forward, g.transform.position - cam.transform.position);
                    if (distance < 0f) continue;
                }
                resultAppendList.Add(new RaycastResult
                {
                    gameObject = g.gameObject, module = this, distance = distance, screenPosition = eventData.position,
                    index = resultAppendList.Count, depth = depth, sortingLayer = c.sortingLayerID, sortingOrder = c.sortingOrder,
                });
            }
        }
    }
}
