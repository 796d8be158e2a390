/*
 * Once an object's z position is 60 or more beyond the camera, it is handled by tag. Scenery and
 * traffic are deactivated and their createtrack counters lowered, and any other object is
 * destroyed.
 */
using UnityEngine;

public class removeobjects : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// This check runs every frame, so the object is handled on the first frame it crosses the
		// threshold.
		if(transform.position.z >= Camera.main.transform.position.z + 60){
			if(gameObject.tag=="envobjects"){
				createtrack.cntEnvObjects--;
				gameObject.SetActiveRecursively(false);
			}else if(gameObject.tag=="carontrack_right" || gameObject.tag=="carontrack_left"){
				createtrack.totalTrafficVehicles--;
				gameObject.SetActiveRecursively(false);
			}else{
				Destroy(gameObject);
			}
		}
	}
}
