using UnityEngine;

public class CoinsController : MonoBehaviour
{

    void Start()
    {

    }

    void FixedUpdate()
    {

    }

    /// <summary>
    /// Unity does not call a method with this name, so this rotation only runs when invoked
    /// directly.
    /// </summary>
    void LastUpdate()
    {
        gameObject.transform.Rotate(0f, 5f, 0f, Space.World);
    }

	void OnTriggerEnter2D(Collider2D trigger)
	{
		// Destroys the object that entered, not this coin, after a 0.3 second delay.
		Destroy(trigger.gameObject, 0.3f);
	}
}
