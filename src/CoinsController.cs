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
    /// Turns the coin 5 degrees about the world's y axis each frame, after Update.
    /// </summary>
    void LateUpdate()
    {
        gameObject.transform.Rotate(0f, 5f, 0f, Space.World);
    }

	void OnTriggerEnter2D(Collider2D trigger)
	{
		// Destroys this coin, not the object that entered, after a 0.3 second delay.
		Destroy(gameObject, 0.3f);
	}
}
