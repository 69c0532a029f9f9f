// Stand-in for Unity's UnityEngine.Object: a named engine object that compares equal to null once
// destroyed, and the engine's calls to make, find and destroy objects.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            return !IsNull(obj);
        }

        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object obj ? this == obj : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        private static bool IsNull(Object obj)
        {
            return (object)obj == null || obj.destroyed;
        }

        /// <summary>
        /// Copies the whole hierarchy of a GameObject, or of a component's GameObject, and wakes
        /// the copy when it is active.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return Engine.Clone(original, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Clone(original, transform =>
            {
                transform.position = position;
                transform.rotation = rotation;
            });
        }

        /// <summary>
        /// The object goes at the end of the frame in which its delay has passed.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.DestroyLater(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.transform.root.gameObject.keep = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.ActiveObjects().SelectMany(g => g.components)
                .FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.ActiveObjects().SelectMany(g => g.components).OfType<T>().Where(c => !c.destroyed).ToArray();
        }
    }
}
