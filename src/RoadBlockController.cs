/*
 * Destroys this road block once the object tagged as the player has passed it by more than 3 units
 * along z, checking in LateUpdate after that frame's movement.
 */
using UnityEngine;
using System.Linq;
using Assets.Scripts.Common;

public class RoadBlockController : MonoBehaviour
{
    Transform playerTransform;
    Transform _blockTransform;

    // Use this for initialization
    void Start()
    {
        // Requires at least one object tagged as the player to exist when Start runs, because the
        // first match's transform is read straight away.
        playerTransform = GameObject.FindGameObjectsWithTag(ItemTags.Player).FirstOrDefault().transform;
        _blockTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void LateUpdate()
    {
        if (playerTransform != null)
        {
            if (playerTransform.position.z > _blockTransform.position.z)
            {
                if ((playerTransform.position.z - _blockTransform.position.z) > 3)
                {
                    Destroy(this.gameObject);
                }
            }
        }
    }
}
