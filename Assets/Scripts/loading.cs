/*
 * Removes the menu music object, then immediately loads the scene for the selected level. Each
 * level name maps to one of five environment scenes, and any other value returns to the main menu.
 */
using UnityEngine;

public class loading : MonoBehaviour {

    float girlXPos = 0;
    // Use this for initialization
    void Start() {
        // This is the music object that mainmenu keeps alive with DontDestroyOnLoad when Play is
        // pressed.
        Destroy(GameObject.Find("bgsound"));
        // For example, "level8" loads city. An unlisted value such as "level17", or a null
        // selectedLevel, falls through to mainmenu.
        if (levelselection.selectedLevel == "level1" || levelselection.selectedLevel == "level8" || levelselection.selectedLevel == "level12") {
            Application.LoadLevel("city");
        }
        else if (levelselection.selectedLevel == "level2" || levelselection.selectedLevel == "level5" || levelselection.selectedLevel == "level10" || levelselection.selectedLevel == "level15") {
            Application.LoadLevel("jungle");
        }
        else if (levelselection.selectedLevel == "level3" || levelselection.selectedLevel == "level7" || levelselection.selectedLevel == "level14") {
            Application.LoadLevel("bridge");
        }
        else if (levelselection.selectedLevel == "level4" || levelselection.selectedLevel == "level9" || levelselection.selectedLevel == "level13") {
            Application.LoadLevel("snow");
        }
        else if (levelselection.selectedLevel == "level6" || levelselection.selectedLevel == "level11" || levelselection.selectedLevel == "level16") {
            Application.LoadLevel("dry");
        }

        else {
            Application.LoadLevel("mainmenu");
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
