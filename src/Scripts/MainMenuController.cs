/*
 * Title menu with Play, Help and Credits. The selection is static, so it survives reloading this
 * scene. On the first visit only the start text shows, and the first Start or Fire press reveals
 * the buttons and selects Play. Later presses load the selected item's scene. Any player's
 * vertical stick moves the selection one step per push.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

	Button[] buttons = new Button[3];
	/// <summary>
	/// Each player's last stick direction (-1, 0 or 1), used to detect a new push.
	/// </summary>
	int[] axis = new int[4];

	private enum MenuItem {
		Play, Help, Credits, None
	}
	private static MenuItem selected = MenuItem.None;

	void Start () {
		Tracker.LogScreen("title");

		buttons[(int)MenuItem.Play] = transform.Find("play").GetComponent<Button>();
		buttons[(int)MenuItem.Help] = transform.Find("help").GetComponent<Button>();
		buttons[(int)MenuItem.Credits] = transform.Find("credits").GetComponent<Button>();

		// None means the menu has not been entered yet in this run.
		if(selected == MenuItem.None) {
			foreach(Transform child in transform) {
				child.gameObject.SetActive(false);
			}
			transform.Find("start text").gameObject.SetActive(true);
		} else {
			transform.Find("start text").gameObject.SetActive(false);
			buttons[(int)selected].Highlight(true);
		}
	}
	
	void Update () {
		if(Input.GetKeyUp("escape")) {
			Application.Quit();
		}

		bool startPress = Input.GetButtonUp("Start_" + Game.platformName) || Input.GetButtonUp("Fire_" + Game.platformName + "_1") || Input.GetButtonUp("Fire_" + Game.platformName + "_2") || Input.GetButtonUp("Fire_" + Game.platformName + "_3") || Input.GetButtonUp("Fire_" + Game.platformName + "_4");

		if(startPress) {
			switch(selected) {
				case MenuItem.Play: Application.LoadLevel("select"); break;
				case MenuItem.Help: Application.LoadLevel("help"); break;
				case MenuItem.Credits: Application.LoadLevel("credits"); break;
				case MenuItem.None:
					foreach(Transform child in transform) {
						child.gameObject.SetActive(true);
					}
					transform.Find("start text").gameObject.SetActive(false);
					selected = MenuItem.Play;
					buttons[(int)selected].Highlight(true);
					break;
				default:
					break;
			}
		}

		if(selected != MenuItem.None) {
			for(int ii = 0; ii < 4; ++ii) {	//ii = player number (zero-based)
				float axisValue = Input.GetAxis("Vertical_" + Game.platformName + "_" + (ii+1));
				// A 0.1 dead zone applies; a positive axis value gives -1, moving toward Play at
				// index 0.
				int newAxis = Mathf.Abs(axisValue) > .1f ? (int)Mathf.Sign(axisValue) * -1 : 0;
				// Steps only when the direction changes to non-zero, so holding the stick moves
				// once.
				if(newAxis != axis[ii] && newAxis != 0) {
					buttons[(int)selected].Highlight(false);
					// Clamped to 0 to 2, so pushing past Credits stays on Credits.
					selected = (MenuItem)Mathf.Clamp( (int)selected + newAxis, 0, (int)MenuItem.None-1 );
					buttons[(int)selected].Highlight(true);
				}
				axis[ii] = newAxis;
			}
		}
	}
}
