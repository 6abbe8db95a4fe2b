/*
 * Alternates between quiet waits and meteor showers of random length, spawning meteors on the rim
 * of its sphere collider during a shower. Update counts the timer down and flips state through
 * ResetTimer. Each shower picks one direction, so all its meteors fly parallel across the sphere
 * toward the far side.
 */
using System;
using UnityEngine;

public class MeteorController : MonoBehaviour
{
	public float minIntervalBetweenShower;
	public float maxIntervalBetweenShower;
	public float minShowerDuration;
	public float maxShowerDuration;

	public float meteorsPerSecond;

	public GameObject[] meteorPrefab;

	float timer = 0;
	bool isRaining = false;
	float numMeteorsToSpawn = 0;
	float direction;

	SphereCollider sphereCollider;

	// Use this for initialization
	public void Start () {
		sphereCollider = (SphereCollider)collider;
		ResetTimer(false);
	}
	
	// Update is called once per frame
	public void Update () {
		if (Game.isPaused) return;
		timer -= Time.deltaTime;
		if (timer <= 0) {
			ResetTimer(!isRaining);
		} else {
			if(isRaining) {
				// The fractional count carries over between frames. At 3 per second and 0.1 s
				// frames it adds 0.3, reaching 1.2 on the fourth frame, which spawns one meteor
				// and keeps 0.2.
				numMeteorsToSpawn += meteorsPerSecond * Time.deltaTime;
				if(numMeteorsToSpawn > 1) {
					SpawnMeteor ();
					numMeteorsToSpawn--;
				}
			}
		}
	}
	
	void ResetTimer(bool rain) {
		isRaining = rain;
		if(rain) {
			// start raining!
			timer = UnityEngine.Random.Range(minShowerDuration, maxShowerDuration);
			numMeteorsToSpawn = 0;
			direction = UnityEngine.Random.value * Mathf.PI * 2f;
		} else {
			// wait start
			timer = UnityEngine.Random.Range(minIntervalBetweenShower, maxIntervalBetweenShower);
		}
	}
	
	
	// go towards center with random offset, launch
	void SpawnMeteor() {
		// The start point is on the rim in the shower direction, shifted along the tangent by up
		// to one radius, and the meteor is then launched at direction minus pi.
		Vector3 centerPosition = new Vector3(Mathf.Cos (direction), 0f, Mathf.Sin (direction)) * sphereCollider.radius;
		Vector3 perpendicular = new Vector3(-centerPosition.z, 0, centerPosition.x);
		perpendicular.Normalize();

		float offset = UnityEngine.Random.Range(-sphereCollider.radius, sphereCollider.radius);
		Vector3 position = centerPosition + perpendicular * offset;
		
		GameObject meteor = (GameObject)Instantiate(meteorPrefab[UnityEngine.Random.Range(0, meteorPrefab.Length)], position, Quaternion.identity);
		
		meteor.GetComponent<Meteor>().SetParams(sphereCollider.radius, direction - Mathf.PI);
		
		
	}
}
