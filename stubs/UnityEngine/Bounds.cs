// Stand-in for the Unity engine's Bounds: an axis-aligned box by its centre and size; setting min or max keeps the
// other corner.
namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

        public Vector3 extents => size * 0.5f;
        public Vector3 min { get => center - extents; set => SetMinMax(value, max); }
        public Vector3 max { get => center + extents; set => SetMinMax(min, value); }

        public void SetMinMax(Vector3 min, Vector3 max)
        {
            size = max - min;
            center = min + size * 0.5f;
        }

        public override string ToString() => $"Center: {center}, Extents: {extents}";
    }
}
