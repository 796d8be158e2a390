using UnityEngine;

public class ZoomInZoomOut : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about the local y axis at 400 degrees per second.
		transform.Rotate(0,400*Time.deltaTime,0);
	}
}
