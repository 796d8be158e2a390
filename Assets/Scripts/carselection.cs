using System;
using UnityEngine;

/// <summary>
/// Drives the car-choice screen: browsing with prev/next, unlocking with points, rewarded-video
/// points and starting the race. iTween completion callbacks (AnimationFinished, getNextCar,
/// windowCancel) are sent to Camera.main's object, so this component has to sit on the main camera
/// for them to arrive.
/// </summary>
public class carselection : MonoBehaviour {

	/// <summary>
	// static variables to store what car/env is selected by the player
	/// </summary>
	public static string selectedCar;	
	public static string selectedEnv;

	// all the player cars are added in the inspector into this array	
	public GameObject [] cars;

	// variables to store the current, previous and selected car numbers
	private int prevCar;
	private int currentCar;
	private int carCount;
	
	// bunch of renderers & text mesh variables
	private TextMesh handlingValue;
	private TextMesh speedValue;
	private TextMesh unlockValue;
	public ObserverCollider [] allColliders;
	private GameObject carLocked;
	private GameObject btnUnlock;
	private GameObject goBtns;
    private GameObject goMainBg;
		
	// variables to check if animation is playing or any of the buttons are currently disabled
	private bool isAnimationPlaying;
	private bool isDisabled;
	
	// audio variables
	private AudioSource auBtnClick;
	private AudioSource auSelection;

	public GameObject goLoading;
	
	void Awake ()
	{
	}
	
