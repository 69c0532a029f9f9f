// Stand-in for Unity's Bounds: an axis-aligned box, all the plain physics measures with.
using System;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            // Negative sizes become positive extents here; Unity's constructor halves the size as
            // given, so its extents can be negative.
            extents = new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)) / 2f;
        }

        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }

        public bool Intersects(Bounds other)
        {
            return min.x <= other.max.x && max.x >= other.min.x
                && min.y <= other.max.y && max.y >= other.min.y
                && min.z <= other.max.z && max.z >= other.min.z;
        }

        /// <summary>
        /// The distance along the ray to where it enters the box; 0 when it starts inside.
        /// </summary>
        public bool IntersectRay(Ray ray, out float distance)
        {
            float near = 0f, far = float.MaxValue;
            var origin = new[] { ray.origin.x, ray.origin.y, ray.origin.z };
            var direction = new[] { ray.direction.x, ray.direction.y, ray.direction.z };
            var low = new[] { min.x, min.y, min.z };
            var high = new[] { max.x, max.y, max.z };
            for (var axis = 0; axis < 3; axis++)
            {
                if (Math.Abs(direction[axis]) < 1E-9f)
                {
                    if (origin[axis] < low[axis] || origin[axis] > high[axis])
                    {
                        distance = 0f;
                        return false;
                    }
                    continue;
                }
                var t1 = (low[axis] - origin[axis]) / direction[axis];
                var t2 = (high[axis] - origin[axis]) / direction[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near <= far;
        }
    }
}
