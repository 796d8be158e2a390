using UnityEngine;

public class propeller : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A fixed 50 degrees per frame, so the spin speed follows the frame rate.
		transform.Rotate(Vector3.forward * 50);
	}
}
