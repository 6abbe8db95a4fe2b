/*
 * Every frame, hides this object's renderer on PC or when more than one joystick is connected, and
 * shows it otherwise.
 */
using UnityEngine;

public class ControllerCheck : MonoBehaviour {

	int numControllers;
	
	void Update () {
		string[] controllers = Input.GetJoystickNames();
		gameObject.renderer.enabled = !(controllers.Length > 1 || Game.platform == Game.Platform.PC);
		if(numControllers != controllers.Length) {
			numControllers = controllers.Length;
		}
	}
}
