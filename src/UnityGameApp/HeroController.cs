/*
 * Drives a hero through a Rigidbody. Gesture messages arrive under the names SwipeHandler2 sends,
 * and each one applies a force or sets the velocity directly. FixedUpdate keeps the Animator in
 * its run state and passes it the grounded flag. Collisions with point and enemy items change the
 * score held by GameManager and remove the item. Start caches the components along with the
 * collider's original height and centre, and the crouch and ground-check helpers use these to
 * restore the collider's shape.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityGameApp
{
    /// <summary>
    /// When this script is attached, Unity adds a Rigidbody and an Animator if they are absent; the
    /// CapsuleCollider read in Start must be present as well.
    /// </summary>
    [RequireComponent(typeof(Rigidbody))]
    [RequireComponent(typeof(Animator))]

    public class HeroController : MonoBehaviour
    {
        /// <summary>
        /// Scales the crouch probe's radius and offset, and is the size of the sideways swipe
        /// impulses.
        /// </summary>
        private const float k_Half = 0.5f;
        private Animator _animator;
        private CharacterController _characterController;
        private Rigidbody _rigidbody;
        private bool _isGrounded = true;
        [SerializeField] float _gravityMultiplier = 2;
        [SerializeField] float _groundCheckDistance = 0.1f;
        float _capsuleHeight;
        Vector3 _capsuleCenter;
        [SerializeField] float _jumpPower = 12f;
        private bool _run;
        private bool _jump;
        private bool _slide;
        private float _origGroundCheckDistance;
        private Vector3 _groundNormal;
        CapsuleCollider _capsule;

        /// <summary>
        /// Animator parameter names. In this class only Run and OnGround are set. LeftTurn and
        /// RightTurn hold the same strings as LeftStep and RightStep.
        /// </summary>
        private static class AnimatorParameters
        {
            public const string Speed = "Speed";
            public const string Idle = "Idle";
            public const string Walk = "Walk";
            public const string Run = "Run";
            public const string RunFast = "RunFast";
            public const string LeftStep = "LeftStep";
            public const string RightStep = "RightStep";
            public const string LeftTurn = "LeftStep";
            public const string RightTurn = "RightStep";
            public const string Jump = "Jump";
            public const string BigJump = "BigJump";
            public const string Slide = "Slide";
            public const string Dead = "Dead";
            public const string Win = "Win";
            public const string Dance = "Dance";
            public const string UpStairs = "UpStairs";
            public const string DownStairs = "DownStairs";
            public const string OnGround = "OnGround";
        }

        // Use this for initialization  
        void Start()
        {
            _animator = GetComponent<Animator>();
            _rigidbody = GetComponent<Rigidbody>();
            // Freezing rotation keeps collisions and sideways impulses from tipping the body over.
            _rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
            // Saved so that the airborne logic can restore the ground-check distance after a rise
            // has shortened it.
            _origGroundCheckDistance = _groundCheckDistance;

            _capsule = GetComponent<CapsuleCollider>();
            // The standing shape, restored when a crouch ends.
            _capsuleHeight = _capsule.height;
            _capsuleCenter = _capsule.center;
        }

        // Update is called once per frame  
        void Update()
        {

        }

        void Move(Vector3 direction)
        {
        }

        void FixedUpdate()
        {
            UpdateAnimator();
        }

        void UpdateAnimator()
        {
            // Run is set to true on every physics step. OnGround follows _isGrounded, which
            // changes only in the jump and ground-check helpers.
            _animator.SetBool(AnimatorParameters.Run, true);
            _animator.SetBool(AnimatorParameters.OnGround, _isGrounded);
        }

        void HandleAirborneMovement()
        {
            // apply extra gravity from multiplier:
            Vector3 extraGravityForce = (Physics.gravity * _gravityMultiplier) - Physics.gravity;
            // With the default multiplier of 2, the extra force equals one more Physics.gravity,
            // so the body falls at twice normal gravity. Force mode also multiplies by mass in the
            // resulting acceleration.
            _rigidbody.AddForce(extraGravityForce);

            // While rising, the probe is cut to 0.01 so that take-off does not count as landing;
            // once the body falls, the saved distance is used again.
            _groundCheckDistance = _rigidbody.velocity.y < 0 ? _origGroundCheckDistance : 0.01f;
        }

        void HandleGroundedMovement(bool slide, bool jump)
        {
            // A jump starts only when not sliding and only while layer 0 of the Animator is in the
            // Run state.
            if (jump && !slide)
            {
                if (_animator.GetCurrentAnimatorStateInfo(0).IsName("Run"))
                {
                    // jump!
                    _rigidbody.velocity = new Vector3(_rigidbody.velocity.x, _jumpPower, _rigidbody.velocity.z);
                    // Marks the hero as airborne and turns off root motion so physics alone
                    // carries the jump. The check distance returns to 0.1.
                    _isGrounded = false;
                    _animator.applyRootMotion = false;
                    _groundCheckDistance = 0.1f;
                }
            }
        }

        void CheckGroundStatus()
        {
            RaycastHit hitInfo;
            // The ray starts 0.1 above the pivot, so with the default distance of 0.1 it reaches
            // only down to the pivot. A hit stores the surface normal; a miss treats the ground as
            // flat and pointing up.
            if (Physics.Raycast(transform.position + (Vector3.up * 0.1f), Vector3.down, out hitInfo, _groundCheckDistance))
            {
                _groundNormal = hitInfo.normal;
                _isGrounded = true;
            }
            else
            {
                _isGrounded = false;
                _groundNormal = Vector3.up;
            }
        }

        void ScaleCapsuleForCrouching(bool slide)
        {
            // Height and centre are halved only once. The _slide guard stops repeated calls from
            // halving again, so 2 becomes 1 rather than 1 and then 0.5.
            if (_isGrounded && slide)
            {
                if (_slide)
                {
                    return;
                }
                _capsule.height = _capsule.height / 2f;
                _capsule.center = _capsule.center / 2f;
                _slide = true;
            }
            else
            {
                // Before standing up, a sphere of half the radius is swept upward from just above
                // the base across the standing height. Anything in the way makes the method return
                // early and keep the crouched shape.
                Ray crouchRay = new Ray(_rigidbody.position + Vector3.up * _capsule.radius * k_Half, Vector3.up);
                float crouchRayLength = _capsuleHeight - _capsule.radius * k_Half;
                if (Physics.SphereCast(crouchRay, _capsule.radius * k_Half, crouchRayLength))
                {
                    slide = true;
                    return;
                }
                // The capsule returns to the size recorded in Start only when the space above is
                // clear.
                _capsule.height = _capsuleHeight;
                _capsule.center = _capsuleCenter;
                _slide = false;
            }
        } 

        private void OnSwipeRight()
        {
            // An impulse of 0.5 changes sideways speed by 0.5 divided by the body's mass.
            _rigidbody.AddForce(Vector3.right * k_Half, ForceMode.Impulse);
        }
        private void OnSwipeLeft()
        {
            _rigidbody.AddForce(Vector3.left * k_Half, ForceMode.Impulse);
        }
        private void OnSwipeUp()
        {
            // VelocityChange ignores mass: swiping up adds 6 to the upward speed, and swiping down
            // subtracts 10.
            _rigidbody.AddForce(Vector3.up *6, ForceMode.VelocityChange);
        }
        private void OnSwipeDown()
        {
            _rigidbody.AddForce(Vector3.down *10, ForceMode.VelocityChange);
        }
        private void OnTap()
        {
            // A tap toggles running. Any forward speed stops the body completely; otherwise the
            // velocity becomes (0, 0, 4), which also clears the x and y speeds.
            if (_rigidbody.velocity.z > 0)
            {
                _rigidbody.velocity = Vector3.zero;
            } else
            {
                _rigidbody.velocity = Vector3.forward * 4.0f;
            }

        }

        void OnCollisionEnter(Collision collision) {
            // Tags are compared as string literals, and both branches destroy the item that was
            // hit so it counts only once.
            if (collision.gameObject.tag == "PointItem") {
                GameManager.instance.Score.IncreasePoints();
                Destroy(collision.gameObject);
            }

            if (collision.gameObject.tag == "EnemyItem") {
                GameManager.instance.Score.DecreaseLive();
                Destroy(collision.gameObject);
            }
        }
    }
}
