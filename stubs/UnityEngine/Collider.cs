// Stand-in for Unity's Collider: a box in the plain physics, solid or a trigger.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        /// <summary>
        /// The box of an upright capsule, for the capsule colliders and the character controller.
        /// </summary>
        internal Bounds CapsuleBounds(Vector3 center, float height, float radius)
        {
            var size = new Vector3(2f * radius, height > 2f * radius ? height : 2f * radius, 2f * radius);
            return new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size));
        }
    }
}
