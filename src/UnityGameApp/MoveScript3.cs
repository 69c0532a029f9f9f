using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityGameApp
{
    /// <summary>
    /// Turns touch swipes into CrossPlatformInput axis and button states that other scripts read.
    /// </summary>
    public class MoveScript3 : MonoBehaviour {
        float distance;
        bool hasSwiped;
        Touch initialTouch = new Touch();

        void Update() {
            // A button pressed by a swipe is released on the next frame, so each swipe acts as a
            // single press.
            if (CrossPlatformInputManager.GetButtonDown("Jump")) {
                CrossPlatformInputManager.SetButtonUp("Jump");
            }
            if (CrossPlatformInputManager.GetButtonDown("Crouch")) {
                CrossPlatformInputManager.SetButtonUp("Crouch");
            }
            foreach (Touch touch in Input.touches) {
                if (touch.phase == TouchPhase.Began)
                    initialTouch = touch;
                else if (touch.phase == TouchPhase.Moved && !hasSwiped) {
                    // The delta is start minus current, so a positive deltaX means the finger
                    // moved left and a positive deltaY means it moved down.
                    float deltaX = initialTouch.position.x - touch.position.x;
                    float deltaY = initialTouch.position.y - touch.position.y;
                    distance = Mathf.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
                    bool swipedSideways = Mathf.Abs(deltaX) > Mathf.Abs(deltaY);
                    // The distance must be strictly greater: a move of 60 by 80 pixels is exactly
                    // 100 and does not count yet.
                    if (distance > 100f) //100 is the distance in pixels until we want to call it a swipe. You can change that number to suit your needs
                    {
                        if (swipedSideways && deltaX > 0) //Swipe Left
                        {
                            CrossPlatformInputManager.SetAxis("Horizontal", -1f);
                        }
                        else if (swipedSideways && deltaX <= 0) //Swipe Right
                        {
                            CrossPlatformInputManager.SetAxis("Horizontal", 1f);
                        }
                        else if (!swipedSideways && deltaY > 0) //Swipe Down
                        {
                            CrossPlatformInputManager.SetButtonDown("Crouch");
                        }
                        else if (!swipedSideways && deltaY <= 0) //Swipe Up
                        {
                            CrossPlatformInputManager.SetButtonDown("Jump");
                        }
                        // Blocks further swipes from the same touch until it ends or is cancelled.
                        hasSwiped = true;
                    }
                } else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
                    initialTouch = new Touch();
                    hasSwiped = false;
                }
            }
        }
    }
}
