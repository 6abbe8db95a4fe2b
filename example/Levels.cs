// What the editor's scenes and prefabs of Space Axe would hold: just the objects, children and components that the
// scripts look up or call. Art and sound are blank placeholders with names.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each level's objects by name for Engine.Load; the components get only the field values
/// set here.
/// </summary>
static class Levels {
	public static void Register() {
		Add("splash", Splash);
		Add("menu", Menu);
		Add("title", Title);
		Add("help", () => Art(Make("help"), "help").gameObject.AddComponent<GotoMainMenuController>());
		Add("credits", () => Art(Make("credits"), "credits").gameObject.AddComponent<GotoMainMenuController>());
		Add("select", Select);
		Add("game", Battle);
		Add("server", () => {
			// The server level has just a ServerManager object and a ServerGUI object.
			Make("server").AddComponent<ServerManager>();
			Make("server gui").AddComponent<ServerGUI>();
		});
	}

	/// <summary>
	/// Indexer assignment, so calling Register again on every Start replaces entries instead of
	/// throwing on duplicate keys; each load prints "level &lt;name&gt;" before building.
	/// </summary>
	static void Add(string level, Action build) {
		Engine.levels[level] = () => {
			Console.WriteLine("level " + level);
			build();
		};
	}

	/// <summary>
	/// The parent is set before localPosition, so x and z count from the parent; y is always 0,
	/// leaving the game on the x–z plane.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0f, float z = 0f) {
		GameObject o = new GameObject(name);
		if(parent) {
			o.transform.parent = parent.transform;
		}
		o.transform.localPosition = new Vector3(x, 0f, z);
		return o;
	}

	// a prefab: built by the host, inactive, cloned by Instantiate
	static GameObject Prefab(string name, string texture) {
		GameObject o = Make(name);
		// Inactive, so Engine.Awake, Components and Find skip it; Instantiate's clone is activated
		// and then woken.
		o.SetActive(false);
		Art(o, texture);
		return o;
	}

	static Renderer Art(GameObject o, string texture) {
		Renderer renderer = o.AddComponent<Renderer>();
		// Material and texture share the name, which is what show prints to identify the art.
		renderer.material = new Material { name = texture, mainTexture = new Texture { name = texture } };
		return renderer;
	}

	static TextMesh Text(GameObject parent, string name, string text, float z) {
		GameObject o = Make(name, parent, 0f, z);
		// Text carries a "font" material so it prints like other art.
		Art(o, "font");
		TextMesh mesh = o.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	/// <summary>
	/// Button i sits at (300·i, 0, −100·i): the first at the origin, the second at (300, 0, −100),
	/// the third at (600, 0, −200).
	/// </summary>
	static void Buttons(GameObject parent, params string[] names) {
		for(int i = 0; i < names.Length; i++) {
			GameObject button = Make(names[i], parent, 300f * i, -100f * i);
			Art(button, names[i]);
			button.AddComponent<Button>();
		}
	}

	static void Splash() {
		GameObject splash = Make("splash");
		Art(splash, "splash");
		SplashScreenController controller = splash.AddComponent<SplashScreenController>();
		controller.fadeDuration = 1f;
		controller.splashDuration = 1f;
		controller.afterSplashDuration = .5f;
		Make("screen capture").AddComponent<ScreenCapture>();
		// GoogleAnalytics marks its object with DontDestroyOnLoad in its Awake, so it survives
		// later loads.
		Make("google analytics").AddComponent<GoogleAnalytics>();
	}

	static void Menu() {
		GameObject menu = Make("main menu");
		menu.AddComponent<MainMenuController>();
		Buttons(menu, "play", "help", "credits");
		GameObject start = Text(menu, "start text", "PRESS START", -400f).gameObject;
		start.AddComponent<StartText>();
		start.AddComponent<Blinker>().Hz = 2f;
		GameObject check = Make("controller check", null, 0f, -600f);
		Art(check, "connect two controllers");
		check.AddComponent<ControllerCheck>();
		GameObject background = Make("background");
		Art(background, "stars");
		background.AddComponent<ScrollTexture>().uSpeed = .1f;
		GameObject viking = Make("flying viking", null, 1000f, 300f);
		Art(viking, "viking");
		MoveAndBounceLeft flight = viking.AddComponent<MoveAndBounceLeft>();
		flight.startDelay = 1f;
		flight.speed = 200f;
		flight.curveHeight = 50f;
		flight.curveHz = 3f;
	}

	static void Title() {
		GameObject title = Make("title");
		Art(title, "title");
		title.AddComponent<Menu>();
		Art(Make("logo", title), "logo");
	}

	static void Select() {
		GameObject selector = Make("character selector");
		CharacterSelector characters = selector.AddComponent<CharacterSelector>();
		// Ready is yellow-orange (1, .8, 0, 1); not ready keeps Material's default white.
		characters.ready = new Material { name = "ready", color = new Color(1f, .8f, 0f, 1f) };
		characters.notready = new Material { name = "not ready" };
		for(int i = 1; i <= 4; i++) {
			// Characters 1 to 4 of Game.Character, each named after its enum value, at x = 300·i −
			// 750: −450, −150, 150, 450, centred on 0.
			GameObject character = Make(((Game.Character)i).ToString(), selector, 300f * i - 750f, 0f);
			Art(character, character.name);
			// An empty "join" text 200 under each character in z.
			Text(character, "join", "", -200f);
		}
		Text(selector, "start text", "PRESS START", -400f).gameObject.AddComponent<StartText>();
	}

	static void Battle() {
		GameObject camera = Make("camera");
		// The camera sits 1000 above the plane where Make puts everything else at y 0.
		camera.transform.position = new Vector3(0f, 1000f, 0f);
		Camera view = camera.AddComponent<Camera>();
		view.orthographicSize = 900f;
		view.aspect = 16f / 9f;
		camera.AddComponent<CameraZoom>();

		// One dust prefab is shared by the axe, the shrapnel and the meteor.
		GameObject dust = Prefab("dust", "dust");
		GameObject axe = Projectile("axe", 15f, .34f, dust);
		axe.GetComponent<Weapon>().angularVel = 720f;
		// A separate inactive prefab from the thrown axe, with the same "axe" art and a GotoTarget
		// but no Weapon, Rigidbody or collider.
		GameObject builtAxe = Prefab("built axe", "axe");
		builtAxe.AddComponent<GotoTarget>();
		GameObject shrapnel = Projectile("shrapnel", 8f, .1f, dust);
		GameObject blood = Prefab("blood", "blood");
		GameObject explosion = Prefab("explosion", "explosion");

		GameStarter starter = Make("game starter").AddComponent<GameStarter>();
		starter.startDist = 500f;
		starter.startVel = 77f;
		// Index 0 holds Character 1, up to index 3 for Character 4; every viking shares the same
		// projectile and effect prefabs.
		starter.characterPrefab = Enumerable.Range(1, 4).Select(i => Viking((Game.Character)i, axe, builtAxe, shrapnel, blood, explosion)).ToArray();

		GameObject meteors = Make("meteor controller");
		MeteorController shower = meteors.AddComponent<MeteorController>();
		shower.minIntervalBetweenShower = 5f;
		shower.maxIntervalBetweenShower = 15f;
		shower.minShowerDuration = 3f;
		shower.maxShowerDuration = 6f;
		shower.meteorsPerSecond = 6f;
		// Engine.Triggers passes over disabled spheres, so this 1500-radius circle never raises
		// OnTriggerEnter; it only carries its radius.
		SphereCollider circle = meteors.AddComponent<SphereCollider>();
		circle.radius = 1500f;
		circle.enabled = false;
		GameObject meteor = Prefab("meteor", "meteor");
		Meteor rock = meteor.AddComponent<Meteor>();
		rock.damage = .25f;
		rock.dustPrefab = dust;
		meteor.AddComponent<Rigidbody>();
		meteor.AddComponent<SphereCollider>().radius = 25f;
		shower.meteorPrefab = new GameObject[] { meteor };

		GameObject pause = Make("pause menu");
		pause.AddComponent<PauseMenuController>();
		Buttons(pause, "quit", "continue");
		Make("music").AddComponent<AudioSource>();
		GameObject hud = Make("hud");
		Art(hud, "hud");
		hud.AddComponent<AlignToEdge>().distFromEdge = 100f;
	}

	/// <summary>
	/// The Rigidbody matters: Engine.Triggers reports an overlap only when at least one of the two
	/// spheres has one.
	/// </summary>
	static GameObject Projectile(string name, float radius, float damage, GameObject dust) {
		GameObject o = Prefab(name, name);
		Weapon weapon = o.AddComponent<Weapon>();
		weapon.damage = damage;
		weapon.dustPrefab = dust;
		o.AddComponent<Rigidbody>();
		o.AddComponent<SphereCollider>().radius = radius;
		return o;
	}

	/// <summary>
	/// One viking prefab: a planet root with Rigidbody, collider radius 45 and sound, a "viking"
	/// child with the Character script, and weapon count and health children; Instantiate clones
	/// the whole tree.
	/// </summary>
	static GameObject Viking(Game.Character who, GameObject axe, GameObject builtAxe, GameObject shrapnel, GameObject blood, GameObject explosion) {
		string name = who.ToString();
		GameObject root = Prefab(name, name + " planet");
		Planet planet = root.AddComponent<Planet>();
		planet.size = 60f;
		planet.mass = 100f;
		planet.rotateSpeed = 20f;
		planet.shakeDuration = .5f;
		planet.shakeBeforeDeath = 2f;
		planet.deathShakeGrowthDelay = 1f;
		planet.startExplosionBeforeDeath = .5f;
		planet.explosionPrefab = explosion;
		planet.shrapnelPrefab = shrapnel;
		root.AddComponent<Rigidbody>();
		root.AddComponent<SphereCollider>().radius = 45f;
		root.AddComponent<AudioSource>();

		GameObject body = Make("viking", root);
		Character viking = body.AddComponent<Character>();
		// The enum value, 1 to 4, picks the joystick.
		viking.joystickNumber = (int)who;
		viking.maxSpeed = 150f;
		viking.timeToBuildWeapon = .5f;
		viking.throwDelay = .2f;
		viking.weaponPrefab = axe;
		viking.throwingPower = 2500f;
		viking.bloodPrefab = blood;
		viking.defendAnimTime = .3f;
		viking.runFps = 8f;
		viking.tauntFps = 4f;
		viking.builtItemPrefab = builtAxe;
		viking.tauntDelay = 1f;
		viking.tauntGain = .1f;
		// Frame counts per animation: 1 for idle and rip, 2 for the rest.
		viking.idle = Textures(name, "idle", 1);
		viking.left = Textures(name, "left", 2);
		viking.right = Textures(name, "right", 2);
		viking.throwLeft = Textures(name, "throw left", 2);
		viking.throwRight = Textures(name, "throw right", 2);
		viking.defend = Textures(name, "defend", 2);
		viking.build = Textures(name, "build", 2);
		viking.rip = Textures(name, "rip", 1);
		viking.victory = Textures(name, "victory", 2);
		viking.taunt = Textures(name, "taunt", 2);
		viking.audioHurtCry = new AudioClip[] { new AudioClip { name = "hurt" } };
		viking.audioThrowing = new AudioClip[] { new AudioClip { name = "throw" } };
		viking.audioTaunting = new AudioClip[] { new AudioClip { name = "taunt" } };
		viking.audioVictory = new AudioClip { name = "victory", length = 3f };
		body.AddComponent<SphereCollider>().radius = 20f;
		body.AddComponent<AudioSource>();
		// The drawn art sits on a child "Sprite"; the viking body has no Renderer of its own.
		Art(Make("Sprite", body), name);

		// Offset (90, 0, 90) from the planet root; its text starts at "0".
		GameObject count = Make("weaponcount", root, 90f, 90f);
		count.AddComponent<WeaponCounter>();
		count.AddComponent<TextMesh>().text = "0";
		count.AddComponent<Animation>();
		GameObject health = Make("health", root, 0f, -100f);
		health.AddComponent<HealthBar>();
		Art(health, "health bar");
		return root;
	}

	/// <summary>
	/// Names run "who what i" from 0: who "X", what "left", count 2 gives "X left 0" and "X left
	/// 1".
	/// </summary>
	static Texture[] Textures(string who, string what, int count) {
		return Enumerable.Range(0, count).Select(i => new Texture { name = who + " " + what + " " + i }).ToArray();
	}
}
