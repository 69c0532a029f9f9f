/*
 * Turns raw touches into swipe and tap messages, sent by name through SendMessage to every object
 * in MessageTarget, such as the hero controllers' receivers. When a touch begins its start is
 * remembered. Once that finger has moved more than minDistance pixels, the larger of its x and y
 * movement picks the direction and one message goes out. hasSwiped then blocks more swipes until a
 * touch ends, and a touch that ends without a swipe counts as a tap.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UnityGameApp
{
    public class SwipeHandler2 : MonoBehaviour {
        public bool sendUpMessage = true;
        public bool sendDownMessage = true;
        public bool sendLeftMessage = true;
        public bool sendRightMessage = true;

        /// <summary>
        /// Must be assigned; each message goes to every object in the list.
        /// </summary>
        public List<GameObject> MessageTarget;


        static class Events
        {
            public const string OnSwipeRight = "OnSwipeRight";
            public const string OnSwipeLeft = "OnSwipeLeft";
            public const string OnSwipeUp = "OnSwipeUp";
            public const string OnSwipeDown = "OnSwipeDown";
            public const string OnTap= "OnTap";
        }

        private float distance;
        private bool hasSwiped;
        private Touch startTouch = new Touch();
        /// <summary>
        /// Minimum straight-line distance, in screen pixels, before a move counts as a swipe.
        /// </summary>
        private float minDistance = 100f;

        void Update() {
            foreach (Touch touch in Input.touches) {
                if (touch.phase == TouchPhase.Began) {
                    // Only the most recently started touch is tracked, and a new finger replaces
                    // the previous start.
                    startTouch = touch;
                }
                else if (touch.phase == TouchPhase.Moved && !hasSwiped && startTouch.fingerId == touch.fingerId) {
                    // The deltas are start minus current, so moving left gives a positive deltaX
                    // and moving down a positive deltaY.
                    float deltaX = startTouch.position.x - touch.position.x;
                    float deltaY = startTouch.position.y - touch.position.y;
                    distance = Mathf.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
                    // Example: from (300,500) to (150,480), deltaX is 150 and deltaY 20, so the
                    // distance is about 151, above 100, and the swipe is sideways and leftward:
                    // OnSwipeLeft.
                    if (distance > minDistance) {
                        bool swipedSideways = Mathf.Abs(deltaX) > Mathf.Abs(deltaY);
                        // A disabled direction sends nothing but still sets hasSwiped, so that
                        // gesture is used up.
                        if (swipedSideways && deltaX > 0 && sendLeftMessage) //Swipe Left
                        {
                            MessageTarget.ForEach(t => {
                                t.SendMessage(Events.OnSwipeLeft, SendMessageOptions.DontRequireReceiver);
                            });
                        } else if (swipedSideways && deltaX <= 0 && sendRightMessage) //Swipe Right
                         {
                            MessageTarget.ForEach(t => {
                                t.SendMessage(Events.OnSwipeRight, SendMessageOptions.DontRequireReceiver);
                            });
                        } else if (!swipedSideways && deltaY > 0 && sendDownMessage) //Swipe Down
                         {
                            MessageTarget.ForEach(t => {
                                t.SendMessage(Events.OnSwipeDown, SendMessageOptions.DontRequireReceiver);
                            });
                        } else if (!swipedSideways && deltaY <= 0 && sendUpMessage) //Swipe Up
                         {
                            MessageTarget.ForEach(t => {
                                t.SendMessage(Events.OnSwipeUp, SendMessageOptions.DontRequireReceiver);
                            });
                        }
                        hasSwiped = true;
                    }
                }
                else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    // A touch that ends without having swiped is a tap; a cancelled one only resets.
                    if (!hasSwiped && touch.phase == TouchPhase.Ended)
                    {
                        // No send flag gates taps.
                        MessageTarget.ForEach(t => {
                            t.SendMessage(Events.OnTap, SendMessageOptions.DontRequireReceiver);
                        });
                    }
                    // Resetting to a default Touch clears the tracked finger before the next
                    // gesture.
                    startTouch = new Touch();
                    hasSwiped = false;
                }
            }
        }
    }
}
