/*
 * Runs the main menu scene. Start sets up ads, finds the menu objects by hierarchy path, scales
 * the background to the screen width, restores the saved sound setting, and subscribes to touch
 * events from every collider in allColliders. On touch-down a click plays and a text button's
 * gradient swaps. On touch-up the gradient is restored and the collider's name chooses the action:
 * level selection, an ad, toggling sound, showing or hiding credits, or quitting. A coroutine
 * brings the menu items in one after another and then starts the music.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class mainmenu : MonoBehaviour {
    /// <summary>
    /// The field is static, so its value survives scene loads, but Start always overwrites it from
    /// PlayerPrefs.
    /// </summary>
    public static bool isSoundOn = true;
    AudioSource buttonClick;
	AudioSource bgsound;
	AudioSource vroom;
	AudioSource slick;
    /// <summary>
    /// Start wires each collider to the touch handlers, and a collider's game object name chooses
    /// the action.
    /// </summary>
    public ObserverCollider[] allColliders;

    GameObject goBoy;
    GameObject goGirl;
    GameObject goPlay;
    GameObject goMG;
    GameObject goGameTitle;
    GameObject goExit;
    GameObject goWheelGlow;
    GameObject goWheel;
    GameObject goSound;
    GameObject goInfo;
    GameObject goCredits;
    GameObject goMenuBtns;
    GameObject goMainBg;
    GameObject goLight;

    float girlXPos;
    float boyXPos;
    /// <summary>
    /// Set in the inspector; it is made visible while the level selection scene loads.
    /// </summary>
    public GameObject goLoading;

    static Dictionary<string, int> ab;

    /// <summary>
    /// Awake runs before Start, so ads are initialised and any banner is removed before LoadAds is
    /// called.
    /// </summary>
    void Awake() {
        CommonFunctions.InitAds();
        CommonFunctions.DestroyBannerAd();
    }

    // Use this for initialization
    void Start() {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (gameplayUI.isToMenu) {
            gameplayUI.isToMenu = false;
        }
        CommonFunctions.LoadAds();

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // GameObject.Find returns null when a path is missing, and calling GetComponent on that
        // null then throws.
        buttonClick = GameObject.Find("sounds/buttonclick").GetComponent<AudioSource>();
        bgsound = GameObject.Find("bgsound").GetComponent<AudioSource>();
        vroom = GameObject.Find("sounds/vroom").GetComponent<AudioSource>();
        slick = GameObject.Find("sounds/slick").GetComponent<AudioSource>();

        goPlay = GameObject.Find("menubuttons/btnPlay");
        goMG = GameObject.Find("menubuttons/btnMoreGames");
        goGameTitle = GameObject.Find("gameTitle");
        goSound = GameObject.Find("menubuttons/btnsound");
        goInfo = GameObject.Find("menubuttons/btnInfo");
        goCredits = GameObject.Find("credits");
        goMenuBtns = GameObject.Find("menubuttons");
        goMainBg = GameObject.Find("mainbg");
        goExit = GameObject.Find("menubuttons/btnExit");
        goLight = GameObject.Find("lightflare");

        // The background scale depends on the exact screen width. Widths 800 and 854 share one
        // scale, and 1024 and 1280 share another. Any other width, such as 720 or 1920, gets the 6
        // by 3.4 fallback.
        if (Screen.width == 480) {
            goMainBg.transform.localScale = new Vector3(3.332245f, 1f, 2.2f);
        }
        else if (Screen.width == 800) {
            goMainBg.transform.localScale = new Vector3(4f, 1f, 2.278887f);
        }
        else if (Screen.width == 854) {
            goMainBg.transform.localScale = new Vector3(4f, 1f, 2.278887f);
        }
        else if (Screen.width == 1024) {
            goMainBg.transform.localScale = new Vector3(5f, 1f, 2.2f);
        }
        else if (Screen.width == 1280) {
            goMainBg.transform.localScale = new Vector3(5f, 1f, 2.2f);
        }

        else {
            goMainBg.transform.localScale = new Vector3(6f, 1f, 3.4f);
        }


        // A saved value of 1 means on, any other stored value means off, and a missing key
        // defaults to on.
        if (PlayerPrefs.HasKey("sound")) {
            if (PlayerPrefs.GetInt("sound") == 1) {
                isSoundOn = true;
            }
            else {
                isSoundOn = false;
            }
        }
        else {
            isSoundOn = true;
        }

        // Setting AudioListener.volume to 0 mutes all audio globally, and the button material is
        // changed to show the current state.
        if (isSoundOn) {
            AudioListener.volume = 1;
            GameObject.Find("btnsound").GetComponent<Renderer>().material = Resources.Load("mats/soundon") as Material;
        }
        else if (!isSoundOn) {
            AudioListener.volume = 0;
            GameObject.Find("btnsound").GetComponent<Renderer>().material = Resources.Load("mats/soundoff") as Material;
        }

        // Handlers are added on every Start and are not removed in this class.
        foreach (ObserverCollider item in allColliders) {
            item.TouchDown += new ObserverColliderTouchEventHandler(processButtonsDown);
            item.TouchUp += new ObserverColliderTouchEventHandler(processButtonsUp);
        }

        // The coroutine is started by name, so StopCoroutine can stop it by the same name.
        StartCoroutine("MainMenuAnimation"); // for main menu items animation only
    }

    /// <summary>
    /// The click sound plays on every touch-down, not only on the text buttons.
    /// </summary>
    public void processButtonsDown(ObserverTouch source) {
        string name = source.TouchCollider.name;
        CommonFunctions.PlaySound(buttonClick);

        // Only these three buttons carry an exSpriteFont. Pressing one sets a dark top and light
        // bottom, and releasing it swaps them back.
        if (name == "btnPlay" || name == "btnMoreGames" || name == "btnExit") {
            source.TouchCollider.GetComponent<exSpriteFont>().topColor = new Color(0.13f, 0.12f, 0.12f, 255);
            source.TouchCollider.GetComponent<exSpriteFont>().botColor = new Color(0.86f, 0.86f, 0.87f, 255);
        }
    }

    public void processButtonsUp(ObserverTouch source) {
        string name = source.TouchCollider.name;

        if (name == "btnPlay" || name == "btnMoreGames" || name == "btnExit") {

            source.TouchCollider.GetComponent<exSpriteFont>().botColor = new Color(0.13f, 0.12f, 0.12f, 255);
            source.TouchCollider.GetComponent<exSpriteFont>().topColor = new Color(0.86f, 0.86f, 0.87f, 255);
        }

        // Actions fire on touch-up and are chosen by collider name. "btnpapaya" and unknown names
        // do nothing.
        switch (name) {
            case "btnPlay":
                goLoading.SetActiveRecursively(true);
                goMenuBtns.SetActiveRecursively(false);

                // Keeps the music playing through the next scenes until loading.cs destroys it.
                DontDestroyOnLoad(bgsound);
                Application.LoadLevel("levelselection");
                break;
            case "btnMoreGames":
                CommonFunctions.ShowFullScreenAd("moregames");
                break;
            case "btnsound":
                // The flag, global volume, saved preference and icon all change together, so they
                // stay in step.
                if (isSoundOn) {
                    isSoundOn = false;
                    AudioListener.volume = 0;
                    PlayerPrefs.SetInt("sound", 0);
                    GameObject.Find("btnsound").GetComponent<Renderer>().material = Resources.Load("mats/soundoff") as Material;
                }
                else if (!isSoundOn) {
                    isSoundOn = true;
                    AudioListener.volume = 1;
                    PlayerPrefs.SetInt("sound", 1);
                    GameObject.Find("btnsound").GetComponent<Renderer>().material = Resources.Load("mats/soundon") as Material;
                }
                break;
            case "btnInfo":
                // Info hides the menu buttons and shows the credits, and touching the credits
                // restores the menu.
                goCredits.SetActiveRecursively(true);
                goMenuBtns.SetActiveRecursively(false);
                break;
            case "btnpapaya":
                break;
            case "credits":
                goCredits.SetActiveRecursively(false);
                goMenuBtns.SetActiveRecursively(true);
                break;
            case "btnExit":
                Application.Quit();
                break;
        }
    }

    /// <summary>
    /// The title slides in over 0.5 s. Play, More Games and Exit then drop in 0.3 s apart. Each
    /// wait matches its tween time, so each tween finishes just as the next begins, about 1.4 s in
    /// all. After that the icons scale up and the flare scales in a loop.
    /// </summary>
    IEnumerator MainMenuAnimation() {
        CommonFunctions.PlaySound(vroom);
        iTween.MoveTo(goGameTitle, iTween.Hash("x", -5.87f, "time", .5f, "easetype", iTween.EaseType.easeInOutCirc));

        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(goPlay, iTween.Hash("y", -3.5f, "time", .3f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(goMG, iTween.Hash("y", -6f, "time", .3f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(goExit, iTween.Hash("y", -9f, "time", .3f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.3f);

        iTween.ScaleTo(goSound, iTween.Hash("x", .3f, "y", .3f, "z", .3f, "time", .5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(goInfo, iTween.Hash("x", .16f, "y", .16f, "z", .16f, "time", .5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(goLight, iTween.Hash("x", 16, "y", 16, "z", 16, "time", 2f, "looptype", iTween.LoopType.loop));

        // The music is started only if it is not already playing.
        if (!bgsound.isPlaying) {
            CommonFunctions.PlaySound(bgsound);
        }
    }

    void StartRotate() {
    }

    // Update is called once per frame
    void Update() {
        // Holding Space deletes every saved PlayerPrefs key, including the sound setting, on each
        // frame the key is held.
        if (Input.GetKey(KeyCode.Space)) {
            PlayerPrefs.DeleteAll();
        }
    }
}
