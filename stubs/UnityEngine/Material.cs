// Stand-in for Unity's Material: keeps the texture offsets set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> _offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value)
        {
            _offsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            return _offsets.TryGetValue(name, out var value) ? value : Vector2.zero;
        }
    }
}
