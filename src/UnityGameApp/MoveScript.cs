/*
 * Moves the object by touch or in fixed steps. A single new touch puts the object at the touch
 * point in x and y with z fixed at −10; the first conversion is only logged. Each step method
 * shifts the object 0.3 units. MoveLeft also adds a point and removes a life, so three calls from
 * full lives lead to game over.
 */
using System;
using UnityEngine;

namespace UnityGameApp
{
    public class MoveScript : MonoBehaviour
    {
        void Update()
        {
            // Only a single touch counts; two or more fingers are ignored.
            if (Input.touchCount == 1)
            {
                var touch = Input.touches[0];
                if (touch.phase == TouchPhase.Began)
                {
                    var v = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, -9));
                    Debug.Log(String.Format("X: {0} Y: {1}", v.x, v.y));

                    // The depth is a little past the near clip plane, which matters for a
                    // perspective camera; only x and y are used.
                    var touchPosition = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, Camera.main.nearClipPlane + 1.5f));

                    transform.position = new Vector3(touchPosition.x, touchPosition.y, -10);
                }
            }
        }

        public void MoveLeft()
        {
            GameManager.instance.Score.IncreasePoints();
            GameManager.instance.Score.DecreaseLive();
            var location = transform.position;
            location.x -= 0.3f;
            transform.position = location;
        }

        

        public void MoveRight()
        {
            var location = transform.position;
            location.x += 0.3f;
            transform.position = location;
        }

        public void MoveUp()
        {
            var location = transform.position;
            location.y += 0.3f;
            transform.position = location;
        }

        public void MoveDown()
        {
            var location = transform.position;
            location.y -= 0.3f;
            transform.position = location;
        }
    }
}
