// Stand-in for the Unity engine's Canvas, CanvasGroup and ICanvasRaycastFilter. A root canvas in screen space is
// placed as Unity places it: overlay in screen pixels, or in front of its camera filling the camera's view, with its
// size the screen over the scale factor (from its CanvasScaler when it has one). Nothing is drawn.
using UnityEngine.UI;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    [RequireComponent(typeof(RectTransform))]
    public partial class Canvas : Behaviour
    {
        public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
        public Camera worldCamera;
        public float planeDistance = 100f;
        public int sortingOrder;
        public int sortingLayerID;
        float m_scaleFactor = 1f;

        public float scaleFactor
        {
            get
            {
                CanvasScaler scaler = isRootCanvas ? GetComponent<CanvasScaler>() : null;
                return scaler != null && scaler.isActiveAndEnabled ? scaler.ComputeScaleFactor() : m_scaleFactor;
            }
            set => m_scaleFactor = value;
        }

        public bool isRootCanvas => transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null;

        /// <summary>Places every root canvas in screen space (the host does this at the start of each frame).</summary>
        internal static void PlaceScreenSpaceCanvases()
        {
            foreach (var go in EngineHost.AllGameObjects())
                if (go.GetComponent<Canvas>() is Canvas c && c.isActiveAndEnabled && c.isRootCanvas) c.Place();
        }

        void Place()
        {
            if (renderMode == RenderMode.WorldSpace) return;
            var rt = (RectTransform)transform;
            float sf = scaleFactor;
            rt.sizeDelta = new Vector2(Screen.width / sf, Screen.height / sf);
            if (renderMode == RenderMode.ScreenSpaceCamera && worldCamera != null)
            {
                Transform cam = worldCamera.transform;
                rt.rotation = cam.rotation;
                rt.position = cam.position + cam.forward * planeDistance;
                float s = sf * 2f * worldCamera.orthographicSize / Screen.height;
                rt.localScale = new Vector3(s, s, s);
            }
            else
            {
                rt.rotation = Quaternion.identity;
                rt.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
                rt.localScale = new Vector3(sf, sf, sf);
            }
        }
    }

    public partial class CanvasGroup : Behaviour, ICanvasRaycastFilter
    {
        public float alpha = 1f;
        public bool blocksRaycasts = true;
        public bool ignoreParentGroups;

        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) => blocksRaycasts;
    }
}
