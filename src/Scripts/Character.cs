/*
 * Drives one player's character on the rim of its parent Planet. Each frame it reads this
 * joystick's buttons and stick and steps a state machine, then places the body on a circle of the
 * planet's size and picks the sprite frame for the current state. Building adds weapons to the
 * sibling counter, firing spends one and spawns a weapon prefab, and taunting restores health. Hit
 * applies damage, updates the sibling health bar and, on death, calls Victory on the sole survivor
 * if exactly one is left. Start must run first, as it finds the planet, sprite, counter and bar.
 */
using UnityEngine;

public class Character : MonoBehaviour {

	public int joystickNumber;

	public enum State { Idle, Running, Throwing, Building, Defending, Hit, Victory, RIP, Taunting };

	public float maxSpeed;

	public float timeToBuildWeapon;

	public float throwDelay;
	public GameObject weaponPrefab;
	public float throwingPower;

	public GameObject bloodPrefab;
	public float defendAnimTime;

	public float runFps;
	public float tauntFps;
	public GameObject builtItemPrefab;

	public float tauntDelay;
	public float tauntGain;

	/// <summary>
	/// Position around the planet in radians; local x is cos(angle) and z is -sin(angle).
	/// </summary>
	float angle;
	float angleVel;

	Planet planet;

	State state;

	/// <summary>
	/// One countdown shared by throwing, defending, hit, taunting and victory; only the current
	/// state reads it.
	/// </summary>
	float timer;
	bool dirLeft;
	/// <summary>
	/// Fraction of the next weapon built; each whole unit yields one weapon.
	/// </summary>
	float buildProgress;
	/// <summary>
	/// Health on a 0 to 1 scale; taunting clamps it to that range, and death sets it to 0.
	/// </summary>
	float health;

	public Texture[] idle;

	public Texture[] left;
	public Texture[] right;

	public Texture[] throwLeft;
	public Texture[] throwRight;

	public Texture[] defend;
	public Texture[] build;

	public Texture[] rip;

	public Texture[] victory;
	public Texture[] taunt;

	public AudioClip[] audioDamage;
	public AudioClip[] audioHurtCry;

	public AudioClip[] audioThrowing;
	public AudioClip audioDefend;

	public AudioClip audioBuilding;
	public AudioClip audioItemBuilt;

	public AudioClip audioVictory;

	public AudioClip[] audioTaunting;

	Material material;
	Vector3 weaponStartPoint;

	AudioSource audioSourceBuilding;
	AudioSource audioOneShots;

	WeaponCounter numWeapons;
	HealthBar bar;

	void Start() {
		//add audio components
		audioSourceBuilding = gameObject.AddComponent("AudioSource") as AudioSource;
		// The build sound loops until building stops, while one-shot effects use the second
		// source.
		audioSourceBuilding.loop = true;
		audioOneShots = gameObject.AddComponent("AudioSource") as AudioSource;
		audioOneShots.loop = false;

		state = State.Idle;
		dirLeft = true;
		health = 1f;
		// 3π/2 places the character at local (0, 0, planet.size) through the placement formula in
		// Update.
		angle = 3f * Mathf.PI / 2f;

		// Requires a parent with a Planet, a child "Sprite", and siblings "weaponcount" and
		// "health".
		planet = transform.parent.GetComponent<Planet>();
		material = transform.Find("Sprite").renderer.material;
		numWeapons = transform.parent.Find("weaponcount").GetComponent<WeaponCounter>();
		bar = transform.parent.Find("health").GetComponent<HealthBar>();
	}

