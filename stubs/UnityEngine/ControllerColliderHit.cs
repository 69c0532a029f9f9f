// Stand-in for Unity's ControllerColliderHit: the collider a CharacterController ran into.
namespace UnityEngine
{
    public class ControllerColliderHit
    {
        internal ControllerColliderHit(CharacterController controller, Collider collider)
        {
            this.controller = controller;
            this.collider = collider;
        }

        public CharacterController controller { get; }

        public Collider collider { get; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }
}
