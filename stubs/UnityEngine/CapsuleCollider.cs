// Stand-in for Unity's CapsuleCollider, upright.
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float height = 2f;
        public float radius = 0.5f;

        public override Bounds bounds
        {
            // Ignores rotation, unlike Unity's bounds.
            get { return CapsuleBounds(center, height, radius); }
        }
    }
}
