// Stand-in for Unity UI's InputField: the text typed into it.
namespace UnityEngine.UI
{
    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}
