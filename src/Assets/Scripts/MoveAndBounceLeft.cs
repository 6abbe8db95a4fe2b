/*
 * After startDelay runs out, slides the object along negative x at speed each frame while its z
 * swings on a sine wave around its starting z.
 */
using UnityEngine;

public class MoveAndBounceLeft : MonoBehaviour
{
	public float startDelay;
	public float speed;

	public float curveHeight;
	public float curveHz;

	private float startHeight;
	// Use this for initialization
	void Start () {
		startHeight = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
		startDelay -= Time.deltaTime;

		if (startDelay <= 0) {
			transform.position = new Vector3(transform.position.x - speed * Time.deltaTime, transform.position.y,
				startHeight + Mathf.Sin (Time.time * curveHz) * curveHeight);
		}
	}
}
