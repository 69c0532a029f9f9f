// Stand-in for Unity's Animator: keeps the parameters set, its speed and root motion; with no
// animation controller it stays in its entry state.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public float speed = 1f;
        public bool applyRootMotion = true;

        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return _bools.TryGetValue(name, out var value) && value;
        }

        public void SetFloat(string name, float value)
        {
            _floats[name] = value;
        }

        /// <summary>
        /// The value is taken at once; the stand-in does not damp it.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            _floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return _floats.TryGetValue(name, out var value) ? value : 0f;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo("Entry");
        }
    }
}
