/*
 * On load, spawns a planet prefab for each character marked ready in PlayerPrefs. The planets are
 * spaced evenly on a circle of radius startDist, and each gets a velocity of startVel at right
 * angles to its position. Start and OnDestroy open and close a timed battle event.
 */
using UnityEngine;

using System.Collections.Generic;

public class GameStarter : MonoBehaviour {

	public float startDist;
	public float startVel;
	public GameObject[] characterPrefab;
	protected List<Planet> planets;

	protected int numStartPlayers;
	protected float angleSpacing;

	void Awake() {
		planets = new List<Planet>();

		numStartPlayers = PlayerPrefs.GetInt("numPlayers");
		int idx = 0;
		for(int ii = 1; ii <= 4; ++ii) {
			Game.Character newChar = (Game.Character)ii;
			if(PlayerPrefs.GetInt(newChar.ToString()) == 1) {
				// idx counts spawned players only: with Pirate and Ninja ready and numPlayers 2,
				// they sit at angles 0 and π.
				angleSpacing = ( Mathf.PI * 2f * idx ) / (numStartPlayers);
				Vector3 pos = new Vector3( startDist * Mathf.Cos(angleSpacing), 0f, startDist * -Mathf.Sin(angleSpacing) );
				idx++;
				// Character enum values 1 to 4 index the prefab array as 0 to 3.
				GameObject gobj = (GameObject)Instantiate( characterPrefab[ii-1], pos, Quaternion.identity );
				Planet planet = gobj.GetComponent<Planet>();
				// (sin, cos) is perpendicular to the position direction (cos, -sin), so the
				// starting velocity is tangential.
				Vector3 vel = new Vector3( startVel * Mathf.Sin(angleSpacing), 0f, startVel * Mathf.Cos(angleSpacing) );
				planet.vel = vel;
				planets.Add(planet);
			}
		}
	}

	void Start() {
		Tracker.LogScreen("game");
		Tracker.StartTimedEvent("battle");
	}

	void OnDestroy() {
		Tracker.EndTimedEvent("battle");
	}

	void FixedUpdate () {
		
	}
}