	// start method, initialize many variables
	void Start ()
	{
		CommonFunctions.ShowFullScreenAd ("carselection");
		CommonFunctions.getPlayerData ();
		AdNetwork.onVideoResult = OnV4VCResult;

		// initialize all necessary variables

		prevCar = currentCar = carCount = 0;

		isDisabled = false;

		TextMesh score = GameObject.Find ("totalpoints").GetComponentInChildren <TextMesh>();
		score.text = PlayerPrefs.GetInt ("TotalScore").ToString ();

		foreach(ObserverCollider col in allColliders)
		{
			col.TouchDown += new ObserverColliderTouchEventHandler (processButtonsDown);
			col.TouchUp += new ObserverColliderTouchEventHandler (processButtonsUp);
		}

		auBtnClick = GameObject.Find ("sounds/buttonclick").GetComponent<AudioSource>();	
		auSelection = GameObject.Find ("sounds/selection").GetComponent<AudioSource>();

		goBtns = GameObject.Find ("btns");
		goMainBg = GameObject.Find ("mainbg");
		
		// The background scale and button positions are tuned per screen width. Any width not
		// listed falls to the last branch.
		if(Screen.width == 480){
				goMainBg.transform.localScale = new Vector3(2.4f,1,1.562125f);
				GameObject.Find ("buttonback").transform.position = new Vector3(-7.18f,4.85f,8);
				GameObject.Find ("buttonnext").transform.position = new Vector3(7.8f,0,9);
				GameObject.Find ("buttonprev").transform.position = new Vector3(-7.8f ,0,9);
			}
			else if (Screen.width == 800 || Screen.width == 854){
				goMainBg.transform.localScale = new Vector3(2.5f,1,1.562125f);
				GameObject.Find ("buttonback").transform.position = new Vector3(-8.2f,4.85f,8);
				GameObject.Find ("buttonnext").transform.position = new Vector3(8.8f,0,9);
				GameObject.Find ("buttonprev").transform.position = new Vector3(-8.8f ,0,9);
			}
			else if (Screen.width == 1024){
				goMainBg.transform.localScale = new Vector3(3,1,1.562125f);
				GameObject.Find ("buttonback").transform.position = new Vector3(-8.2f,4.85f,8);
				GameObject.Find ("buttonnext").transform.position = new Vector3(8.8f,0,9);
				GameObject.Find ("buttonprev").transform.position = new Vector3(-8.8f ,0,9);
			}
			else if (Screen.width == 1280){
		    	goMainBg.transform.localScale = new Vector3(3,1,1.562125f);
				GameObject.Find ("buttonback").transform.position = new Vector3(-7.88f,4.85f,8);
				GameObject.Find ("buttonnext").transform.position = new Vector3(8.25f,0,9);
				GameObject.Find ("buttonprev").transform.position = new Vector3(-8.25f ,0,9);
			}
			else{
				goMainBg.transform.localScale = new Vector3(4,1,1.75f);
				GameObject.Find ("buttonback").transform.position = new Vector3(-7.34f,4.85f,8);
				GameObject.Find ("buttonnext").transform.position = new Vector3(8.25f,0,9);
				GameObject.Find ("buttonprev").transform.position = new Vector3(-8.25f ,0,9);
			}
		carLocked = GameObject.Find ("lock");
		btnUnlock = GameObject.Find ("unlock");
		
		isAnimationPlaying = true;

		if (PlayerPrefs.HasKey ("selectedCar")) {
			// Resume on the last chosen car. Its index comes from the saved name via
			// getLevelNumber with 9. carCount and currentCar are kept equal from here on, and
			// prevCar is always the neighbour being moved out.
			currentCar = carCount = CommonFunctions.getLevelNumber (PlayerPrefs.GetString ("selectedCar"),9);
			// Cars before the resumed one are parked at x=-25 and scaled to 0.3. Pressing prev
			// then slides them in from the same side the next button pushes cars out to.
			for (int i=0; i<carCount; i++) {
				cars[i].transform.localPosition = new Vector3(-25,0,9);
				cars[i].transform.localScale = new Vector3(0.3f,0.3f,1);
			}
		}
		 
		handlingValue = GameObject.Find (cars[currentCar].name+"/handlingvalue").GetComponentInChildren <TextMesh>();
		speedValue = GameObject.Find (cars[currentCar].name+"/speedvalue").GetComponentInChildren <TextMesh>();
		unlockValue = GameObject.Find (cars[currentCar].name+"/unlockvalue").GetComponentInChildren <TextMesh>();
		 
		handlingValue.text = CommonFunctions.getGameDictionaryData (cars[currentCar].name + "handling");
		// The stored speed is shown doubled; a stored "45" displays as "90". int.Parse throws if
		// the dictionary value is not a whole number.
		speedValue.text = (int.Parse(CommonFunctions.getGameDictionaryData (cars[currentCar].name + "speed"))*2).ToString ();
		unlockValue.text = CommonFunctions.getGameDictionaryData (cars[currentCar].name + "unlockvalue");

		// animate to bring the first car to the screen	
		iTween.MoveTo (cars[currentCar],iTween.Hash ("x",0,"time",0.5,"easetype",iTween.EaseType.easeOutBack,"oncomplete","AnimationFinished","oncompletetarget",Camera.main.gameObject));
		iTween.ScaleTo (cars[currentCar],iTween.Hash ("x",1,"y",1,"time",0.5,"easetype",iTween.EaseType.linear));
	}

	bool videoDone = false;

	void OnV4VCResult(bool success, string name, int amount)
	{
		// videoDone makes sure only the first result is credited for each video. It is cleared
		// before ShowRewardedVideo, so every new video can pay out once.
		if(!videoDone)
		{
			if(success)
			{
				// The reward is added to the persisted total at once and the on-screen points are
				// refreshed to match.
				int totalPoints = PlayerPrefs.GetInt ("TotalScore")+amount;
				PlayerPrefs.SetInt ("TotalScore",totalPoints);
				GameObject.Find ("totalpoints").GetComponentInChildren <TextMesh>().text = totalPoints.ToString ();
			}
			else
			{
				Debug.Log("v4vc failed!");
			}
			videoDone = true;
		}
	}
	
