// Stand-in for Unity's Behaviour: a component that can be switched off.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        [SerializeField] private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public bool isActiveAndEnabled
        {
            get { return !destroyed && _enabled && gameObject.activeInHierarchy; }
        }
    }
}
