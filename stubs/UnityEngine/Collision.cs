// Stand-in for Unity's Collision: the collider a rigid body ran into.
namespace UnityEngine
{
    public class Collision
    {
        internal Collision(Collider collider)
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
