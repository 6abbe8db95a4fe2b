/*
 * On PC, swaps START, start and Start for the matching SPACE wording in the text mesh; other
 * casings stay unchanged.
 */
using System;
using UnityEngine;

public class StartText : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		if (Game.platform == Game.Platform.PC) {
			TextMesh text = GetComponent<TextMesh>();
			text.text = text.text.Replace ("START", "SPACE");
			text.text = text.text.Replace ("start", "space");
			text.text = text.text.Replace ("Start", "Space");
		}
	}
}
