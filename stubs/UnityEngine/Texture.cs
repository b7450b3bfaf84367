// Stand-in for the Unity engine's Texture base class: a size only. The pixel-holding textures derive from it.
namespace UnityEngine
{
    public partial class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }
}
