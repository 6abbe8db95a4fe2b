/*
 * Menu button whose look follows a flag set through Highlight. While highlighted, FixedUpdate
 * eases the scale 10% per step toward 1.4 times the scale captured in Start and tints it white;
 * otherwise it snaps back to that scale in gray.
 */
using UnityEngine;

public class Button : MonoBehaviour {

	bool isHighlight;
	Vector3 defaultScale;
	float scaleOffset;

	private const float highlightOffset = 0.5f;
	private const float highlightScale = 1.4f;
	private const float unHighlightScale = 0.02f;
	private const float scaleSpeed = 10f;
	private const float unHighlightedScaleSpeed = 3f;

	public void Highlight(bool on) {
		isHighlight = on;
	}

	public void Start() {
		defaultScale = transform.localScale;
		scaleOffset = Random.value * Mathf.PI * 2;
	}

	public void FixedUpdate () {
		if ( isHighlight ) {
			transform.localScale += (defaultScale * highlightScale - transform.localScale)*.1f;
			renderer.material.color = Color.white;
		} else {
			transform.localScale = defaultScale;
			renderer.material.color = Color.gray;
		}
	}
}
