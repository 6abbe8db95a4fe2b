/*
 * Character select screen: joysticks 1 to 4 map to Viking, Pirate, Knight and Ninja, and Fire
 * readies a slot while Defend clears it. Readiness per character and the ready count are stored in
 * PlayerPrefs under the character name and "numPlayers"; the game scene reads these to spawn
 * players. The start prompt shows only while two or more are ready, and Start then loads the game.
 * Escape returns to the menu.
 */
using UnityEngine;

public class CharacterSelector : MonoBehaviour {

	public Material ready;
	public Material notready;
	Color SELECTED_COLOR = new Color(1f, 1f, 1f, 1f);
	Color UNSELECTED_COLOR = new Color(.4f, .4f, .4f, 1f);
	GameObject start;

	void Start () {
		Tracker.LogScreen("select character");

		start = transform.Find("start text").gameObject;

		// Clears every slot. numPlayers is then forced to 0 whatever UnReady did with the stored
		// value.
		UnReady(Game.Character.Viking);
		UnReady(Game.Character.Pirate);
		UnReady(Game.Character.Knight);
		UnReady(Game.Character.Ninja);
		PlayerPrefs.SetInt("numPlayers", 0);

		StartActive(false);
	}
	
	void Update () {
		if(Input.GetButtonUp("Fire_" + Game.platformName + "_1")) {
			Ready(Game.Character.Viking);
		}
		if(Input.GetButtonUp("Defend_" + Game.platformName + "_1")) {
			UnReady(Game.Character.Viking);
		}

		if(Input.GetButtonUp("Fire_" + Game.platformName + "_2")) {
			Ready(Game.Character.Pirate);
		}
		if(Input.GetButtonUp("Defend_" + Game.platformName + "_2")) {
			UnReady(Game.Character.Pirate);
		}

		if(Input.GetButtonUp("Fire_" + Game.platformName + "_3")) {
			Ready(Game.Character.Knight);
		}
		if(Input.GetButtonUp("Defend_" + Game.platformName + "_3")) {
			UnReady(Game.Character.Knight);
		}

		if(Input.GetButtonUp("Fire_" + Game.platformName + "_4")) {
			Ready(Game.Character.Ninja);
		}
		if(Input.GetButtonUp("Defend_" + Game.platformName + "_4")) {
			UnReady(Game.Character.Ninja);
		}

		if(Input.GetButtonUp("Start_" + Game.platformName) && PlayerPrefs.GetInt("numPlayers") > 1) {
			// Hides the screen's children before the game scene loads.
			foreach(Transform child in transform) {
				child.gameObject.SetActive(false);
			}
			Tracker.LogScreen("start " + PlayerPrefs.GetInt("numPlayers") + " players");
			Application.LoadLevel("game");
		}

		if(Input.GetKeyUp("escape")) {
			Application.LoadLevel("menu");
		}
	}

	void Ready(Game.Character character) {
		// Repeated Fire presses must not count the same character twice.
		if(PlayerPrefs.GetInt(character.ToString()) == 1) {
			return;
		}

		PlayerPrefs.SetInt(character.ToString(), 1);
		transform.Find(character.ToString()).renderer.material.color = SELECTED_COLOR;
		// The join label is the "join" child of the object named after the character.
		TextMesh join = transform.Find(character.ToString()+"/join").GetComponent<TextMesh>();
		join.renderer.material = ready;
		join.text = "READY";
		PlayerPrefs.SetInt("numPlayers", PlayerPrefs.GetInt("numPlayers") + 1);

		// Needs at least two ready players before Start is offered.
		if(PlayerPrefs.GetInt("numPlayers") > 1) {
			StartActive(true);
		}
	}

	void UnReady(Game.Character character) {
		// Visuals always reset, but the flag and count change only if the slot was ready, so extra
		// Defend presses never lower the count.
		transform.Find(character.ToString()).renderer.material.color = UNSELECTED_COLOR;
		TextMesh join = transform.Find(character.ToString()+"/join").GetComponent<TextMesh>();
		join.renderer.material = notready;
		join.text = "PRESS A\nTO JOIN";

		if(PlayerPrefs.GetInt(character.ToString()) == 0) {
			return;
		}

		PlayerPrefs.SetInt(character.ToString(), 0);
		PlayerPrefs.SetInt("numPlayers", PlayerPrefs.GetInt("numPlayers") - 1);

		if(PlayerPrefs.GetInt("numPlayers") <= 1) {
			StartActive(false);
		}
	}

	void StartActive(bool ready) {
		start.SetActive(ready);
	}
}
