// Stand-in for Unity's Quaternion: rotations, kept unit length where a transform stores them.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Lacks most of Unity's Quaternion members, such as eulerAngles, Slerp and the == operator.
    /// </summary>
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public Quaternion normalized
        {
            get
            {
                var length = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
                // Lengths under 1E-06 give identity here, a far larger cutoff than Unity, which
                // returns identity only below Mathf.Epsilon.
                return length < 1E-06f ? identity : new Quaternion(x / length, y / length, z / length, w / length);
            }
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var axis = new Vector3(rotation.x, rotation.y, rotation.z);
            var twice = 2f * Vector3.Cross(axis, point);
            return point + rotation.w * twice + Vector3.Cross(axis, twice);
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            var unit = axis.normalized;
            var half = angle * Mathf.Deg2Rad / 2f;
            var sin = (float)Math.Sin(half);
            return new Quaternion(unit.x * sin, unit.y * sin, unit.z * sin, (float)Math.Cos(half));
        }

        /// <summary>
        /// Turns about z, then x, then y, as Unity does.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            var unit = forward.normalized;
            return Euler(-(float)Math.Asin(unit.y) * Mathf.Rad2Deg, (float)Math.Atan2(unit.x, unit.z) * Mathf.Rad2Deg, 0f);
        }
    }
}
