using UnityEngine;

namespace UnityGameApp {
    /// <summary>
    /// Turns a single-finger swipe into one of four direction callbacks on the SceneController
    /// attached to the same object.
    /// </summary>
    public class SimpleDirectionGestureController : MonoBehaviour {
        public IDirectionListener directionListener;

        /// <summary>
        /// A negative x marks that no swipe is in progress; an end event is ignored until a Began
        /// touch sets a real origin.
        /// </summary>
        private Vector2 touchOrigin = -Vector2.one;
        /// <summary>
        /// Minimum swipe length in screen pixels, e.g. a 100 px flick is ignored.
        /// </summary>
        public float minMovement = 150;

        // Use this for initialization
        void Start() {
            // Requires a SceneController on the same GameObject; without one the callbacks below
            // throw.
            directionListener = GetComponent<SceneController>();
        }

        // Update is called once per frame
        void Update() {
            // check if there is any touch at all
            if (Input.touchCount > 0) {
                // at least one touch
                Touch myTouch = Input.touches[0];

                // Only the first touch is tracked, so extra fingers are ignored.
                if (myTouch.phase == TouchPhase.Began) {
                    touchOrigin = myTouch.position;
                }
                else if (myTouch.phase == TouchPhase.Ended && touchOrigin.x >= 0) {

                    Vector2 touchEnd = myTouch.position;

                    float x = touchEnd.x - touchOrigin.x;
                    float y = touchEnd.y - touchOrigin.y;

                    // Resets the origin so one touch fires at most one callback.
                    touchOrigin.x = -1;

                    Vector2 p = new Vector2(x, y);
                    // Distance is the full vector length, so a 120 x 100 px drag (about 156 px)
                    // passes.
                    if (p.magnitude < minMovement) {
                        // Too small movement.. we can stop this algorithm here :)
                        return;
                    }

                    // find out the axial direction (up, down, left, right)
                    if (Mathf.Abs(p.x) > Mathf.Abs(p.y)) {
                        // finger swiped in more in x-direction, so we need a register
                        // for left and right .. no further calculation necessary
                        if (x > 0) {
                            directionListener.onRight();
                        }
                        else {
                            directionListener.onLeft();
                        }
                    }
                    else {
                        // up and down are the y-direction ones, so no further calculation needed :)
                        if (y > 0) {
                            directionListener.onUp();
                        }
                        else {
                            directionListener.onDown();
                        }
                    }
                }
            }
        }
    }
}
