// Stand-in for Unity's Physics: gravity, and rays and sphere casts against collider boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Cast(new Ray(origin, direction), 0f, maxDistance, out hitInfo);
        }

        public static bool SphereCast(Ray ray, float radius, float maxDistance)
        {
            return Cast(ray, radius, maxDistance, out _);
        }

        /// <summary>
        /// The nearest box, grown by the radius, that the ray enters within maxDistance.
        /// </summary>
        private static bool Cast(Ray ray, float radius, float maxDistance, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (var collider in Colliders())
            {
                var box = collider.bounds;
                // Unlike Unity, which sweeps a true sphere against each collider's own shape, this
                // stub grows the axis-aligned bounds by the radius, so box corners catch casts
                // that a real sphere would miss.
                box.extents += Vector3.one * radius;
                if (box.IntersectRay(ray, out var distance) && distance <= maxDistance && distance < hitInfo.distance)
                {
                    var point = ray.origin + ray.direction * distance;
                    var side = point - box.center;
                    var scaled = new Vector3(side.x / box.extents.x, side.y / box.extents.y, side.z / box.extents.z);
                    // The normal always points along one box axis, unlike Unity, which gives the
                    // surface normal of the collider's actual shape.
                    var normal = Mathf.Abs(scaled.x) >= Mathf.Abs(scaled.y) && Mathf.Abs(scaled.x) >= Mathf.Abs(scaled.z) ? new Vector3(scaled.x, 0f, 0f)
                        : Mathf.Abs(scaled.y) >= Mathf.Abs(scaled.z) ? new Vector3(0f, scaled.y, 0f) : new Vector3(0f, 0f, scaled.z);
                    hitInfo = new RaycastHit { collider = collider, point = point, normal = normal.normalized, distance = distance };
                }
            }
            return hitInfo.collider != null;
        }

        private static IEnumerable<Collider> Colliders()
        {
            return Engine.ActiveObjects().SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled && !c.destroyed);
        }

        /// <summary>
        /// Tells the mover of each active collider, outside its own hierarchy, whose box overlaps
        /// its box: OnTriggerEnter for a trigger, else the solid message with its argument.
        /// </summary>
        internal static void Contact(Collider mover, string solidMessage, Func<Collider, object> solidArgument)
        {
            var box = mover.bounds;
            foreach (var other in Colliders().Where(c => !IsWithin(c.transform, mover.transform) && c.bounds.Intersects(box)).ToArray())
            {
                if (other.isTrigger)
                {
                    mover.gameObject.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    mover.gameObject.SendMessage(solidMessage, solidArgument(other), SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        private static bool IsWithin(Transform transform, Transform root)
        {
            return transform != null && (transform == root || IsWithin(transform.parent, root));
        }
    }
}
