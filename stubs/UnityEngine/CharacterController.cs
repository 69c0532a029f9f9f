// Stand-in for Unity's CharacterController: moves its object, stops at the ground y = 0, and tells
// the mover of each collider its box then overlaps.
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        public Vector3 center;
        public float height = 2f;
        public float radius = 0.5f;

        public bool isGrounded { get; private set; }

        public Vector3 velocity { get; private set; }

        public override Bounds bounds
        {
            get { return CapsuleBounds(center, height, radius); }
        }

        /// <summary>
        /// A trigger gets OnTriggerEnter sent to the mover, a solid collider OnControllerColliderHit.
        /// </summary>
        public void Move(Vector3 motion)
        {
            var start = transform.position;
            var end = start + motion;
            isGrounded = end.y <= 0f;
            if (isGrounded)
            {
                end.y = 0f;
            }
            transform.position = end;
            velocity = Time.deltaTime > 0f ? (end - start) / Time.deltaTime : Vector3.zero;
            Physics.Contact(this, "OnControllerColliderHit", other => new ControllerColliderHit(other));
        }
    }
}
