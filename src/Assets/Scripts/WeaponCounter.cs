/*
 * Shows a count that grows to full size for a second after start, Add or Warn, then shrinks away.
 */
using UnityEngine;

public class WeaponCounter : MonoBehaviour
{
	private const float DISPLAY_TIME = 1;
	private const float SCALE_SPEED = 0.75f;

	public int count;
	private TextMesh text;
	private float timer;
	private Vector3 defaultScale;
	
	// Use this for initialization
	void Start () {
		text = GetComponent<TextMesh>();
		timer = DISPLAY_TIME;
		defaultScale = transform.localScale;
	}
	
	void FixedUpdate () {
		timer -= Time.deltaTime;
		
		if (timer <= 0) {
			timer = 0;
			transform.localScale = transform.localScale * SCALE_SPEED;
		} else {
			// Eases toward defaultScale, since s = 0.75s + 0.25d settles at d; from zero it goes
			// 0.25d, then 0.4375d.
			transform.localScale = transform.localScale * SCALE_SPEED + defaultScale*0.25f;
		}
	}
	
	public void Add(int num) {
		count += num;
		text.text = "" + count;
		timer = DISPLAY_TIME;
	}

	public void Warn() {
		timer = DISPLAY_TIME;
		animation.Play ();
	}
}
