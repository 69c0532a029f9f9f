using UnityEngine;

public class LookAtCameraBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Camera.main == null) return;
        // Keeps its own y, so the object only turns about the vertical axis.
        this.transform.LookAt(new Vector3(Camera.main.transform.position.x, this.transform.position.y, Camera.main.transform.position.z));
    }
}
