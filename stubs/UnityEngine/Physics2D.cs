// Stand-in for the Unity engine's 2D colliders: shapes in their object's local space, tested against world points.
// No physics is simulated. The host's pointer sends OnMouseDown/OnMouseDrag/OnMouseUp through them.
namespace UnityEngine
{
    public partial class Collider2D : Behaviour
    {
        public Vector2 offset;

        /// <summary>True when the shape, on an active and enabled collider, holds the world point.</summary>
        public bool OverlapPoint(Vector2 point)
        {
            if (!isActiveAndEnabled) return false;
            Vector2 local = transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z));
            return ContainsLocal(local - offset);
        }

        internal virtual bool ContainsLocal(Vector2 p) => false;
    }

    public partial class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override bool ContainsLocal(Vector2 p) => Mathf.Abs(p.x) <= size.x * 0.5f && Mathf.Abs(p.y) <= size.y * 0.5f;
    }
}
