/*
 * Shows a simple immediate-mode menu. Environment buttons store the choice in a static field and
 * load that scene. Car buttons only store a car object name.
 */
using UnityEngine;

public class selection : MonoBehaviour {
	/// <summary>
	/// These fields are static, so the choices stay set after a scene change.
	/// </summary>
	public static string selectedEnv;
	public static string selectedCar;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		// GUI.Button returns true only in the frame it is clicked, so the scene load starts from
		// inside OnGUI.
		if(GUI.Button(new Rect(10,10,100,50),"snow")){
			selectedEnv="snow";
			Application.LoadLevel("snow");
		}

		if(GUI.Button(new Rect(10,70,100,50),"bridge")){
			selectedEnv="bridge";
			Application.LoadLevel("bridge");
		}

		if(GUI.Button(new Rect(10,120,100,50),"dry")){
			selectedEnv="dry";
			Application.LoadLevel("dry");
		}

		if(GUI.Button(new Rect(10,180,100,50),"city")){
			selectedEnv="city";
			Application.LoadLevel("city");
		}

		if(GUI.Button(new Rect(10,220,100,50),"jungle")){
			selectedEnv="jungle";
			Application.LoadLevel("jungle");
		}

		// Car buttons load no scene. For example, car3 sets "playercar03", and the last car picked
		// stays stored when an environment button is pressed.
		if(GUI.Button(new Rect(110,10,100,50),"car0")){
			selectedCar="playercar00";
		}

		if(GUI.Button(new Rect(110,70,100,50),"car1")){
			selectedCar="playercar01";
		}

		if(GUI.Button(new Rect(110,120,100,50),"car2")){
			selectedCar="playercar02";
		}

		if(GUI.Button(new Rect(110,180,100,50),"car3")){
			selectedCar="playercar03";
		}

		if(GUI.Button(new Rect(110,220,100,50),"car4")){
			selectedCar="playercar04";
		}

		if(GUI.Button(new Rect(110,270,100,50),"car5")){
			selectedCar="playercar05";
		}

		if(GUI.Button(new Rect(330,270,100,50),"car6")){
			selectedCar="playercar06";
		}

		if(GUI.Button(new Rect(230,10,100,50),"car7")){
			selectedCar="playercar07";
		}

		if(GUI.Button(new Rect(230,70,100,50),"car8")){
			selectedCar="playercar08";
		}

		if(GUI.Button(new Rect(230,120,100,50),"car9")){
			selectedCar="playercar09";
		}
	}
}
