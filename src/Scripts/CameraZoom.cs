/*
 * Sets the main camera's orthographic size each frame. Until SetWinner is called, it fits every
 * live planet; afterwards it zooms and pans toward the winner.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour {
	private const float PADDING = 500f;
	private const float MINIMUM = 900f;
	Planet[] planets;
	GameObject target;

	void Start() {
		planets = (Planet[])FindObjectsOfType(typeof(Planet));
	}

	void Update() {
		if(target) {
			// The size converges on 650, the fixed point of s * .998 + 1.3, while position eases
			// 0.2% per frame toward the winner's x and z.
			Camera.main.orthographicSize = Camera.main.orthographicSize * .998f + 1.3f;
			Camera.main.transform.position = Camera.main.transform.position * .998f + new Vector3(target.transform.position.x, Camera.main.transform.position.y, target.transform.position.z) * .002f;
		} else {
			float minZ, maxZ;
			minZ = maxZ = 0;
			foreach(Planet planet in planets) {
				if(planet == null) {
					continue;
				}
				float z = planet.transform.position.z;
				minZ = Mathf.Min(z, minZ);
				maxZ = Mathf.Max(z, maxZ);
			}
			// The view is centred on z = 0, so the larger extreme wins: minZ -1200 and maxZ 800
			// give 1200.
			maxZ = Mathf.Max(maxZ, -minZ);
			Camera.main.orthographicSize = Mathf.Max(MINIMUM, Camera.main.orthographicSize * .995f + (maxZ + PADDING) * .005f);
		}
	}

	public void SetWinner(GameObject winner) {
		target = winner;
	}
}