	// collider touch down events
	public void processButtonsDown (ObserverTouch source)
	{
		// get the name of the collider
		string ColName = source.TouchCollider.name;
		
		// play the button click sound
		CommonFunctions.PlaySound(auBtnClick);
		
		// change the button material to highlight
		if (ColName=="btnok"|| ColName=="btncancel")
		source.TouchCollider.GetComponent <Renderer>().material = Resources.Load("mats/CastleDracusteinLight") as Material;
		
		// if any of the buttons are disabled then dont do anything		
		if(isDisabled)
		return;
		
		// play the animation for the buttons based on their size to get the punchscale effect
		if(ColName == "buttonprev" || ColName == "buttonnext")
		iTween.PunchScale (source.TouchCollider.gameObject,iTween.Hash ("x",0.1,"y",0.22,"z",0.2,"time",0.1,"easetype",iTween.EaseType.linear));
		
		else if(ColName == "buttonback")
		iTween.PunchScale (source.TouchCollider.gameObject,iTween.Hash ("x",0.25,"y",0.5,"z",0.45,"time",0.1,"easetype",iTween.EaseType.linear));

		else if(ColName == "btnok" || ColName == "btncancel")
		{}	
		else if(ColName == "btnFreePoints")
		source.TouchCollider.GetComponent<Renderer>().material = Resources.Load ("mats/freepointslight") as Material;
		else 
		iTween.PunchScale (source.TouchCollider.gameObject,iTween.Hash ("x",0.95,"y",0.95,"time",0.1,"easetype",iTween.EaseType.linear));
	}

	void windowCancel()
	{
		cars [currentCar].SetActiveRecursively (true);
	}
	
