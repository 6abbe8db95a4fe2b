/*
 * Shows a name field filled from the saved "name" preference, or a default. Fire1 or Fire2 saves
 * the name, limited to 25 characters, and loads the game scene.
 */
using UnityEngine;

public class ServerManager : MonoBehaviour {

	string text = "Heimdal";

	void Start () {
		if(PlayerPrefs.HasKey("name")) {
			text = PlayerPrefs.GetString("name");
		}
	}

	void Update () {
		if(Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire2")) {
			StartGame();
		}
	}

	void OnGUI() {
		GUI.Label(new Rect(10, 10, 50, 20), "Name:");
		text = GUI.TextField(new Rect(50, 10, 200, 20), text, 25);
	}

	void StartGame() {
		PlayerPrefs.SetString("name", text);
		Application.LoadLevel("game");
	}
}
