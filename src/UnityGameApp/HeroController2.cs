/*
 * Runner hero moved by a CharacterController. Each frame Update applies the moveDirection vector,
 * in units per second, and then adds gravity to it. Public actions (MoveLeft, MoveRight, Jump,
 * Slide, Tap) come from swipe messages or other callers, and they change that vector or the
 * controller's shape. Lane changes run in a MoveLeftRight coroutine that slides x toward a target.
 * Jumping and sliding shrink the capsule, and Update restores it once the hero has moved far
 * enough. Actions are ignored unless GameManager's state is Running, and a death stops forward
 * motion until a tap more than a second later revives the hero.
 */
using UnityEngine;
using System.Linq;
using Assets.Scripts.Common;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Game hero controller script.
/// Handle player input and control character animations.
/// </summary>

namespace UnityGameApp
{ 
    /// <summary>
    /// When the script is attached, Unity adds an Animator and a CharacterController if they are
    /// absent.
    /// </summary>
    [RequireComponent(typeof(Transform))]
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(CharacterController))]

    public class HeroController2 : MonoBehaviour
    {
        /// <summary>
        /// stepLimit is the x travel from posX after which sideways motion is cleared; it is also
        /// the height below which a falling jump ends. jumpLimit is the rise or drop from the start
        /// height that ends a jump.
        /// </summary>
        const float stepLimit = 0.4f;
        const float jumpLimit = .8f;

        private Animator _animator;
        private CharacterController _characterController;

        /// <summary>
        /// In this class only Slide, OnGround, Jump, Fall, Dance and DanceType are used. LeftTurn
        /// and RightTurn repeat the LeftStep and RightStep strings.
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
            public const string Roll = "Roll";
            public const string Fall = "Fall";
            public const string Win = "Win";
            public const string Dance = "Dance";
            public const string UpStairs = "UpStairs";
            public const string DownStairs = "DownStairs";
            public const string OnGround = "OnGround";
            public const string DanceType = "DanceType";
        }

        /// <summary>
        /// Optional effect prefabs; each spawn is skipped while its field is null.
        /// </summary>
        public GameObject FinishEffect;
        public GameObject FailEffect;
        public GameObject HitEffect;

        private Transform _transform;
        private GameGUIController _gameGuiController;

        private bool _run;
        private float _turn;
        private bool _jump;
        private bool _slide;

        /// <summary>
        /// Subtracted from moveDirection.y at 9 per second on every frame, including on the ground.
        /// Only jump start, jump end and revival set y back to 0.
        /// </summary>
        private float gravity = 9f;
        /// <summary>
        /// The z distance covered since the slide began after which Update ends the slide.
        /// </summary>
        private float slideLimit = 2f;
        private float horizontalSpeed = 5f;
        private float slideSpeed = 3f;
        private float verticalSpeed = 3f;
        /// <summary>
        /// posX is the x where sideways motion last settled, posY is the starting height that jumps
        /// are measured against, and posZ is the z where the current slide began.
        /// </summary>
        private float posX;
        private float posY;
        private float posZ;
        /// <summary>
        /// Seconds since death; a tap revives the hero only once this passes 1.
        /// </summary>
        private float _deadTime;
        /// <summary>
        /// The controller's original height and centre, restored after slides, jumps and revival.
        /// </summary>
        private float height;
        /// <summary>
        /// Speed of the lane coroutine in units per second, so one 0.7 lane change takes about 0.08
        /// seconds.
        /// </summary>
        private float speedLeftRight = 9f;
        private Vector3 center;
        private Vector3 moveDirection;
        /// <summary>
        /// moveLeftRight asks for a lane change. movingLeftRight marks the coroutine as running so
        /// Update does not start a second one.
        /// </summary>
        private bool moveLeftRight = false;
        private bool movingLeftRight = false;
        private Vector3 positionLeftRight;
        private Vector3 targetPosition;

        private bool _dead;

        void Start()
        {
            _animator = GetComponent<Animator>();
            _characterController = GetComponent<CharacterController>();
            _transform = GetComponent<Transform>();
            moveDirection = Vector3.zero;
            posX = _transform.position.x;
            posY = _transform.position.y;
            center = _characterController.center;
            height = _characterController.height;
            // Requires an object tagged as the GUI that carries a GameGUIController when Start
            // runs.
            _gameGuiController = GameObject.FindGameObjectsWithTag(ItemTags.GUI).FirstOrDefault().GetComponent<GameGUIController>();
        }

        /// <summary>
        /// moving left or right
        /// </summary>
        IEnumerator MoveLeftRight()
        {
            float timeSinceStarted = 0f;

            while (true)
            {
                timeSinceStarted += Time.deltaTime;

                // Stops without moving when the target lies beyond ±0.7. With lanes at -0.7, 0 and
                // 0.7, swiping right from 0.7 aims at 1.4 and does nothing.
                if (positionLeftRight.x > 0.7f || positionLeftRight.x < -.7f)
                {
                    moveLeftRight = false;
                    movingLeftRight = false;
                    yield break;
                }

                // Only x is steered: y and z follow the hero's own run and jump.
                positionLeftRight = new Vector3(positionLeftRight.x, _transform.position.y, _transform.position.z);

                // MoveTowards never overshoots, so the exact equality test below is eventually
                // met.
                _transform.position = Vector3.MoveTowards(transform.position, positionLeftRight, Time.deltaTime * speedLeftRight);

                // If the object has arrived, stop the coroutine
                if ((_transform.position) == (positionLeftRight))
                {
                    moveLeftRight = false;
                    movingLeftRight = false;
                    yield break;
                }

                // Otherwise, continue next frame
                yield return null;
            }
        }

        /// <summary>
        /// method to call when player pressed move to right key 
        /// </summary>
        public void MoveRight()
        {
            // Ignored unless the game is running and the hero is alive.
            if (GameManager.instance.State != GameState.Running || _dead)
            {
                return;
            }
            // Update sees this flag on its next frame and starts the coroutine if none is already
            // running.
            moveLeftRight = true;
            // The target is one lane to the right; MoveLeftRight keeps its y and z with the hero.
            positionLeftRight = new Vector3(_transform.position.x + 0.7f, _transform.position.y, _transform.position.z);
        }

        /// <summary>
        /// method to call when player pressed move to left key 
        /// </summary>
		public void MoveLeft()
        {
            if (GameManager.instance.State != GameState.Running || _dead)
            {
                return;
            }
            moveLeftRight = true;
            // Mirror of MoveRight: from x 0 the target becomes -0.7.
            positionLeftRight = new Vector3(_transform.position.x - 0.7f, _transform.position.y, _transform.position.z);
        }

        /// <summary>
        /// jumping/up method
        /// </summary>
		public void Jump()
        {
            if (GameManager.instance.State != GameState.Running || _dead)
            {
                return;
            }
            // The checks for jumping, grounding and death are inside ScaleCapsuleForJump; the
            // sound plays even when that call refuses the jump.
            ScaleCapsuleForJump(true);
            SoundManagerController.instance.PlaySound(Sounds.Jump);
        }

        /// <summary>
        /// slide/crouch method
        /// </summary>
		public void Slide()
        {
            // The _slide guard means a second swipe down during a slide is ignored; only Update
            // ends a slide.
            if (GameManager.instance.State != GameState.Running || _slide || _dead)
            {
                return;
            }
            ScaleCapsuleForSlide(true);
        }

        void Update()
        {
            if (_dead)
            {
                _deadTime += Time.deltaTime;
            }
            if (_slide && !_dead)
            {

                // Ends the slide after slideLimit (2) units of z travel; at horizontalSpeed 5 that
                // takes about 0.4 seconds.
                if (Mathf.Abs(_transform.position.z - posZ) > slideLimit)
                {
                    ScaleCapsuleForSlide(false);
                }
            }
            UpdateAnimator();
            // One routine a lane change: a press while it runs only moves its target.
            if (moveLeftRight && !movingLeftRight)
            {
                movingLeftRight = true;
                StartCoroutine(MoveLeftRight());
            }

            // Scaling by frame time makes moveDirection a velocity, and the controller stops
            // against colliders on the way.
            _characterController.Move(moveDirection * Time.deltaTime);
            // Limits sideways travel driven by moveDirection: after more than 0.4 units from posX,
            // the x speed is zeroed and posX moves to the new x.
            if (Mathf.Abs(_transform.position.x - posX) > stepLimit)
            {
                posX = _transform.position.x;
                moveDirection.x = 0;
            }

            if (!_dead)
            {
                // A jump ends when the hero is more than 0.8 away from the start height, or when
                // it is below 0.4 while jumping and falling. Example: from y 0 with an upward
                // speed of 3 and gravity of 9, the peak is 9/18 = 0.5, so the second test ends the
                // jump on the way down.
                if (Mathf.Abs(_transform.position.y - posY) > jumpLimit || (_transform.position.y < stepLimit && _jump && moveDirection.y < 0.0f))
                {
                    ScaleCapsuleForJump(false);
                }
            }
            // Applied after the move, so this frame's gravity first takes effect on the next
            // frame.
            moveDirection.y -= gravity * Time.deltaTime;

        }

        /// <summary>
        /// Entering a slide divides height and centre by 3 (a height of 1.8 becomes 0.6), records
        /// the start z and runs the Animator at 1.5 speed. Leaving restores the saved shape and
        /// normal speed.
        /// </summary>
        void ScaleCapsuleForSlide(bool slide)
        {
            if (slide)
            {
                if (_slide)
                {
                    return;
                }
                SoundManagerController.instance.PlaySound(Sounds.Slide);
                _characterController.height = _characterController.height / 3;
                _characterController.center = _characterController.center / 3;
                // Update measures the slide's length from this z.
                posZ = transform.position.z;
                _slide = true;
                _animator.speed = 1.5f;
            }
            else
            {
                _characterController.height = height;
                _characterController.center = center;
                _animator.speed = 1f;
                _slide = false;
            }
        }

        /// <summary>
        /// A jump starts only when the hero is not already jumping, is grounded and is alive. It
        /// replaces the vertical speed with verticalSpeed and halves the height while raising the
        /// centre by half the new height. For example, height 2 with centre y 1 becomes height 1
        /// with centre y 1.5, which keeps the top in place and lifts the bottom.
        /// </summary>
        void ScaleCapsuleForJump(bool jump)
        {
            if (jump)
            {
                if (_jump == true || !_characterController.isGrounded || _dead)
                {
                    return;
                }
                _jump = true;
                moveDirection.y = 0.0f;
                moveDirection += _transform.up * verticalSpeed;
                _characterController.height = _characterController.height / 2;
                _characterController.center = new Vector3(_characterController.center.x, _characterController.center.y + _characterController.height / 2, _characterController.center.z);
            }
            else if (_dead == false)
            {
                // Ending a jump clears vertical speed, which also removes the gravity built up
                // during the fall, and restores the saved shape.
                moveDirection.y = 0.0f;
                _jump = false;
                if (_dead == false)
                {
                    _characterController.height = height;
                    _characterController.center = center;
                }
            }
        }

        /// <summary>
        /// Death takes effect once: it shrinks the controller to height / 2.1 around the original
        /// centre and tips the hero 15 degrees about its own x axis. Revival undoes the shape, the
        /// tilt, the Fall flag and the timer.
        /// </summary>
        void ScaleCapsuleForDead(bool dead)
        {
            if (dead && _dead == false)
            {
                _dead = true;

                _characterController.height = height / 2.1f;
                _characterController.center = center;
                _transform.Rotate(Vector3.right, 15f);
                // Adds a downward speed of 15 so the body drops at once; clearing z stops the
                // forward run.
                moveDirection += -15 * _transform.up;
                _animator.SetBool(AnimatorParameters.Fall, true);
                moveDirection.z = 0;
            }
            else if (dead == false && _dead == true)
            {
                _characterController.height = height;
                _characterController.center = center;
                _transform.Rotate(Vector3.right, -15f);
                // Revival leaves z at 0; Tap then calls StartMove to restore forward speed.
                moveDirection.y = 0.0f;
                _dead = false;
                _deadTime = 0.0f;
                _animator.SetBool(AnimatorParameters.Fall, false);
            }
        }

        /// <summary>
        /// Feeds the Animator from the controller's velocity after the last Move. Forward is 1
        /// while z velocity is positive, otherwise 0, and the 0.1 damp time smooths each change.
        /// </summary>
        void UpdateAnimator()
        {
            float speed = 0f;

            if (_characterController.velocity.z > 0)
            {
                speed = 1f;
            }

            _animator.SetFloat("Forward", speed, 0.1f, Time.deltaTime);
            _animator.SetFloat("Turn", _turn, 0.1f, Time.deltaTime);
            _animator.SetBool("Crouch", false);
            _animator.SetBool(AnimatorParameters.Slide, _slide);
            _animator.SetBool(AnimatorParameters.OnGround, _characterController.isGrounded);
            // While airborne, above y 0 and not sliding, Jump gets 0.05 if the hero is still
            // moving vertically, otherwise 0.
            if (!_characterController.isGrounded && transform.position.y != 0.0f && !_slide)
            {
                float vertSpeed = 0.0f;
                if (_characterController.velocity.y != 0.0f)
                {
                    vertSpeed = 0.05f;
                }
                _animator.SetFloat(AnimatorParameters.Jump, vertSpeed);
                _animator.SetFloat("JumpLeg", 0.12f);
            }
            else
            {
                _animator.SetFloat(AnimatorParameters.Jump, 0.0f);
            }

            if (!_characterController.isGrounded)
            {
                // In the air, this overrides the slide's 1.5 Animator speed.
                _animator.speed = 1f;
            }
        }

        void FixedUpdate()
        {
        }

        /// <summary>
        /// method to be called to start moving
        /// </summary>
        public void StartMove()
        {
            // Outside Running it does nothing. Otherwise it recentres the hero on x 0, clears the
            // z speed and adds horizontalSpeed along the hero's facing.
            if (GameManager.instance.State != GameState.Running)
                return;
            _transform.position = new Vector3(0, _transform.position.y, _transform.position.z);
            moveDirection.z = 0;
            moveDirection += _transform.forward * horizontalSpeed;
        }

        private void StopAndDance()
        {
            // Places the hero 0.5 ahead on the centre line at y 0.02 and stops all motion.
            var endpos = new Vector3(0f, .02f, _transform.position.z + 0.5f);

            moveDirection = _transform.TransformDirection(Vector3.zero);
            _transform.position = endpos;

            // Switching to EndLevel makes every action guarded by the Running state ignore further
            // input.
            GameManager.instance.State = GameState.EndLevel;
            _characterController.transform.rotation = new Quaternion(0f, 180f, 0f, 0f);

            if (FinishEffect != null)
            {
                // The finish effect appears 2.5 above the end point at a tenth of its size.
                var fe = Instantiate(FinishEffect, new Vector3(endpos.x, 2.5f, endpos.z), Quaternion.identity);
                fe.transform.rotation = new Quaternion(90f, 0f, 0f, 0f);
                fe.transform.localScale = new Vector3(.1f, .1f, .1f);
            }
            _animator.SetBool(AnimatorParameters.Dance, true);
            // Level % 10 gives 0 to 9 for non-negative levels, so level 23 selects 3.
            _animator.SetFloat(AnimatorParameters.DanceType, GameManager.instance.Score.Level % 10);
                _gameGuiController.ShowSkipButton();
           }

        void OnControllerColliderHit(ControllerColliderHit hit)
        {
            // Only the first enemy hit while alive costs a life and shows the fail effect and dead
            // text; later hits while dead only remove the obstacle.
            if (hit.gameObject.tag == ItemTags.EnemytItem)
            {
                
                if (_dead == false)
                {
                    SoundManagerController.instance.PlaySound(Sounds.Dead);
                    GameManager.instance.Score.DecreaseLive();
                    ShowFailEffect(_transform.position);

                    ScaleCapsuleForDead(true);
                    _gameGuiController.ShowDeadText();
                }

                var parent = hit.gameObject.transform.parent;
                // When the parent also carries the enemy tag, the whole group is destroyed along
                // with the part that was hit.
                if (parent != null && parent.gameObject.tag == ItemTags.EnemytItem)
                {
                    Destroy(hit.gameObject);
                    Destroy(parent.gameObject);
                }
                else
                {
                    Destroy(hit.gameObject);
                }
            }
            // Touching the finish plays its sound, removes it and ends the level through
            // StopAndDance.
            if (hit.gameObject.tag == ItemTags.FinishItem)
            {
                SoundManagerController.instance.PlaySound(Sounds.Finish);
                Destroy(hit.gameObject);
                StopAndDance();
            }
        }

        void OnTriggerEnter(Collider other)
        {
            // Triggers only. Gold gives two points through two IncreasePoints calls, silver gives
            // one and a live item adds a life. Each item is destroyed so it is collected once.
            if (other.gameObject.tag == ItemTags.GoldPointItem)
            {
                SoundManagerController.instance.PlaySound(Sounds.Coins);
                GameManager.instance.Score.IncreasePoints();
                GameManager.instance.Score.IncreasePoints();
                Destroy(other.gameObject);
            }
            if (other.gameObject.tag == ItemTags.SilverPointItem)
            {
                SoundManagerController.instance.PlaySound(Sounds.Coins);
                GameManager.instance.Score.IncreasePoints();
                Destroy(other.gameObject);
            }
            if (other.gameObject.tag == ItemTags.LiveItem)
            {
                SoundManagerController.instance.PlaySound(Sounds.Coins);
                GameManager.instance.Score.IncreaseLive();
                Destroy(other.gameObject);
            }
        }

        /// <summary>
        /// method to be called when player catched тwo tap commands simultaneously
        /// </summary>
		public void Tap()
        {
            // The first branch starts a run: with help hidden, the game not yet Running and the
            // hero alive, it sets Running and starts moving.
            if (GameManager.instance.Settings.ShowHelp == false && GameManager.instance.State != GameState.Running && _dead == false)
            {
                GameManager.instance.State = GameState.Running;
                StartMove();
                return;
            }
            // The second branch revives the hero more than one second after death; its StartMove
            // restarts motion only while the state is Running.
            if (_dead && _deadTime > 1.0f)
            {
                _gameGuiController.HideDeadText();

                ScaleCapsuleForDead(false);
                StartMove();
            }
        }

        /// <summary>
        /// Receivers of the messages that the player's SwipeHandler2 sends.
        /// </summary>
        private void OnSwipeLeft()
        {
            MoveLeft();
        }

        private void OnSwipeRight()
        {
            MoveRight();
        }

        private void OnSwipeUp()
        {
            Jump();
        }

        private void OnSwipeDown()
        {
            Slide();
        }

        private void OnTap()
        {
            Tap();
        }

        void ShowFailEffect(Vector3 position)
        {
            // Spawns the fail prefab at the given position and makes its HTSpriteSheet play once.
            // Any exception, such as the prefab lacking that component, is swallowed so the
            // collision handler goes on.
            try
            {
                if (FailEffect != null)
                {
                    var item = Instantiate(FailEffect, position, Quaternion.identity);
                    HTSpriteSheet sp = item.GetComponent<HTSpriteSheet>();
                    sp.isOneShot = true;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same as ShowFailEffect, using HitEffect.
        /// </summary>
        void ShowHitEffect(Vector3 position)
        {
            try
            {
                if (HitEffect != null)
                {
                    var item = Instantiate(HitEffect, position, Quaternion.identity);
                    HTSpriteSheet sp = item.GetComponent<HTSpriteSheet>();
                    sp.isOneShot = true;
                }
            }
            catch
            {
            }
        }
    }
}
