/*
 * Fades a splash image in, holds it, fades it out, waits, then loads the menu scene, all in one
 * coroutine started from Start. Awake opens the analytics session first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashScreenController : MonoBehaviour
{
	public float fadeDuration;
	public float splashDuration;
	public float afterSplashDuration;

	private float curTimer;

	void Awake() {
		Tracker.StartSession();
	}

	// Use this for initialization
	void Start () {
		curTimer = 0;
		StartCoroutine(Fade ());
	}
	
	private IEnumerator Fade() {
		// fade in
		while(curTimer < fadeDuration) {
			float opacity = 1;
			curTimer += Time.deltaTime;
			
			if(fadeDuration > 0) {
				opacity = Mathf.Clamp01(curTimer / fadeDuration);
			}
			
			renderer.material.SetFloat("_Opacity", opacity);
			yield return null;
		}
		
		// wait
		yield return new WaitForSeconds(splashDuration);
		
		// fade out
		while(curTimer > 0) {
			float opacity = 0;
			// Counts down from where the fade-in stopped, which may overshoot: a duration of 0.5
			// with 0.2 s frames ends at 0.6, which is clamped to full opacity.
			curTimer -= Time.deltaTime;
			
			if(fadeDuration > 0) {
				opacity = Mathf.Clamp01(curTimer / fadeDuration);
			}
			
			renderer.material.SetFloat("_Opacity", opacity);
			yield return null;
		}
		
		yield return new WaitForSeconds(afterSplashDuration);
		Application.LoadLevel ("menu");
	}
}
