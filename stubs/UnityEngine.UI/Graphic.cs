// Stand-in for Unity's UI graphics (UnityEngine.UI): Graphic with its colour and raycast target, MaskableGraphic,
// Image, RawImage and Text. Nothing is drawn; a graphic takes part in the pointer raycast through its RectTransform.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract partial class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;

        public RectTransform rectTransform => (RectTransform)transform;
        public Canvas canvas => GetComponentInParent<Canvas>();

        /// <summary>
        /// Unity's rule: false when an enabled ICanvasRaycastFilter on this object or a parent says no; a CanvasGroup
        /// that ignores parent groups hides the groups above it.
        /// </summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            bool ignoreParentGroups = false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (var c in t.GetComponents<Component>())
                {
                    if (!(c is ICanvasRaycastFilter filter) || (c is Behaviour b && !b.isActiveAndEnabled)) continue;
                    if (c is CanvasGroup group)
                    {
                        if (ignoreParentGroups) continue;
                        ignoreParentGroups = group.ignoreParentGroups;
                    }
                    if (!filter.IsRaycastLocationValid(sp, eventCamera)) return false;
                }
            }
            return true;
        }
    }

    public abstract partial class MaskableGraphic : Graphic { }

    public partial class Image : MaskableGraphic
    {
        public enum OriginHorizontal { Left = 0, Right = 1 }
        public enum OriginVertical { Bottom = 0, Top = 1 }

        public Sprite sprite;
    }

    public partial class RawImage : MaskableGraphic
    {
        public Texture texture;
        public Texture mainTexture => texture;
    }

    public partial class Text : MaskableGraphic
    {
        public string text = "";
    }
}
