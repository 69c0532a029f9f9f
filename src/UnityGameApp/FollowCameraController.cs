/*
 * Moves the camera by the same x and z distance the player moved since the previous frame, so its
 * x and z offset from the player stays fixed and its own height stays unchanged. Start records the
 * player's first position, and each LateUpdate turns the change since the stored x and z into a
 * step, then stores the new values for the next frame.
 */
using UnityEngine;
using System.Linq;
using Assets.Scripts.Common;

namespace UnityGameApp
{
    public class FollowCameraController : MonoBehaviour
    {
        Transform _playerTransform;
        Transform _transform;
        float z;
        float x;
        float stepZ;
        float stepX;

        // Use this for initialization
        void Start()
        {
            _playerTransform = GameObject.FindGameObjectsWithTag(ItemTags.Player).FirstOrDefault().GetComponent<Transform>();
            z = _playerTransform.transform.position.z;
            x = _playerTransform.transform.position.x;

            _transform = GetComponent<Transform>();
        }

        // Update is called once per frame
        void LateUpdate()
        {
            // Example: if the player went from z 10 to z 10.2, stepZ is 0.2 and the camera's z
            // also grows by 0.2.
            stepZ = _playerTransform.position.z - z;
            stepX = _playerTransform.position.x - x;
            z = _playerTransform.position.z;
            x = _playerTransform.position.x;
            _transform.position = new Vector3(_transform.position.x + stepX, _transform.position.y, _transform.position.z + stepZ);
        }
    }
}
