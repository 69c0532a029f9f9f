/*
 * Debug overlay drawn in OnGUI: for each active touch, a label shows its finger id, phase, tap
 * count and screen position. Labels move 130 pixels right per finger id, so finger 0 starts at x 0
 * and finger 2 at x 260.
 */
using UnityEngine;
using System.Text;

namespace UnityGameApp
{
    public class TouchScript : MonoBehaviour {

        void Update () {
            
        }
        void OnGUI()
        {
            foreach(Touch touch in Input.touches)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("ID: " + touch.fingerId);
                sb.AppendLine("Phase: " + touch.phase.ToString());
                sb.AppendLine("Tap Count: " + touch.tapCount);
                sb.AppendLine("Pos X: " + touch.position.x);
                sb.AppendLine("Pos Y: " + touch.position.y);
                int index = touch.fingerId;
                GUI.Label(new Rect(130 * index, 0, 220, 200), sb.ToString());
            }
        }
    }
}
