using UnityEngine;

public class removetrack : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs each frame while the patch is 300 units past the camera; the object itself is left
		// in place.
		if(transform.position.z >= Camera.main.transform.position.z + 300){
			createtrack.cntRaodPatch--;
		}
	}
}
