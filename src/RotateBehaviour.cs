using UnityEngine;

public class RotateBehaviour : MonoBehaviour {
    public Vector3 RotationAmount;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Multiplying by deltaTime makes RotationAmount degrees per second, independent of frame
        // rate.
        this.transform.Rotate(RotationAmount * Time.deltaTime);
    }
}
