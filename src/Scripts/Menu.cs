/*
 * Splash screen: ignores input for its first second, then on Start or any player's Fire release it
 * hides itself and its children and loads the select scene. Escape quits.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	float startDelay = 1f;

	void Start () {
		
	}
	
	void Update () {
		if(Input.GetKeyUp("escape")) {
			Application.Quit();
		}

		startDelay -= Time.deltaTime;

		if(startDelay <= 0) {
			bool startPress = Input.GetButtonUp("Start_" + Game.platformName) || Input.GetButtonUp("Fire_" + Game.platformName + "_1") || Input.GetButtonUp("Fire_" + Game.platformName + "_2") || Input.GetButtonUp("Fire_" + Game.platformName + "_3") || Input.GetButtonUp("Fire_" + Game.platformName + "_4");

			if(startPress) {
				renderer.enabled = false;
				foreach(Transform child in transform) {
					child.renderer.enabled = false;
				}
				Application.LoadLevel("select");
			}
		}
	}
}
