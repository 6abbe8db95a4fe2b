/*
 * Draws an editable text field each GUI pass, limited to 25 characters.
 */
using UnityEngine;

public class ServerGUI : MonoBehaviour
{
	public string text = "Uni";
	void OnGUI () {
				text = GUI.TextField (new Rect (10, 10, 200, 20), text, 25);
		}
}
