// Stand-in for Unity UI's Toggle: a tick box that a click turns over.
namespace UnityEngine.UI
{
    public class Toggle : MonoBehaviour
    {
        public bool isOn = true;
    }
}
