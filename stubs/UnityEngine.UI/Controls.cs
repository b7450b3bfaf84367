// Stand-ins for Unity's InputField, LayoutElement and Outline (UnityEngine.UI): the values they hold, no layout,
// text editing or drawing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class InputField : UIBehaviour
    {
        public string text = "";
    }

    public partial class LayoutElement : UIBehaviour
    {
        public float minWidth = -1f, minHeight = -1f;
        public float preferredWidth = -1f, preferredHeight = -1f;
        public float flexibleWidth = -1f, flexibleHeight = -1f;
    }

    public partial class Outline : UIBehaviour
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance = new Vector2(1f, -1f);
    }
}
