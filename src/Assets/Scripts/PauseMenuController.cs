/*
 * Toggles a pause menu with Start or Escape and, while paused, lets any of four controllers pick
 * Continue or Quit. Switch flips the shared Game.isPaused flag and shows or hides every child
 * object. Update reads selection input only while paused.
 */
using UnityEngine;

public class PauseMenuController : MonoBehaviour
{
	enum MenuItem { Quit, Continue };
	private MenuItem selected;
	
	private Button quitButton;
	private Button continueButton;

	private float delayTimer = 0;
	void Start() {
		quitButton = transform.Find ("quit").GetComponent<Button>();
		continueButton = transform.Find ("continue").GetComponent<Button>();
		selected = MenuItem.Continue;
		// Set to paused so the Switch call below flips it back, leaving the game running and the
		// menu hidden at start.
		Game.isPaused = true;
		Switch ();
	}

	void Update() {
		if (delayTimer > 1) {
			delayTimer -= Time.deltaTime;
			return;
		}
		
		if (!Game.isPaused) {
			if (Input.GetButtonUp ("Start_" + Game.platformName) || Input.GetKeyUp ("escape")) {
				Switch ();
			}
		} else {
			if(Input.GetKeyUp("escape")) {
				Switch ();
				// Returns so the same frame's input isn't also read as a menu selection.
				return;
			}
			
			bool select = Input.GetButtonUp ("Start_" + Game.platformName) || 
					Input.GetButtonUp ("Fire_" + Game.platformName + "_1") || 
					Input.GetButtonUp ("Fire_" + Game.platformName + "_2") || 
					Input.GetButtonUp ("Fire_" + Game.platformName + "_3") || 
					Input.GetButtonUp ("Fire_" + Game.platformName + "_4");

			if (select) {
				if(selected == MenuItem.Continue) {
					Switch ();
				} else {
					// Cleared before loading the menu scene so the shared flag isn't left paused
					// there.
					Game.isPaused = false;
					Tracker.LogScreen("quit game");
					Application.LoadLevel ("menu");
				}
			}
			

			float h1 = Input.GetAxis ("Horizontal_" + Game.platformName + "_" + 1);
			float h2 = Input.GetAxis ("Horizontal_" + Game.platformName + "_" + 2);
			float h3 = Input.GetAxis ("Horizontal_" + Game.platformName + "_" + 3);
			float h4 = Input.GetAxis ("Horizontal_" + Game.platformName + "_" + 4);

			float threshold = 0.1f;

			// Any stick pushed left past 0.1 picks Quit and right picks Continue; inside that dead
			// zone the selection stays as it was.
			if (h1 < -threshold || h2 < -threshold || h3 < -threshold || h4 < -threshold) {
				selected = MenuItem.Quit;
				quitButton.Highlight(true);
				continueButton.Highlight(false);
			} else if (h1 > threshold || h2 > threshold || h3 > threshold || h4 > threshold) {
				selected = MenuItem.Continue;
				quitButton.Highlight(false);
				continueButton.Highlight(true);
			}
		}
	}
	
	private void Switch() {
		Game.isPaused = !Game.isPaused;
		delayTimer = 1;
		
		if (Game.isPaused) {
			selected = MenuItem.Continue;
			quitButton.Highlight(false);
			continueButton.Highlight(true);
		}
		
		foreach (Transform child in transform) {
			child.gameObject.SetActive(Game.isPaused);
		}
	}
}
