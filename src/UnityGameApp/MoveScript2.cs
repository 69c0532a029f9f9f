using UnityEngine;
using System.Collections.Generic;

namespace UnityGameApp
{
    /// <summary>
    /// Only logs the direction of a finished drag; it moves nothing.
    /// </summary>
    public class MoveScript2 : MonoBehaviour {
        Vector3 fp;   //First finger position
        Vector3 lp;   //Last finger position
        float dragDistance;  //dragDistance is 20% height of the screen 
        List<Vector3> touchPositions = new List<Vector3>();

        void Start () {
            // Integer arithmetic runs before the float conversion, so the fraction is cut off: a
            // 1079-pixel screen gives 215, not 215.8.
            dragDistance = Screen.height * 20 / 100;
        }
        void Update() {
            foreach (Touch touch in Input.touches) {
                if (touch.phase == TouchPhase.Moved) {
                    // Only Moved positions are stored, so a tap without movement leaves the list
                    // empty and its Ended phase is ignored.
                    touchPositions.Add(touch.position);
                }

                if (touch.phase == TouchPhase.Ended && touchPositions.Count > 0) {
                    fp = touchPositions[0];   //First touch position
                    lp = touchPositions[touchPositions.Count - 1];   //Last touch position

                    //So that it doesn't react to a tap
                    if (Mathf.Abs(lp.x - fp.x) > dragDistance || Mathf.Abs(lp.y - fp.y) > dragDistance) {
                        //It's a drag
                        //Check if the drag is vertical or horizontal
                        if (Mathf.Abs(lp.x - fp.x) > Mathf.Abs(lp.y - fp.y)) {
                            //If the horizontal movement is greater than the vertical movement...
                            if ((lp.x > fp.x)) {
                                Debug.Log("Right Swipe");
                            } else {
                                Debug.Log("Left Swipe");
                            }
                        } else {
                            //the vertical movement is greater than the horizontal movement
                            if (lp.y > fp.y) {
                                Debug.Log("Up Swipe");
                            } else {
                                Debug.Log("Down Swipe");
                            }
                        }
                    }
                    // Cleared even when the drag was too short, so the next gesture never starts
                    // from stale points.
                    touchPositions.Clear();
                }
            }
        }
    }
}
