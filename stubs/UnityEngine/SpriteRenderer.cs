// Stand-in for the Unity engine's Renderer, SpriteRenderer and Sprite.Create: they keep what is set on them (sprite,
// sorting layer and order, colour, material); nothing is drawn. A renderer without a material has a shared default
// one, and `material` is that shared material (no per-renderer copy is made).
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material m_sharedMaterial;

        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get => m_sharedMaterial ?? (m_sharedMaterial = new Material(Shader.Find("Sprites/Default")));
            set => m_sharedMaterial = value;
        }
        public Material material { get => sharedMaterial; set => sharedMaterial = value; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public partial class Sprite
    {
        public Texture2D texture { get; private set; }

        /// <summary>A sprite showing the texture (the rect and pivot are not kept).</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }
}
