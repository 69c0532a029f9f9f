// Stand-in for Unity UI's Button: the host clicks it through onClick while it is interactable.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        public Image image
        {
            get { return GetComponent<Image>(); }
        }
    }
}