	void Update() {
		if(Game.isPaused) {
			return;
		}
		// Input names follow "Fire_<platformName>_<joystickNumber>"; Fire reacts once per press,
		// while the other buttons count while held.
		bool isKeyFire = Input.GetButtonDown("Fire_" + Game.platformName + "_" + joystickNumber);
		bool isKeyDefend = Input.GetButton("Defend_" + Game.platformName + "_" + joystickNumber);
		bool isKeyBuild = Input.GetButton("Build_" + Game.platformName + "_" + joystickNumber);
		bool isKeyTaunt = Input.GetButton("Taunt_" + Game.platformName + "_" + joystickNumber);
		Vector2 dir = new Vector2(Input.GetAxis("Horizontal_" + Game.platformName + "_" + joystickNumber), Input.GetAxis("Vertical_" + Game.platformName + "_" + joystickNumber));
		// Normalizing makes any stick tilt move at full speed, maxSpeed * deltaTime per frame.
		dir.Normalize();
		dir *= maxSpeed * Time.deltaTime;

		if(timer > 0) {
			timer -= Time.deltaTime;
		}

		if(state != State.Building) {
			audioSourceBuilding.Stop();
		}

		if(state != State.Running) {
			audio.Stop();
		}

		switch(state) {
			case State.Idle:
				// Idle priority: taunt, defend, build, fire, then movement.
				if(isKeyTaunt) {
					StartTaunting();
				} else if(isKeyDefend) {
					StartDefending();
				} else if(isKeyBuild) {
					StartBuilding();
				} else if(isKeyFire) {
					StartFire();
				} else if(dir.magnitude > 0) {
					state = State.Running;
					audio.Play();
				}
				break;
			case State.Running:
				if(dir.magnitude == 0) {
					state = State.Idle;
				}

				// Adds the stick step to the current position and takes its angle around the
				// planet centre; the radius is reset below.
				Vector3 axis = transform.localPosition + new Vector3(dir.x, 0f, dir.y);
				angle = Mathf.Atan2(-axis.z, axis.x);

				// forwardDir is the position turned 90°, so the dot product's sign gives the
				// direction along the rim; the ±0.2 band keeps the old facing for near-radial
				// input.
				Vector2 forwardDir = new Vector2(-transform.localPosition.z, transform.localPosition.x);
				float dotVal = Vector2.Dot(forwardDir, new Vector2(axis.x, axis.z));
				if(dotVal > 0.2f) {
					dirLeft = true;
				} else if(dotVal < -0.2f) {
					dirLeft = false;
				}

				if(isKeyDefend) {
					StartDefending();
				} else if(isKeyBuild) {
					StartBuilding();
				} else if(isKeyFire) {
					StartFire();
				}
				
				// Checked after the other actions, so taunting overrides them in the same frame.
				if(isKeyTaunt) {
					StartTaunting();
				}
				break;
			case State.Throwing:
				if(timer <= 0) {
					Fire();
				}
				break;
			case State.Defending:
				if(!isKeyDefend) {
					state = State.Idle;
				}
				break;
			case State.Building:
				// Example: timeToBuildWeapon 2 gives one weapon per 2 seconds held; the remainder
				// carries over, but releasing the button loses it because StartBuilding resets
				// progress.
				buildProgress += Time.deltaTime / timeToBuildWeapon;
				if(buildProgress >= 1) {
					buildProgress--;
					numWeapons.Add(1);
					Tracker.LogEvent("axe built");
					// The built item appears at height 20 above the character and flies to the
					// weapon counter.
					GameObject axe = (GameObject)Instantiate(builtItemPrefab, new Vector3(transform.position.x, 20f, transform.position.z), transform.rotation);
					axe.GetComponent<GotoTarget>().SetTarget(numWeapons.gameObject.transform.position);
					audioOneShots.PlayOneShot(audioItemBuilt);
				}
				if(!isKeyBuild) {
					//abort building
					state = State.Idle;
				}
				break;
			case State.Hit:
				if(timer <= 0) {
					state = State.Idle;
				}
				break;
			case State.Victory:
				// The timer holds the length of the victory clip, so the menu loads once it
				// finishes.
				if(timer <= 0) {
					Tracker.LogScreen("game won");
					Application.LoadLevel("menu");
				}
				break;
			case State.Taunting:
				if(timer <= 0) {
					state = State.Idle;
				}
				break;
		}

		float diff = 0f;
		// A dead body sits 8 units closer to the planet centre.
		if(state == State.RIP) {
			diff = 8;
		}

		transform.localPosition = new Vector3( Mathf.Cos(angle) * (planet.size-diff), 0f, -Mathf.Sin(angle) * (planet.size-diff) );
		// Converts the angle to degrees, offset by -90°, so the sprite turns with its place on the
		// rim.
		transform.localRotation = Quaternion.Euler(0f, (angle * 180 / Mathf.PI)-90f, 0f);

		switch(state) {
			case State.Idle:
				if(dirLeft) {
					material.mainTexture = left[0];
				} else {
					material.mainTexture = right[0];
				}
				break;
			case State.Running:
				if(dirLeft) {
					// Example: runFps 10, 4 frames, time 1.25 gives 12.5 % 4 = 0.5, so frame 0.
					int index = (int)(Time.time*runFps%left.Length);
					material.mainTexture = left[index];
				} else {
					int index = (int)(Time.time*runFps%right.Length);
					material.mainTexture = right[index];
				}
				break;
			case State.Throwing:
				// The first frame shows for the first half of throwDelay, and the second after
				// that.
				int throwIndex = timer > throwDelay/2 ? 0 : 1;
				if(dirLeft) {
					material.mainTexture = throwLeft[throwIndex];
				} else {
					material.mainTexture = throwRight[throwIndex];
				}
				break;
			case State.Defending:
				if(timer < 0) {	//they can feasibly both be at 0, it's very rare
					timer = 0;
				}
				// Frames follow the remaining timer in reverse: defendAnimTime 0.5 with 5 frames
				// gives 0.1 s each; timer 0.5 clamps to index 4, showing defend[0], and timer 0
				// holds defend[4].
				float time = defendAnimTime / defend.Length;
				int ind = (int)(timer / time);
				ind = Mathf.Clamp(ind, 0, defend.Length-1);
				material.mainTexture = defend[defend.Length-ind-1];	//animation is backwards
				break;
			case State.Building:
				float hz = 4;
				int buildIndex = (int)(Time.time*hz) % build.Length;
				// Comparing this frame's 4 Hz step with last frame's step sets the texture only
				// when the step changes.
				int lastIndex = (int)((Time.time-Time.deltaTime)*hz) % build.Length;
				if(buildIndex != lastIndex) {
					int randomIndex = Random.Range(0, build.Length);
					material.mainTexture = build[buildIndex];
				}
				break;
			case State.Hit:
				material.mainTexture = idle[0];
				break;
			case State.RIP:
				material.mainTexture = rip[0];
				break;
			case State.Victory:
				int victoryIndex = (int)(Time.time*tauntFps)%victory.Length;
				material.mainTexture = victory[victoryIndex];
				break;
			case State.Taunting:
				int tauntingIndex = (int)(Time.time*tauntFps%taunt.Length);
				material.mainTexture = taunt[tauntingIndex];
				break;
		}
	}

