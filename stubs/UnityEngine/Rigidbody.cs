// Stand-in for Unity's Rigidbody: velocity moved each frame under gravity down to the ground
// y = 0, forces by ForceMode, and OnCollisionEnter or OnTriggerEnter on overlap.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool useGravity = true;
        /// <summary>
        /// Step ignores these constraints, unlike Unity, where they freeze motion or rotation on
        /// the chosen axes.
        /// </summary>
        public RigidbodyConstraints constraints;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void AddForce(Vector3 force)
        {
            AddForce(force, ForceMode.Force);
        }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force:
                    // Velocity changes at once here, while Unity applies an added force at the
                    // next physics step.
                    velocity += force / mass * Time.deltaTime;
                    break;
                case ForceMode.Acceleration:
                    velocity += force * Time.deltaTime;
                    break;
                case ForceMode.Impulse:
                    velocity += force / mass;
                    break;
                default:
                    velocity += force;
                    break;
            }
        }

        internal void Step()
        {
            if (useGravity)
            {
                velocity += Physics.gravity * Time.deltaTime;
            }
            var next = position + velocity * Time.deltaTime;
            if (next.y < 0f)
            {
                next.y = 0f;
                velocity.y = velocity.y < 0f ? 0f : velocity.y;
            }
            position = next;
            var own = GetComponent<Collider>();
            if (own == null)
            {
                return;
            }
            Physics.Contact(own, "OnCollisionEnter", other => new Collision(other));
        }
    }
}
