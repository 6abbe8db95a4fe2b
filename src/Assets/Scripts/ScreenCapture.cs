using System;
using UnityEngine;

public class ScreenCapture : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		// The object survives scene loads, so Insert captures work in every scene.
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Insert)) {
			// The name is timestamped to the second, so two captures within one second share a
			// file name.
			Application.CaptureScreenshot (Application.persistentDataPath + "/space_axe_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".png");
		}
	}
}
