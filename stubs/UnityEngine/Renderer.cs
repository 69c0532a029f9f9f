// Stand-in for Unity's Renderer: draws nothing, but keeps its materials and whether it is enabled.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = { new Material() };
    }
}