	// collider touch UP events
	public void processButtonsUp (ObserverTouch source)
	{
		// get the name of the collider
		string ColName = source.TouchCollider.name;
		
		// This holds whatever collider was released, not only cars. It is only saved to
		// PlayerPrefs in the branch that starts the race.
		selectedCar = source.TouchCollider.name;
		// change the button material to the original ones
		if (ColName=="btnok" || ColName=="btncancel")
			source.TouchCollider.GetComponent <Renderer>().material = Resources.Load("mats/CastleDracustein") as Material;
		
		if(ColName == "btnok")
		{
			GameObject.Find ("totalpoints").GetComponentInChildren <TextMesh>().text = PlayerPrefs.GetInt ("TotalScore").ToString ();
			// The cost is taken off the stored total and the car is marked unlocked. The label set
			// just above still shows the old total until the line below overwrites it.
			PlayerPrefs.SetInt ("TotalScore",(PlayerPrefs.GetInt ("TotalScore")-int.Parse(CommonFunctions.getGameDictionaryData (cars[currentCar].name + "unlockvalue"))));
			
			GameObject.Find ("totalpoints").GetComponentInChildren <TextMesh>().text = PlayerPrefs.GetInt ("TotalScore").ToString ();
			// The car is not re-checked here. The lock only disappears because it was already
			// moved off-screen when unlock was pressed.
			CommonFunctions.changeGameDictionary (cars[currentCar].name + "locked","no");		
			
			isDisabled = false;
			
			iTween.MoveTo (GameObject.Find ("purchasewindow"),iTween.Hash ("y",11,"time",0.5,"easetype",iTween.EaseType.linear,"oncomplete","windowCancel","oncompletetarget",Camera.main.gameObject));

		}
		else if (ColName == "btncancel")
		{
			isDisabled = false;
			
			iTween.MoveTo (GameObject.Find ("purchasewindow"),iTween.Hash ("y",11,"time",0.5,"easetype",iTween.EaseType.linear,"oncomplete","windowCancel","oncompletetarget",Camera.main.gameObject));
			
			iTween.MoveTo (carLocked,iTween.Hash ("y",0,"time",0.7,"easetype",iTween.EaseType.linear));
			iTween.MoveTo (btnUnlock,iTween.Hash ("y",-2.8,"time",0.7,"easetype",iTween.EaseType.linear));
		}
		else if (ColName == "messageok")
		{
			isDisabled = false;
			
			iTween.MoveTo (GameObject.Find ("purchasemessage"),iTween.Hash ("y",11,"time",0.5,"easetype",iTween.EaseType.linear,"oncomplete","windowCancel","oncompletetarget",Camera.main.gameObject));
			
			iTween.MoveTo (carLocked,iTween.Hash ("y",0,"time",0.7,"easetype",iTween.EaseType.linear));
			iTween.MoveTo (btnUnlock,iTween.Hash ("y",-2.8,"time",0.7,"easetype",iTween.EaseType.linear));
		}
		else if(ColName == "freepoints")
		{
			// Re-arms the reward guard for this collider name as well as for btnFreePoints.
			videoDone = false;
		}
		
		// if any of the buttons are disabled then dont do anything		
		if(isDisabled)
		return;
		
		// if the collider button name is buttonback then reset the menu and go to the level selection scene
		if(ColName == "buttonback")
		{
            Destroy (GameObject.Find("mobclix"));
			Application.LoadLevel ("levelselection");
		}
		// if the user pressed the previous button to scroll the cars and if the prev animaton is not playing and if its not the first car
		else if(ColName == "buttonprev" && !isAnimationPlaying && carCount > 0)
		{
			iTween.MoveTo (carLocked,iTween.Hash ("y",8,"time",0.3,"easetype",iTween.EaseType.linear));
			iTween.MoveTo (btnUnlock,iTween.Hash ("y",-15,"time",0.3,"easetype",iTween.EaseType.linear));
			
			if(carCount > 0)
			{
				carCount--;
				currentCar = carCount;
				prevCar = currentCar+1;
			}
			
			// The outgoing car leaves to the right (x=25), then getNextCar brings in currentCar.
			// isAnimationPlaying stays true until AnimationFinished runs at the end of that second
			// tween, so a press mid-transition cannot skip an index.
			iTween.MoveTo(cars[prevCar],iTween.Hash ("x",25,"time",0.5,"easetype",iTween.EaseType.easeInBack,"oncomplete","getNextCar","oncompleteparams",currentCar,"oncompletetarget",Camera.main.gameObject));
			iTween.ScaleTo (cars[prevCar],iTween.Hash ("x",0.3,"y",0.3,"time",0.5,"easetype",iTween.EaseType.linear));
			
			// set the flag to datermine if its in the middle of animation so that we can stop it from getting multiple click which it buggy
			isAnimationPlaying = true;
		}
		// if the user pressed the next button to scroll the cars and if the prev animaton is not playing and if its not the last car
		else if(ColName == "buttonnext" && !isAnimationPlaying && carCount < CommonFunctions.totalPlayerCars-1)
		{			
			iTween.MoveTo (carLocked,iTween.Hash ("y",8,"time",0.3,"easetype",iTween.EaseType.linear));
			iTween.MoveTo (btnUnlock,iTween.Hash ("y",-15,"time",0.3,"easetype",iTween.EaseType.linear));
			
			if(carCount < CommonFunctions.totalPlayerCars-1)
			{
				carCount++;
				currentCar = carCount;
				prevCar = currentCar-1;
			}
			
			// Mirror of the prev branch: the outgoing car leaves to x=-25. The guard against
			// totalPlayerCars-1 keeps currentCar inside the cars array only if the array holds at
			// least that many cars.
			iTween.MoveTo(cars[prevCar],iTween.Hash ("x",-25,"time",0.5,"easetype",iTween.EaseType.easeInBack,"oncomplete","getNextCar","oncompleteparams",currentCar,"oncompletetarget",Camera.main.gameObject));
			iTween.ScaleTo (cars[prevCar],iTween.Hash ("x",0.3,"y",0.3,"time",0.5,"easetype",iTween.EaseType.linear));
			
			// set the flag to datermine if its in the middle of animation so that we can stop it from getting multiple click which it buggy
			isAnimationPlaying = true;
		}
		// if unlock button is pressed
		else if (ColName == "unlock")
		{
			isDisabled = true;
			
			// The car is hidden while the purchase window or message covers it. windowCancel
			// re-enables it once that window has slid back up to y=11.
			cars[currentCar].SetActiveRecursively(false);
			
			// Too few points shows only the message; otherwise the confirm window is filled in.
			// For example, with 1200 points and an unlock value of 800, it shows "Points after
			// unlock: 400".
			if(PlayerPrefs.GetInt ("TotalScore") < int.Parse(CommonFunctions.getGameDictionaryData (cars[currentCar].name + "unlockvalue")))
			{
				iTween.MoveTo (GameObject.Find ("purchasemessage"),iTween.Hash ("y",0,"time",0.5,"easetype",iTween.EaseType.easeOutBack));
			}
			else
			{
				TextMesh texttoshow = GameObject.Find ("purchasewindow/TotalPoints").GetComponentInChildren <TextMesh>();
				texttoshow.text = "Total Points: "+PlayerPrefs.GetInt ("TotalScore").ToString ();
				texttoshow = GameObject.Find ("purchasewindow/unlockvalue").GetComponentInChildren <TextMesh>();
				texttoshow.text = "Unlock Points: "+CommonFunctions.getGameDictionaryData (cars[currentCar].name + "unlockvalue");
				int scoreAfterUnlock = PlayerPrefs.GetInt ("TotalScore")-int.Parse(CommonFunctions.getGameDictionaryData (cars[currentCar].name + "unlockvalue"));
				texttoshow = GameObject.Find ("purchasewindow/pointsafterunlock").GetComponentInChildren <TextMesh>();
				texttoshow.text = "Points after unlock: "+scoreAfterUnlock.ToString ();
				iTween.MoveTo (GameObject.Find ("purchasewindow"),iTween.Hash ("y",0,"time",0.5,"easetype",iTween.EaseType.easeOutBack));
			}
			
			iTween.MoveTo (carLocked,iTween.Hash ("y",8,"time",0.3,"easetype",iTween.EaseType.linear));
			iTween.MoveTo (btnUnlock,iTween.Hash ("y",-15,"time",0.3,"easetype",iTween.EaseType.linear));
		}
		else if(ColName == "btnFreePoints")
		{
			videoDone = false;
			source.TouchCollider.GetComponent<Renderer>().material = Resources.Load ("mats/freepoints") as Material;
			CommonFunctions.ShowRewardedVideo ();
		}
		else if (ColName.Contains ("playercar") && CommonFunctions.getGameDictionaryData (ColName + "locked") == "no")
		{	
			goBtns.SetActiveRecursively(false);
			goLoading.SetActiveRecursively(true);
			PlayerPrefs.SetString ("selectedCar",selectedCar);
			goToGamePlay ();
		}
	}
	
