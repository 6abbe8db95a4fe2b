using System;
using UnityEngine;

// Massive body (star or planet)
public class Planet : MonoBehaviour
{
	// physics stuff
	public const float G = 1500000f; //<= doesn't matter, should have real gameplay effect IMHO
	public Vector3 vel;
	public float size, mass;
	
	// rotation stuff
	private float angle;
	public float rotateSpeed;
	
	// things for COLLISION UGH THIS API
	private Planet[] planets;
	
	// target position
	private Vector3 pos;

	// impact/death/smoke/explosion
	public const int numExplodingShrapnels = 20;
	public float shakeDuration;
	public float shakeBeforeDeath;
	public float deathShakeGrowthDelay;
	public float startExplosionBeforeDeath;

	public GameObject explosionPrefab;
	public GameObject shrapnelPrefab;
	private float shakeTimer;
	private bool isDying;
	private bool isExploded;
	
	// Use this for initialization
	void Start () {
		angle = UnityEngine.Random.value * 360;
		
		planets = (Planet[])FindObjectsOfType(typeof(Planet));
		pos = transform.position;
		
		isDying = false;
		isExploded = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Game.isPaused) return;
		angle += rotateSpeed * Time.deltaTime;
		
		Vector3 acc = new Vector3();
		float distance = pos.magnitude;
		Vector3 dirVec = -pos;
		dirVec.Normalize();
		
		// Gravity always pulls toward the world origin. mass/mass cancels to 1, so mass must be
		// nonzero, and the pull depends only on G and distance.
		float accMag = (G / (distance * distance)) * mass/mass; // outside mag / my mass
		
		// acc already includes deltaTime, so it is a velocity change. Position then advances with
		// the average of the old and new velocity.
		acc += dirVec * accMag * Time.deltaTime;
		
		// move targetPosition
		pos += ((vel + acc)/2) * Time.deltaTime;
		
		// fix velocity NOTE WTF WTF WTF THIS API
		vel += acc;

		// Shake offsets are applied on top of pos, so the orbit itself never drifts from shaking.
		if (shakeTimer > 0 || isDying) {
			// set kinematic positions NOTE UGH UGH UGH
			rigidbody.MovePosition(new Vector3(
				Mathf.Cos (Time.time * 85.573f) * 4.543f * shakeTimer + Mathf.Cos(Time.time * 73.316f) * 5.113f * shakeTimer + pos.x,
				pos.y,
				Mathf.Sin(Time.time * 64.253f) * 3.943f * shakeTimer + Mathf.Sin(Time.time * 97.7383f) * 6.2313f * shakeTimer + pos.z));

			if(isDying) {
				// While dying, shakeTimer grows at deathShakeGrowthDelay per second, and the
				// thresholds scale by the same factor. With shakeBeforeDeath 3 and
				// startExplosionBeforeDeath 1, the planet explodes at 2 s and is destroyed at 3 s.
				shakeTimer += Time.deltaTime * deathShakeGrowthDelay;

				if(shakeTimer > (shakeBeforeDeath - startExplosionBeforeDeath) * deathShakeGrowthDelay) {
					// isExploded makes the explosion and shrapnel happen only once, even though
					// this branch runs every frame.
					if(!isExploded) {
						Explode ();
					}

					if(shakeTimer > shakeBeforeDeath * deathShakeGrowthDelay) {
						Destroy (gameObject);
					}
				}
			} else {
				shakeTimer -= Time.deltaTime;
			}
		} else {
			// set kinematic position NOTE UGH UGH UGH
			rigidbody.MovePosition(pos);
		}
	}
	
	// collision response
	public void Hit() {
		audio.Play ();

		// Hits during death must not overwrite the growing death shake.
		if(!isDying) {
			shakeTimer = shakeDuration;
		}
	}

	public void Die() {
		isDying = true;
		// The death shake restarts from zero.
		shakeTimer = 0;
	}

	protected void Explode() {
		Instantiate (explosionPrefab, transform.position, Quaternion.identity);
		isExploded = true;
		ScatterShrapnel ();
	}
	
	protected void ScatterShrapnel() {
		for(int i = 0; i < numExplodingShrapnels; i++) {

			float rotation = UnityEngine.Random.value * Mathf.PI * 2;

			float speed = UnityEngine.Random.Range(1500f, 3500f);
				
			GameObject shrapnel = (GameObject)Instantiate(shrapnelPrefab, transform.position, Quaternion.Euler(0, rotation, 0));
			// The direction works out to (sin r, 0, cos r), at a speed between 1500 and 3500. The
			// prefab must carry a Weapon component.
			shrapnel.GetComponent<Weapon>().vel = new Vector3(Mathf.Cos (rotation+Mathf.PI+Mathf.PI/2f), 0, -Mathf.Sin (rotation+Mathf.PI+Mathf.PI/2f)) * speed;
		}
	}
}
