/*
 * Each physics step covers 5% of the remaining distance, and the object is destroyed within 10
 * units of the target.
 */
using UnityEngine;

public class GotoTarget : MonoBehaviour {

	public Vector3 target;

	public void SetTarget(Vector3 pos) {
		target = pos;
	}

	void FixedUpdate() {
		transform.position = transform.position * .95f + target * .05f;
		if((transform.position-target).magnitude < 10f) {
			Destroy(gameObject);
		}
	}

}
