/*
 * Draws a vertical progress bar at the left edge of the screen. Its icon rises as the player car's
 * z position moves from the start point toward the finish line. Update works out the fraction, and
 * OnGUI draws it.
 */
using UnityEngine;

public class progressbar : MonoBehaviour {
	//Gui var
	float barWidth;
	float barHeight;
	public GUIStyle progIcon;
	public GUIStyle progBar;
	float progIconSize;
	float barProgress;
	//Level var
	Transform startPoint;
	Transform endPoint;
	Transform playerPos;
	float totalDist;
	float playerDist;
	float playerProgress;

	// Use this for initialization
	void Start () {
		playerPos = GameObject.Find ("playercar").transform;
		startPoint = GameObject.Find("startpoint").transform;
		endPoint = GameObject.Find("finishline").transform;
		//Gui initialize
		barHeight = Screen.height/1.5f;
		// The bar is two-thirds of the screen height and 3% of its width, and the icon is
		// two-thirds of the bar's width.
		barWidth = Screen.width * 0.03f;
		progIconSize = barWidth/1.5f;
	}
	
	// Update is called once per frame
	void Update () {
		//Get player progress.
		totalDist = endPoint.position.z - startPoint.position.z;
		playerDist = playerPos.position.z - startPoint.position.z;
		// For example, with the start at z 0, the finish at 200 and the car at 50, progress is
		// 25%. With a barHeight of 400, barProgress is then 100. The value is not clamped to the 0
		// to 100 range.
		playerProgress = (playerDist/totalDist)*100;
		barProgress = (playerProgress/100)*barHeight;
	}

	void OnGUI(){
		//Progress bar gui
		GUI.BeginGroup (new Rect (5, Screen.height / 2 - barHeight / 2, barWidth, barHeight));
		GUI.Box (new Rect (0, 0, barWidth, barHeight), "", progBar);
		// GUI y grows downward, so the icon's top is placed barProgress plus its own size above
		// the bar's bottom. At 0% it rests on the bottom.
		GUI.Label (new Rect ((barWidth / 2) - (progIconSize / 2), barHeight - barProgress - progIconSize, progIconSize, progIconSize), "", progIcon);
		GUI.EndGroup ();
	}
}
