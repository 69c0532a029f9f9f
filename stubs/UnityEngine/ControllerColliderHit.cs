// Stand-in for Unity's ControllerColliderHit: the collider a CharacterController ran into.
namespace UnityEngine
{
    public class ControllerColliderHit
    {
        internal ControllerColliderHit(Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }
}
