// Stand-in for Unity's Touch: one finger on the screen, set by the host.
namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId { get; set; }
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
        public int tapCount { get; set; }
    }
}
