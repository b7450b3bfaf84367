// Stand-in for TextMesh Pro's TMP_InputField (TMPro): the text it holds; no editing or drawing.
using UnityEngine.EventSystems;

namespace TMPro
{
    public partial class TMP_InputField : UIBehaviour
    {
        public string text = "";
    }
}
