/*
 * Logs the loaded scene name, then returns to the menu when Start or escape is released, or any
 * Fire, Defend, Build or Taunt button of players 1 to 4.
 */
using UnityEngine;

public class GotoMainMenuController : MonoBehaviour {

	void Start() {
		Tracker.LogScreen(Application.loadedLevelName);
	}

	void Update () {
		bool exit = Input.GetButtonUp("Start_" + Game.platformName) || Input.GetKeyUp("escape");
		for(int ii = 1; ii <= 4; ++ii) {
			exit = exit || Input.GetButtonUp("Fire_" + Game.platformName + "_" + ii) || Input.GetButtonUp("Defend_" + Game.platformName + "_" + ii) || Input.GetButtonUp("Build_" + Game.platformName + "_" + ii) || Input.GetButtonUp("Taunt_" + Game.platformName + "_" + ii);
		}

		if(exit) {
			Application.LoadLevel("menu");
		}
	}
}
