using UnityEngine;

public class removetrack : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Once the patch is 300 units past the camera, the patch count is lowered and the patch
		// removed.
		if(transform.position.z >= Camera.main.transform.position.z + 300){
			createtrack.cntRoadPatch--;
			Destroy(gameObject);
		}
	}
}