	/// <summary>
	/// Taunting adds tauntGain to health, capped at 1, and shows the bar.
	/// </summary>
	void StartTaunting() {
		Tracker.LogEvent("viking taunt");
		audioOneShots.PlayOneShot(audioTaunting[Random.Range(0, audioTaunting.Length)]);
		state = State.Taunting;
		timer = tauntDelay;
		health = Mathf.Clamp(health+tauntGain, 0f, 1f);
		bar.SetHealth(health);
	}

	void StartDefending() {
		timer = defendAnimTime;
		state = State.Defending;
	}

	void StartBuilding() {
		buildProgress = 0;
		state = State.Building;
		audioSourceBuilding.clip = audioBuilding;
		audioSourceBuilding.Play();
	}

	void StartFire() {
		// With no weapons, it flashes the counter and leaves the state unchanged.
		if(numWeapons.count > 0) {
			state = State.Throwing;
			timer = throwDelay;
			audioOneShots.PlayOneShot(audioThrowing[Random.Range(0, audioThrowing.Length)]);
		} else {
			numWeapons.Warn();	//make the weapon's indicator flash
		}
	}

	/// <summary>
	/// Spends one weapon and launches it along the rim tangent: dirLeft uses angle + 3π/2, the
	/// other side uses angle + π/2; one side reverses spin, the other mirrors the sprite.
	/// </summary>
	void Fire() {
		Tracker.LogEvent("axe thrown");
		numWeapons.Add(-1);

		state = State.Idle;
		GameObject weapon = (GameObject)Instantiate(weaponPrefab, transform.position + weaponStartPoint, transform.rotation);
		if(dirLeft) {
			weapon.GetComponent<Weapon>().vel = new Vector3( Mathf.Cos(angle+Mathf.PI+Mathf.PI/2), 0f, -Mathf.Sin(angle+Mathf.PI+Mathf.PI/2) ) * throwingPower;
			weapon.GetComponent<Weapon>().angularVel *= -1;
		} else {
			weapon.GetComponent<Weapon>().vel = new Vector3( Mathf.Cos(angle+Mathf.PI/2), 0f, -Mathf.Sin(angle+Mathf.PI/2) ) * throwingPower;
			weapon.transform.localScale = new Vector3(weapon.transform.localScale.x * -1, weapon.transform.localScale.y, weapon.transform.localScale.z);
		}
	}

	public void Hit(float damage, Vector3 pos) {
		// Victory and death ignore further hits.
		if(state == State.Victory || state == State.RIP) {
			return;
		}
		Instantiate(bloodPrefab, pos, Quaternion.identity);
		// Undefended hits cost full damage and stun for throwDelay; defending costs a sixth, so
		// damage 0.3 costs 0.05, and the character stays defending.
		if(state != State.Defending) {
			health -= damage;
			state = State.Hit;
			timer = throwDelay;
			audioOneShots.PlayOneShot(audioHurtCry[Random.Range(0, audioHurtCry.Length)]);
		} else {
			Tracker.LogEvent("axe defended");
			health -= damage/6;
			audioOneShots.PlayOneShot(audioDefend);
		}

		if(health <= 0f) {
			Tracker.LogEvent("viking died");
			collider.enabled = false;	//disable the collider
			planet.Die();

			//check if there's a winner
			Character[] others = (Character[])FindObjectsOfType(typeof(Character));
			// winner starts as this, meaning no survivor found yet; the dead caller is skipped
			// because IsDead is already true.
			Character winner = this;
			foreach(Character other in others) {
				if(!other.IsDead()) {	//if someone's still alive
					if(winner == this) {	//and winner hasn't been changed in this loop
						winner = other;	//set winner
					} else {
						winner = null;	//more than one person could be alive, dash the hopes of victory
						break;
					}
				}
			}
			// Clamped to 0 so the bar shows empty.
			health = 0;
			state = State.RIP;
			if(winner != null) {
				winner.Victory();
			}
		}
		bar.SetHealth(health);
	}

	public void Victory() {
		state = State.Victory;
		audioOneShots.Stop();	//stops in case they're put in the victory state while attempting anything else
		audioOneShots.PlayOneShot(audioVictory);
		// The timer runs for the clip's length before the menu loads.
		timer = audioVictory.length;
		Destroy(GameObject.Find("music"));
		Camera.main.GetComponent<CameraZoom>().SetWinner(gameObject);	//move the camera
	}

	public bool IsDead() {
		return health <= 0f;
	}
}
