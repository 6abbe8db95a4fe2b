/*
 * Shows health by setting the main texture's x offset to health minus 0.5. SetHealth sets the
 * target value and keeps the bar at full scale for 1.8 seconds, after which it shrinks away.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {

	private const float DISPLAY_TIME = 1.8f;
	private const float SCALE_UP_SPEED = .55f;
	private const float SCALE_DOWN_SPEED = .75f;
	private const float HEALTH_SPEED = .9f;
	private float targetHealth;
	private float health;
	private float defaultWidth;
	Vector3 defaultPosition;

	float timer;
	Vector3 defaultScale;

	void Start() {
		defaultWidth = transform.localScale.x;
		defaultPosition = transform.localPosition;
		health = targetHealth = 1f;
		timer = DISPLAY_TIME;
		defaultScale = transform.localScale;
	}

	void FixedUpdate() {
		// Moves 10% of the gap per step: from 1 toward 0.7, it reads 0.97, then 0.943.
		health = targetHealth * (1 - HEALTH_SPEED) + health * HEALTH_SPEED;
		renderer.material.SetTextureOffset("_MainTex", new Vector2(health-.5f, 0f));
		timer -= Time.deltaTime;
		if(timer <= 0) {
			timer = 0;
			// The bar shrinks by a quarter each step, while the other branch closes 45% of the gap
			// back to full scale.
			transform.localScale = transform.localScale * SCALE_DOWN_SPEED;
		} else {
			transform.localScale = transform.localScale * SCALE_UP_SPEED + defaultScale * (1f-SCALE_UP_SPEED);
		}
	}

	public void SetHealth(float newHealth) {
		timer = DISPLAY_TIME;
		targetHealth = newHealth;
	}
}
