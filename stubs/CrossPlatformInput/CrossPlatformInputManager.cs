// Stand-in for the Standard Assets' CrossPlatformInputManager: virtual axes and buttons in a table.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        private static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();
        private static readonly HashSet<string> _buttonsDown = new HashSet<string>();

        public static void SetAxis(string name, float value)
        {
            _axes[name] = value;
        }

        public static float GetAxis(string name)
        {
            return _axes.TryGetValue(name, out var value) ? value : 0f;
        }

        /// <summary>
        /// A button stays down until SetButtonUp.
        /// </summary>
        public static void SetButtonDown(string name)
        {
            _buttonsDown.Add(name);
        }

        public static void SetButtonUp(string name)
        {
            _buttonsDown.Remove(name);
        }

        public static bool GetButtonDown(string name)
        {
            // Stays true while held; the Standard Assets report it for a single frame per press.
            return _buttonsDown.Contains(name);
        }

        internal static void Reset()
        {
            _axes.Clear();
            _buttonsDown.Clear();
        }
    }
}
