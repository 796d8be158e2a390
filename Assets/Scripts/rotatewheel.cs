using UnityEngine;

public class rotatewheel : MonoBehaviour {

	Transform carWheel;
	public string rotationSide;

	// Use this for initialization
	void Start () {
		carWheel=transform;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        // Wheels freeze while paused or after game over.
        if (gameplayUI.isGamePaused || carscript.isGameOver) {
            return;
        }
		// rotationSide must be exactly "forward" or "right"; any other value leaves the wheel
		// still.
		if(rotationSide=="forward"){
			carWheel.Rotate(Vector3.forward * 2 *  carscript.carInitialSpeed);
		}else if(rotationSide=="right"){
			carWheel.Rotate(Vector3.left * 2 *  carscript.carInitialSpeed);
		}
	}
}
