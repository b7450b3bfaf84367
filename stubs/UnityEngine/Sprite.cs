// Stand-in for the Unity engine's Sprite: an asset reference that Image shows; nothing is drawn.
namespace UnityEngine
{
    public partial class Sprite : Object
    {
    }
}
