using UnityEngine;

public class lightflicker : MonoBehaviour {
	
	bool doFlicker;
    float time = 20f;
	float min = 0.3f;//smallest the flicker is allowed to flicker
	float max = 2f;//larges the flicker is allowed to go
	float smoothTime = 10f;//higher number is faster flicker
	
	void Start() {
        // First thunder comes after time seconds, then every time seconds; a paused game skips
        // that cycle.
        InvokeRepeating("startFlicker", time, time);
    }

    void startFlicker() {
        if (gameplayUI.isGamePaused) {
            return;
        }
        CommonFunctions.PlaySound(GameObject.Find("scenesounds/snd_thunder").GetComponent<AudioSource>());
        doFlicker = true;
        // Each flicker burst lasts one second, then intensity resets to 0.3.
        Invoke("stopFlicker", 1f);
	}
	
	void Update(){
		
		if(doFlicker){
			GetComponent<Light>().intensity = Mathf.Lerp(GetComponent<Light>().intensity, Random.Range(min, max), Time.deltaTime*smoothTime);
		}
    }

    void stopFlicker() {
		doFlicker = false;
		GetComponent<Light>().intensity = 0.3f;
    }
}
