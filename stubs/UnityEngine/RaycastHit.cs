// Stand-in for Unity's RaycastHit: what a ray struck, where and how far.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public float distance;
    }
}
