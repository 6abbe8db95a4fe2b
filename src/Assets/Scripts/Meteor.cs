/*
 * Flies a projectile straight across the play area and removes it once it hits a character or
 * planet or leaves the far side. A spawner must call SetParams first, and FixedUpdate then steps
 * it until it passes exitPosition.
 */
using UnityEngine;

public class Meteor : MonoBehaviour
{
	public const float METEOR_SPEED = 2000;

	public GameObject dustPrefab;
	public float damage;
	public float angle;

	private Vector3 vel;
	private Vector2 vel2D;

	private Vector2 exitPosition;


	public void SetParams(float radius, float angle) {
		exitPosition = new Vector2(Mathf.Cos(angle), Mathf.Sin (angle)) * radius;

		vel = new Vector3(Mathf.Cos (angle), 0, Mathf.Sin (angle)) * METEOR_SPEED;
		vel2D = new Vector2(vel.x, vel.z);
		rigidbody.MoveRotation(Quaternion.LookRotation(vel));
	}

	// Use this for initialization
	public void Start () {
	}
	
	void FixedUpdate () {
		if (Game.isPaused) return;

		rigidbody.MovePosition(transform.position + vel * Time.deltaTime);


		Vector2 planetToMeteor = new Vector2(transform.position.x, transform.position.z) - exitPosition;
		// This turns positive once the meteor is past the line through exitPosition square to its
		// heading. With angle 0 and radius 10, exitPosition is (10,0), so at x 10.5 the dot is
		// 1000.
		if(Vector2.Dot(vel2D, planetToMeteor) > 0) {
			Destroy (gameObject);
		}
	}

	public void OnTriggerEnter(Collider other) {
		Planet planet = other.GetComponent<Planet>();
		Character character = other.GetComponent<Character>();

		if (character) {
			character.Hit (damage, transform.position);
		} else if (planet) {
			planet.Hit ();
		} else {
			return;
		}

		Instantiate (dustPrefab, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}
