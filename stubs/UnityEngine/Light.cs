// Stand-in for the Unity engine's Light and LineRenderer: the values the tweens move. Nothing is lit or drawn.
namespace UnityEngine
{
    public partial class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
        public float shadowStrength = 1f;
    }

    public partial class LineRenderer : Renderer
    {
        public Color startColor = Color.white;
        public Color endColor = Color.white;
    }
}
