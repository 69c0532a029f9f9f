/*
 * Every frame in LateUpdate, which Unity runs after Update and after animation, each axis whose
 * flag is set is put back to the world position saved in Start. Unflagged axes keep whatever
 * movement happened that frame.
 */
using UnityEngine;

[RequireComponent(typeof(Transform))]
public class AnimationPositionController : MonoBehaviour
{
    public bool OvverideX;
    public bool OvverideY;
    public bool OvverideZ;

    private Vector3 originalPosition;
    private Transform _transform;

    // Use this for initialization
    void Start()
    {
        _transform = GetComponent<Transform>();
        // This is captured once, in world space, so later moves of the object's rest position are
        // not picked up.
        originalPosition = _transform.position;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void LateUpdate()
    {
        var x = _transform.position.x;
        var y = _transform.position.y;
        var z = _transform.position.z;

        if (OvverideX == true)
        {
            x = originalPosition.x;
        }

        if (OvverideY == true)
        {
            y = originalPosition.y;
        }

        if (OvverideZ == true)
        {
            z = originalPosition.z;
        }

        // Rebuilt from all three axes, so an object with no flags set keeps its position
        // unchanged.
        _transform.position = new Vector3(x, y, z);
    }
}
