using UnityEngine;

public class starter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Bootstrap scene that goes straight to the main menu as soon as it starts.
		Application.LoadLevel("mainmenu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
