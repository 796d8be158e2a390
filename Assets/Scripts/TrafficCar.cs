using UnityEngine;

public class TrafficCar : MonoBehaviour {
	//vehicle
	Transform vehicleTrans;
	float fSpeedVehicle;		// The normal forward speed of the vehicle.
	// Movement
	float translation;
	// X co-ordinate to store car position.
	float VehicleXPos;

	// Use this for initialization
	void Start () {
		fSpeedVehicle=30;
		vehicleTrans=transform;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(carscript.isGameOver || carscript.isLevelCleared || gameplayUI.isGamePaused){
			return;
		}
		//normal travel speed
		translation = Time.deltaTime * fSpeedVehicle;
		// Moves along its own -z at 30 units per second, independent of frame rate; it stops on
		// game over, level clear or pause.
		vehicleTrans.Translate(0,0,-translation);
	}
}