	void Update ()
	{
	
	}
	
	// after the animation is finished, the boolean is set to false so that we can accept another one.
	void AnimationFinished ()
	{
		isAnimationPlaying = false;
	}
	
	// when the current car goes out of the scene, then animation brings next/prev car into scene and according to that text mesh is also changed
	void getNextCar (int carNumber)
	{
		// get the name of the current car
		string carName = cars[carNumber].name;
		// carNumber is the currentCar value captured when the transition started, so it matches
		// currentCar here because input is blocked during the animation.
		iTween.MoveTo(cars[carNumber], iTween.Hash("x",0,"time",0.5,"easetype", iTween.EaseType.easeOutBack, "oncomplete","AnimationFinished","oncompletetarget",Camera.main.gameObject));
		iTween.ScaleTo (cars[carNumber],iTween.Hash ("x",1,"y",1,"time",0.5,"easetype",iTween.EaseType.linear));
		
		handlingValue = GameObject.Find (carName+"/handlingvalue").GetComponentInChildren <TextMesh>();
		speedValue = GameObject.Find (carName+"/speedvalue").GetComponentInChildren <TextMesh>();
		unlockValue = GameObject.Find (cars[currentCar].name+"/unlockvalue").GetComponentInChildren <TextMesh>();
		
		// if the car is locked then show the lock and unlock buttons
		if(CommonFunctions.getGameDictionaryData (carName + "locked") == "yes")
		{
			iTween.MoveTo (carLocked,iTween.Hash ("y",0,"time",0.7,"easetype",iTween.EaseType.linear));
			iTween.MoveTo (btnUnlock,iTween.Hash ("y",-2.8,"time",0.7,"easetype",iTween.EaseType.linear));
		}
		
		// thich car value then show its text on the side
		handlingValue.text = CommonFunctions.getGameDictionaryData (carName + "handling");
		// Same doubling as in Start, so the shown speed stays consistent between the first car and
		// browsed cars.
		speedValue.text = (int.Parse(CommonFunctions.getGameDictionaryData (cars[currentCar].name + "speed"))*2).ToString ();
		unlockValue.text = CommonFunctions.getGameDictionaryData (carName + "unlockvalue");
	}

