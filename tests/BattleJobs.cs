// Jobs 6 to 12 and AlignToEdge of ../shared/jobs.md, in the game level, and the rules that they rest on.
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleJobs : Session {
	// a new run of the game level with these players joined
	void Battle(params Game.Character[] players) {
		for(int i = 1; i <= 4; i++) {
			PlayerPrefs.SetInt(((Game.Character)i).ToString(), players.Contains((Game.Character)i) ? 1 : 0);
		}
		PlayerPrefs.SetInt("numPlayers", players.Length);
		Play("game", "wait 0.1");
	}

	static Character Viking(int joystick) {
		return Object.FindObjectsOfType(typeof(Character)).Cast<Character>().First(c => c.joystickNumber == joystick);
	}

	static string Texture(Character viking) {
		return viking.transform.Find("Sprite").renderer.material.mainTexture.name;
	}

	static int Count(string name) {
		return Engine.objects.Count(o => o.name == name && o.activeInHierarchy);
	}

	GameObject Throw(Character thrower, Vector3 from, Vector3 vel) {
		GameObject axe = (GameObject)Object.Instantiate(thrower.weaponPrefab, from, Quaternion.identity);
		axe.GetComponent<Weapon>().vel = vel;
		return axe;
	}

	[Fact]
	public void OnePlanetAPlayerIsSpreadOnACircleAndOrbits() {
		Battle(Game.Character.Viking, Game.Character.Knight, Game.Character.Ninja);
		Planet[] planets = (Planet[])Object.FindObjectsOfType(typeof(Planet));
		Assert.Equal(3, planets.Length);
		Vector3[] start = planets.Select(p => p.transform.position).ToArray();
		Assert.True(start.Aggregate((a, b) => a + b).magnitude < 20f);
		Run("wait 2");
		for(int i = 0; i < 3; i++) {
			Assert.Equal(500f, planets[i].transform.position.magnitude, 0);
			Assert.True((planets[i].transform.position - start[i]).magnitude > 50f);
		}
	}

	[Fact]
	public void VikingRunsBuildsThrowsAndDefends() {
		Battle(Game.Character.Viking, Game.Character.Pirate);
		Tracker.StartSession();	// as the splash does before the menus
		Character viking = Viking(1);
		Vector3 spot = viking.transform.localPosition;
		Run("axis Horizontal_gamestick_1 1", "wait 0.3", "axis Horizontal_gamestick_1 0", "wait 0.1");
		Assert.True((viking.transform.localPosition - spot).magnitude > 20f);
		Run("hold Build_gamestick_1", "wait 1.1", "release Build_gamestick_1");
		Assert.Equal("2", viking.transform.parent.Find("weaponcount").GetComponent<TextMesh>().text);
		Assert.NotEqual(0, Count("built axe(Clone)"));
		Run("wait 0.1", "press Fire_gamestick_1", "wait 0.3");
		Assert.Equal("1", viking.transform.parent.Find("weaponcount").GetComponent<TextMesh>().text);
		Assert.Equal(1, Count("axe(Clone)"));
		Run("hold Defend_gamestick_1", "wait 0.1");
		Assert.Contains("defend", Texture(viking));
		Assert.True(Printed("flurry: event axe built") && Printed("flurry: event axe thrown"));
	}

	[Fact]
	public void AxeIsBentSlowedAndHitsVikingsAndPlanets() {
		Battle(Game.Character.Viking, Game.Character.Pirate);
		Character pirate = Viking(2);
		Weapon axe = Throw(pirate, pirate.transform.position + new Vector3(300f, 0f, 0f), new Vector3(-2500f, 0f, 0f)).GetComponent<Weapon>();
		Run("wait 0.04");
		Assert.True(axe.vel.x > -2500f && axe.vel.z < 0f);
		Run("wait 0.3");
		Assert.False(axe);
		Assert.Equal(.66f, Field<float>(pirate, "health"), 3);
		Assert.Equal(1, Count("blood(Clone)"));
		Assert.Equal(1, Count("dust(Clone)"));
		Planet planet = pirate.transform.parent.GetComponent<Planet>();
		Throw(pirate, planet.transform.position + new Vector3(0f, 0f, -300f), new Vector3(0f, 0f, 2500f));
		Run("wait 0.3");
		Assert.True(Field<float>(planet, "shakeTimer") > 0f);
		Assert.Equal(.66f, Field<float>(pirate, "health"), 3);
	}

	[Fact]
	public void DeathExplodesThePlanetAndTheLastOneAliveWins() {
		Battle(Game.Character.Viking, Game.Character.Pirate);
		Character pirate = Viking(2);
		Character viking = Viking(1);
		pirate.Hit(1f, pirate.transform.position);
		Run("wait 0.1");
		Assert.Contains("rip", Texture(pirate));
		Assert.Contains("victory", Texture(viking));
		Assert.Null(GameObject.Find("music"));
		Run("wait 1.5");
		Assert.Equal(1, Count("explosion(Clone)"));
		Assert.Equal(Planet.numExplodingShrapnels, Count("shrapnel(Clone)"));
		Run("wait 0.5");
		Assert.False(pirate);
		Assert.True(Camera.main.transform.position.x > 0f);
		Assert.False(Printed("level menu"));
		Run("wait 1");
		Assert.True(Printed("level menu"));
	}

	[Fact]
	public void WithThreePlayersOneDeathLeavesNoWinnerYet() {
		Battle(Game.Character.Viking, Game.Character.Pirate, Game.Character.Knight);
		Viking(2).Hit(1f, Vector3.up);
		Run("wait 4");
		Assert.DoesNotContain("victory", Texture(Viking(1)));
		Assert.False(Printed("level menu"));
	}

	[Fact]
	public void DefendedHitCostsASixthAndATauntHeals() {
		Battle(Game.Character.Viking, Game.Character.Pirate);
		Character pirate = Viking(2);
		Run("hold Defend_gamestick_2", "wait 0.1");
		pirate.Hit(.6f, Vector3.up);
		Assert.Equal(.9f, Field<float>(pirate, "health"), 3);
		Run("release Defend_gamestick_2", "wait 0.1");
		pirate.Hit(.6f, Vector3.up);
		Assert.Equal(.3f, Field<float>(pirate, "health"), 3);
		Run("wait 0.3", "hold Taunt_gamestick_2", "wait 0.1");
		Assert.Equal(.4f, Field<float>(pirate, "health"), 3);
	}

	[Fact]
	public void FireWithNoAxesMakesTheCounterWarn() {
		Battle(Game.Character.Viking, Game.Character.Pirate);
		Transform counter = Viking(1).transform.parent.Find("weaponcount");
		Run("wait 2");
		Assert.True(counter.localScale.x < .1f);
		Run("press Fire_gamestick_1", "wait 0.2");
		Assert.True(counter.localScale.x > .5f);
		Assert.Equal(0, Count("axe(Clone)"));
	}

	[Fact]
	public void MeteorShowerComesAndItsMeteorsGo() {
		Battle(Game.Character.Viking, Game.Character.Pirate);
		for(int i = 0; i < 300 && Count("meteor(Clone)") == 0; i++) {
			Run("wait 0.1");
		}
		GameObject meteor = GameObject.Find("meteor(Clone)");
		Assert.True(meteor);
		Run("wait 2");
		Assert.False(meteor);
	}

	[Fact]
	public void CameraSizeFollowsThePlanetsSpread() {
		Battle(Game.Character.Viking, Game.Character.Pirate);
		GameObject.Find("meteor controller").SetActive(false);
		Assert.Equal(900f, Camera.main.orthographicSize);
		Run("wait 20");
		Assert.True(Camera.main.orthographicSize > 950f);
	}

	[Fact]
	public void PauseStopsEverythingThenContinuesOrQuits() {
		Battle(Game.Character.Viking, Game.Character.Pirate);
		Transform planet = Viking(1).transform.parent;
		Run("hold Build_gamestick_1", "press Start_gamestick");
		Vector3 paused = planet.position;
		Run("wait 1");
		Assert.True(Game.isPaused && GameObject.Find("continue") && GameObject.Find("quit"));
		Assert.Equal(paused, planet.position);
		Assert.Equal("0", planet.Find("weaponcount").GetComponent<TextMesh>().text);
		Run("press Start_gamestick", "wait 0.1");
		Assert.False(Game.isPaused || GameObject.Find("continue"));
		Assert.NotEqual(paused, planet.position);
		Run("key escape", "axis Horizontal_gamestick_3 -1", "wait 0.1", "press Fire_gamestick_1");
		Assert.True(Printed("level menu"));
	}

	[Fact]
	public void HudIsPinnedToTheCameraEdge() {
		Battle(Game.Character.Viking, Game.Character.Pirate);
		Assert.Equal(-Camera.main.orthographicSize * Camera.main.aspect + 100f, GameObject.Find("hud").transform.position.x, 1);
	}
}
