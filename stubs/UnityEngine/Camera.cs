// Stand-in for Unity's Camera: the main camera, and screen points taken into the
// world through a plain orthographic view.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float nearClipPlane = 0.3f;
        public float orthographicSize = 5f;

        public static Camera main
        {
            get { return Engine.ActiveObjects().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled && c.gameObject.tag == "MainCamera"); }
        }

        /// <summary>
        /// The screen centre lies on the camera's axis; z is the distance in front of it.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var unit = 2f * orthographicSize / Screen.height;
            var local = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, position.z);
            return transform.position + transform.rotation * local;
        }
    }
}