	// just to get the scene works on pc as well
	void zOnGUI()
	{
		if (GUI.Button (new Rect (10, (Screen.height - 50), 100, 50), "<<") && !isAnimationPlaying  && carCount > 0) {

			iTween.MoveTo (carLocked,iTween.Hash ("y",4,"time",1,"easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo (btnUnlock,iTween.Hash ("y",-7,"time",1,"easetype",iTween.EaseType.easeOutElastic));
			
			if(carCount > 0)
			{
				carCount--;
				currentCar = carCount;
				prevCar = currentCar+1;
			}
			
			iTween.MoveTo(cars[prevCar],iTween.Hash ("x",10,"time",0.5,"easetype",iTween.EaseType.easeInBack,"oncomplete","getNextCar","oncompleteparams",currentCar,"oncompletetarget",Camera.main.gameObject));
			iTween.ScaleTo (cars[prevCar],iTween.Hash ("x",0.3,"y",0.3,"time",0.5,"easetype",iTween.EaseType.linear));

			isAnimationPlaying = true;
		}

		if (GUI.Button (new Rect ((Screen.width - 100), (Screen.height - 50), 100, 50), ">>") && !isAnimationPlaying  && carCount < CommonFunctions.totalPlayerCars-1) {

			iTween.MoveTo (carLocked,iTween.Hash ("y",4,"time",0.7,"easetype",iTween.EaseType.easeOutExpo));	
			iTween.MoveTo (btnUnlock,iTween.Hash ("y",-7,"time",0.7,"easetype",iTween.EaseType.easeOutElastic));		

			if(carCount < CommonFunctions.totalPlayerCars-1)
			{
				carCount++;
				currentCar = carCount;
				prevCar = currentCar-1;
			}
			
			iTween.MoveTo(cars[prevCar],iTween.Hash ("x",-30,"time",0.5,"easetype",iTween.EaseType.easeInBack,"oncomplete","getNextCar","oncompleteparams",currentCar,"oncompletetarget",Camera.main.gameObject));
			iTween.ScaleTo (cars[prevCar],iTween.Hash ("x",0.3,"y",0.3,"time",0.5,"easetype",iTween.EaseType.linear));

			isAnimationPlaying = true;

		}
	}

	// goto gameplay scene
	void goToGamePlay ()
	{
		// set env based on the selected level
		if(levelselection.selectedLevel == "level1" || levelselection.selectedLevel == "level8" || levelselection.selectedLevel == "level12")
		{
			selectedEnv = "city";
		}
		else if(levelselection.selectedLevel == "level2" || levelselection.selectedLevel == "level5" || levelselection.selectedLevel == "level10" || levelselection.selectedLevel == "level15")
		{
			selectedEnv = "jungle";
		}
		else if(levelselection.selectedLevel == "level3" || levelselection.selectedLevel == "level7" || levelselection.selectedLevel == "level14")
		{
			selectedEnv = "bridge";
		}
		else if(levelselection.selectedLevel == "level4" || levelselection.selectedLevel == "level9" || levelselection.selectedLevel == "level13")
		{
			selectedEnv = "snow";
		}
		else if(levelselection.selectedLevel == "level6" || levelselection.selectedLevel == "level11" || levelselection.selectedLevel == "level16")
		{
			selectedEnv = "dry";
		}
			
		// The race is loaded through the loading scene; selectedCar and selectedEnv are static so
		// they outlive this scene.
		Application.LoadLevel("loading");
	}
}
