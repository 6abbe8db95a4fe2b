// Jobs 1 to 5 and 13 to 18 of ../shared/jobs.md, from the menu-side levels.
using System.IO;
using UnityEngine;
using Xunit;

public class MenuJobs : Session {
	[Fact]
	public void SplashStartsTheSessionFadesInAndOutThenLoadsTheMenu() {
		Play("splash", "wait 0.5", "show");
		Assert.True(Printed("flurry: session started"));
		Assert.Contains("_Opacity 0.50", Look("splash").ToString());
		Run("wait 1");
		Assert.Contains("_Opacity 1.00", Look("splash").ToString());
		Run("wait 1.7");
		Assert.Contains("_Opacity 0.00", Look("splash").ToString());
		Assert.False(Printed("level menu"));
		Run("wait 0.5");
		Assert.True(Printed("level menu"));
	}

	[Fact]
	public void TitleMenuShowsItsButtonsMovesTheHighlightAndLoadsTheChoice() {
		Play("menu", "wait 0.1");
		Assert.NotNull(GameObject.Find("start text"));
		Assert.Null(GameObject.Find("play"));
		Run("press Start_gamestick", "wait 0.5");
		Assert.Null(GameObject.Find("start text"));
		Assert.Equal(Color.white, Look("play").color);
		Assert.Equal(Color.gray, Look("help").color);
		for(int i = 0; i < 3; i++) {
			Run("axis Vertical_gamestick_2 -1", "wait 0.1", "axis Vertical_gamestick_2 0", "wait 0.1");
		}
		Assert.Equal(Color.white, Look("credits").color);
		Assert.Equal(Color.gray, Look("help").color);
		Run("axis Vertical_gamestick_1 1", "wait 0.1", "press Fire_gamestick_4");
		Assert.True(Printed("level help"));
	}

	[Fact]
	public void EscapeQuitsFromBothTitleScreens() {
		Play("menu", "key escape");
		Assert.True(Engine.quit);
		Play("title", "key escape");
		Assert.True(Printed("quit"));
	}

	[Fact]
	public void PlainTitleScreenLoadsSelectOnlyAfterItsDelay() {
		Play("title", "press Start_gamestick");
		Assert.False(Printed("level select"));
		Run("wait 1", "press Fire_gamestick_2");
		Assert.True(Printed("level select"));
	}

	[Fact]
	public void HelpGoesBackToTheMenuOnAnyButton() {
		Play("help", "press Taunt_gamestick_3");
		Assert.True(Printed("level menu"));
	}

	[Fact]
	public void SelectJoinsAndLeavesPlayersAndStartsOnlyWithTwo() {
		Play("select", "press Fire_gamestick_1", "press Start_gamestick");
		Assert.False(Printed("level game"));
		Assert.Equal("READY", GameObject.Find("Viking").transform.Find("join").GetComponent<TextMesh>().text);
		Assert.Null(GameObject.Find("start text"));
		Run("press Fire_gamestick_3");
		Assert.NotNull(GameObject.Find("start text"));
		Run("press Defend_gamestick_3");
		Assert.Null(GameObject.Find("start text"));
		Assert.Equal(1, PlayerPrefs.GetInt("numPlayers"));
		Run("press Fire_gamestick_2", "press Start_gamestick");
		Assert.True(Printed("level game"));
		Assert.Equal(new[] { 1, 1, 0, 2 }, new[] { PlayerPrefs.GetInt("Viking"), PlayerPrefs.GetInt("Pirate"), PlayerPrefs.GetInt("Knight"), PlayerPrefs.GetInt("numPlayers") });
		Play("select", "key escape");
		Assert.True(Printed("level menu"));
	}

	[Fact]
	public void ControllerNoticeShowsWithFewerThanTwoJoysticks() {
		Play("menu", "joysticks 1", "wait 0.1");
		Assert.True(GameObject.Find("controller check").renderer.enabled);
		Run("joysticks 2", "wait 0.1");
		Assert.False(GameObject.Find("controller check").renderer.enabled);
	}

	[Fact]
	public void StartPromptReadsSpaceOnThePC() {
		Play("menu");
		Game.platform = Game.Platform.PC;
		Run("wait 0.1");
		Assert.Equal("PRESS SPACE", GameObject.Find("start text").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void InsertWritesAScreenshotAfterTheSplash() {
		Play("splash", "wait 4", "key insert");
		Assert.True(Printed("level menu"));
		Assert.NotEmpty(Directory.GetFiles(Application.persistentDataPath, "space_axe_*_*.png"));
	}

	[Fact]
	public void ScreensReachGoogleAnalyticsAndFlurry() {
		Play("splash", "wait 4");
		Assert.True(Printed("ga: screen title\nflurry: event screen viewing=title"));
	}

	[Fact]
	public void NameEntryIsCutAt25CharactersAndKeptForTheNextRun() {
		Play("server", "type Bjorn", "wait 0.1");
		Assert.Equal("HeimdalBjorn", Engine.textFields[0]);
		Run("type  the Boneless of Kattegat", "wait 0.1", "press Fire1");
		Assert.True(Printed("level game"));
		Assert.Equal("HeimdalBjorn the Boneless", PlayerPrefs.GetString("name"));
		Play("server", "wait 0.1");
		Assert.Equal("HeimdalBjorn the Boneless", Engine.textFields[0]);
	}

	[Fact]
	public void DecorationsBlinkScrollAndFly() {
		Play("menu", "wait 0.1");
		Assert.True(GameObject.Find("start text").renderer.enabled);
		Run("wait 0.5");
		Assert.False(GameObject.Find("start text").renderer.enabled);
		Assert.Equal(1000f, GameObject.Find("flying viking").transform.position.x);
		string offset = Look("background").ToString();
		Run("wait 1");
		Assert.NotEqual(offset, Look("background").ToString());
		Assert.True(GameObject.Find("flying viking").transform.position.x < 1000f);
		Game.isPaused = true;
		offset = Look("background").ToString();
		Run("wait 0.5");
		Assert.Equal(offset, Look("background").ToString());
	}
}
