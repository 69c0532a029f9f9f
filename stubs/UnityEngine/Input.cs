// Stand-in for Unity's Input: the touches and keys that the host sets for each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> _keys = new HashSet<KeyCode>();

        public static Touch[] touches { get; set; } = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static bool GetKey(KeyCode key)
        {
            return _keys.Contains(key);
        }

        /// <summary>
        /// Holds or releases a key; the host's part.
        /// </summary>
        public static void SetKey(KeyCode key, bool held)
        {
            if (held)
            {
                _keys.Add(key);
            }
            else
            {
                _keys.Remove(key);
            }
        }

        internal static void Reset()
        {
            _keys.Clear();
            touches = new Touch[0];
        }
    }
}
