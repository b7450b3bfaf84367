// Stand-in for Unity's Graphic.material: the material set on the graphic, else the default UI material that every
// graphic without its own shares (dropped when the host resets the world).
namespace UnityEngine.UI
{
    public abstract partial class Graphic
    {
        static Material s_defaultGraphicMaterial;
        Material m_Material;

        static Graphic() => EngineHost.Resetting += () => s_defaultGraphicMaterial = null;

        public static Material defaultGraphicMaterial => s_defaultGraphicMaterial ??= new Material(Shader.Find("UI/Default"));

        public virtual Material material
        {
            get => m_Material != null ? m_Material : defaultGraphicMaterial;
            set => m_Material = value;
        }
    }
}
