// Stand-in for Unity UI's Image: its colour and sprite.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }
}
