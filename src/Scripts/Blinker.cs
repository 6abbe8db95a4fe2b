/*
 * Shows the renderer for 1/Hz seconds, then hides it for 1/Hz seconds, repeating.
 */
using UnityEngine;

public class Blinker : MonoBehaviour {

	public float Hz;

	void Update () {
		renderer.enabled = (int)(Time.time*Hz%2) == 0;
	}
}
