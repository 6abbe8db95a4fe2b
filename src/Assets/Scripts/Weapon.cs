using System;
using UnityEngine;

public class Weapon : MonoBehaviour
{
	public const float G = 500000f;
	public const float VELOCITY_DRAG = 0.993f;
	public const float mass = 100f;
	
	// hitboxes and whatnough
	public Vector3 vel;
	public float angularVel;
	
	public GameObject dustPrefab;
	
	private Planet[] planets;
	public float damage;

	// some delay before the emmitted weapon starts to interact with other objects
	float armDelay = 0.05f;
	
	// Use this for initialization
	void Start () {
		planets = (Planet[])FindObjectsOfType(typeof(Planet));
	}
	
	// Update is called once per frame
	void Update () {
	}
		
	void FixedUpdate () {
		if (Game.isPaused) return;
		armDelay -= Time.deltaTime;

		Vector3 acc = new Vector3();
		
		// compute acceleration from orbital avoidance
		foreach(Planet planet in planets) {
			// The list is a snapshot taken at Start. Destroyed planets show up as null, and
			// planets created later are never included.
			if(planet == null) continue;
			
			// gravitational attraction (orbit avoidance)
			float distance = (planet.transform.position - transform.position).magnitude;
			Vector3 dirVec = planet.transform.position - transform.position;
			dirVec.Normalize();
			
			// The factor (mass + planet.mass) / mass makes heavier planets pull harder. With
			// planet.mass 900, the factor is 10.
			float accMag = (G / (distance * distance)) * (mass + planet.mass) / mass; // outside mag / my mass
			acc += dirVec * accMag * Time.deltaTime;
		}
		
		
		// move targetPosition
		rigidbody.MovePosition (transform.position + ((vel + acc)/2) * Time.deltaTime);
		
		// fix velocity NOTE WTF WTF WTF THIS API
		vel += acc;
		
		
		// fix angle
		if(angularVel != 0) {
			transform.Rotate(Vector3.up, angularVel * Time.deltaTime);
		} else {
			transform.eulerAngles = new Vector3(0, Mathf.Atan2(vel.x, vel.z) * 180f / Mathf.PI, 0);
		}
		
		
		
		// apply drag
		vel *= VELOCITY_DRAG;
	}
	
	void OnTriggerEnter(Collider other) {
		if (armDelay > 0)
			return;
		
		
		Planet planet = other.GetComponent<Planet>();
		Character character = other.GetComponent<Character>();
		
		// Once armed, any trigger destroys the weapon, not only a Character or a Planet.
		if(character) {
			character.Hit (damage, transform.position);
		} else if(planet) {
			planet.Hit ();
		}

		Instantiate (dustPrefab, transform.position, Quaternion.identity); 		
		Destroy(gameObject);
	}
	
	void OnTriggerStay(Collider other) {
	}
}
