using UnityEngine;

public class Smoothfollow : MonoBehaviour {
	public static Transform  mycontroller;
	// Use this for initialization
	void Start () {
		mycontroller=GameObject.Find("playercar").transform;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps its own x and y and stays 18 units further along z than the player car.
		transform.position=new Vector3(transform.position.x,transform.position.y,mycontroller.position.z +18);
	}
}
