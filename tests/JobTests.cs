/*
 * Plays each part of the game from a fresh start, driving it only through scene loads, clicks,
 * taps, held keys, joystick axes and frame steps. It then reads back what the game shows: the
 * loaded level, texts, materials, live objects, sound clips and saved flags. Saved progress is
 * written straight into PlayerPrefs before a scene starts. Matches are reached through the menus
 * or through PlayLevel and are ended by WipeOut. Frame counts are measured in the stub's fixed
 * sixtieths of a second at a timeScale of 1.
 */
using System.Linq;
using Completed;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, played through the example host's scenes.</summary>
public class JobTests : Play {
	/// <summary>
	/// Play opens the furthest map reached. With nothing saved it opens the first map, with lvl14
	/// the second, and with lvl26 saved as well the third, so the later flag wins over the earlier
	/// one.
	/// </summary>
	[Fact]
	public void MainMenuOpensTheFurthestMapTheSetupThePagesAndQuits() {
		Start("start_scene");
		Host.Click("Play");
		Assert.Equal("campaign", Level);
		PlayerPrefs.SetInt("lvl14", 1);
		Start("start_scene");
		Host.Click("Play");
		Assert.Equal("campaign2", Level);
		PlayerPrefs.SetInt("lvl26", 1);
		Start("start_scene");
		Host.Click("Play");
		Assert.Equal("campaign3", Level);
		// The stub's OpenURL only prints, so the output is searched for each page's address, and
		// Exit sets the stub's quit flag.
		Start("start_scene");
		Host.Click("Custom");
		Assert.Equal("game_config", Level);
		Start("start_scene");
		Host.Click("YouTube");
		Host.Click("Twitter");
		Host.Click("Google");
		Assert.Contains("Opened https://video.example/channel/studio-channel", output.ToString());
		Assert.Contains("Opened https://social.example/studio-mobile", output.ToString());
		Assert.Contains("Opened https://community.example/studio-page", output.ToString());
		Host.Click("Exit");
		Assert.True(Engine.Quit);
	}

	/// <summary>
	/// With nothing saved no panel covers the map, so the part buttons can be clicked at once.
	/// </summary>
	[Fact]
	public void CampaignMapsSwitchAndShowTheRatingPanelTwice() {
		Start("campaign");
		Assert.Null(GameObject.FindWithTag("CampLayer"));
		Host.Click("Part2");
		Assert.Equal("campaign2", Level);
		Host.Click("Part3");
		Assert.Equal("campaign3", Level);
		Host.Click("Part1");
		Assert.Equal("campaign", Level);
		Host.Click("Back");
		Assert.Equal("start_scene", Level);
		// With lvl8 saved, the first map shows the rating panel on its next opening but not on the
		// one after. The third map does the same for lvl35, which is why the panel shows twice in
		// all.
		PlayerPrefs.SetInt("lvl8", 1);
		Start("campaign");
		Assert.Equal("Rate", Text("Title"));
		Start("campaign");
		Assert.Null(GameObject.FindWithTag("CampLayer"));
		PlayerPrefs.SetInt("lvl35", 1);
		Start("campaign3");
		Assert.Equal("Rate", Text("Title"));
		Start("campaign3");
		Assert.Null(GameObject.FindWithTag("CampLayer"));
	}

	[Fact]
	public void LevelSelectShadesLockedLevelsAndOpensOnePanelAtATime() {
		// With nothing saved only level 1 is open, so Lvl2 carries the shade material and its
		// panel says to finish the previous level.
		Start("campaign");
		Assert.Equal("Level", Find("Lvl1").GetComponent<Renderer>().material.name);
		Assert.Equal("Shade", Find("Lvl2").GetComponent<Renderer>().material.name);
		Host.Tap("Lvl2");
		Assert.Equal("Level 2", Text("Title"));
		// Both sorting values of the title are checked at once as a tuple: layer UI, order 15.
		Assert.Equal(("UI", 15), (Find("Title").GetComponent<MeshRenderer>().sortingLayerName, Find("Title").GetComponent<MeshRenderer>().sortingOrder));
		Assert.Equal("Finish previous\nlevel!", Text("Description"));
		// Tapping another level while a panel is open neither adds a second panel nor changes the
		// one that is open.
		Host.Tap("Lvl3");
		Assert.Single(Engine.Live(), o => o.CompareTag("CampLayer"));
		Assert.Equal("Level 2", Text("Title"));
		Host.Tap("Close");
		Assert.Null(GameObject.FindWithTag("CampLayer"));
		Host.Tap("Lvl1");
		Assert.Equal("Learn the basics.", Text("Description"));
		Host.Tap("PlayButton");
		Assert.Equal("lvl1", Level);

		// With nothing saved, NextPart opens the part-complete panel, which has no play button but
		// does have three share buttons.
		Start("campaign");
		Host.Click("NextPart");
		Assert.Equal("Part complete!", Text("Title"));
		Assert.Null(Find("PlayButton"));
		foreach (string button in new[] { "Twitter", "GooglePlus", "YouTube" }) Host.Tap(button);
		Assert.Contains("Opened https://twitter.com/ExampleStudio", output.ToString());
		Assert.Contains("Opened https://plus.google.com/EXAMPLE_PROFILE_ID", output.ToString());
		Assert.Contains("Opened https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID", output.ToString());

		// With lvl8 saved, the panel's play button becomes a rating button: it opens the store
		// page and closes the panel.
		PlayerPrefs.SetInt("lvl8", 1);
		Start("campaign");
		Assert.Equal("Rate!", Text("PlayLabel"));
		Host.Tap("PlayButton");
		Assert.Contains("Opened market://details?id=com.example.studiogame", output.ToString());
		Assert.Null(GameObject.FindWithTag("CampLayer"));

		// Entering the second map with lvl21 saved is expected to save lvl26 as well.
		PlayerPrefs.SetInt("lvl21", 1);
		Start("campaign2");
		Assert.Equal(1, PlayerPrefs.GetInt("lvl26"));
	}

	/// <summary>
	/// Start does nothing while no plant is chosen. Each Add puts in one plant of the kind shown,
	/// and the counter shows the total out of five.
	/// </summary>
	[Fact]
	public void CustomSetupShowsTheKindCountsPlantsAndStartsOnlyWithOne() {
		Start("game_config");
		Host.Click("SmallDuckweed");
		Assert.Equal("Small duckweed", Text("Name"));
		Assert.Equal("Optimum temperature:\n20°C", Text("OptiTemp"));
		Assert.Equal("Health points:\n2", Text("Health"));
		Assert.Equal("Rate of growth:\n+++", Text("Growth"));
		Host.Click("Start");
		Assert.Equal("game_config", Level);
		Host.Click("Add");
		Assert.Equal("(1/5)", Text("PlantCounter"));
		Assert.Equal("1", Text("SmallDuckweedText"));
		Host.Click("Start");
		Assert.Equal("game_formation", Level);
		Start("game_config");
		Host.Click("Exit");
		Assert.Equal("start_scene", Level);
	}

	/// <summary>
	/// One Duckweed and one RedDuckweed in the linear formation both stand at x -8, in the order
	/// they were added: the first at y -4 and the next 2 higher.
	/// </summary>
	[Fact]
	public void FormationPlacesTheChosenPlantsWhenTheMatchBegins() {
		Start("game_config");
		Host.Click("Add");
		Host.Click("RedDuckweed");
		Host.Click("Add");
		Host.Click("Start");
		Host.Click("Linear");
		Assert.Equal("game", Level);
		GameObject[] plants = Plants(true);
		Assert.Equal(new[] { "Duckweed", "RedDuckweed" }, plants.Select(p => p.GetComponent<PlantCollision>().PlantName));
		Assert.Equal("(-8.00, -4.00, 0.00)", plants[0].transform.position.ToString());
		Assert.Equal("(-8.00, -2.00, 0.00)", plants[1].transform.position.ToString());
	}

	/// <summary>
	/// With 50 power points, a decrease costs all 50 and lowers 25°C by 2 to 23; snow and a wind
	/// sound are its effect.
	/// </summary>
	[Fact]
	public void MatchShowsTheHudSpendsPowerPointsAndEndsInDefeat() {
		PlayLevel("lvl5");
		Assert.Equal("Player: 0    Enemy: 0", Text("PointText"));
		Assert.Equal("Water quality: 100%", Text("QualityText"));
		Assert.Equal("Temperature: 25°C -- Your optimum: 27°C", Text("TemperatureText"));
		Assert.Equal("Power points:\n0", Text("PowerPointText"));
		Game.powerPoints = 50;
		Host.Click("DecreaseTemperatureButton");
		Assert.Equal(23, Game.temperature);
		Assert.Equal("Power points:\n0", Text("PowerPointText"));
		Assert.Equal(171, Engine.Live().Count(o => o.name == "Snow"));
		Assert.Equal("Wind03", SoundManager.instance.efxSource.clip.name);
		// After 60 frames every player plant has grown past a scale of 1.5, and clay lies beyond x
		// 8.8.
		Host.Frames(60);
		Assert.All(Plants(true), p => Assert.True(p.transform.localScale.x > 1.5f));
		Assert.Contains(Engine.Live(), o => o.name == "Clay" && o.transform.position.x > 8.8f);
		// At water quality 60, the camera's background turns blue within 61 frames.
		Game.waterQuality = 60;
		Host.Frames(61);
		Assert.Equal(Color.blue, Find("Main Camera").GetComponent<Camera>().backgroundColor);

		// Defeat offers a retry, which reloads lvl5 with its hint showing, so time stands at 0.
		// Exiting from lvl14 goes back to the second map, where that level sits, and time runs
		// again.
		WipeOut(true);
		Assert.Equal("Defeat\nRetry?", Text("HintText"));
		Assert.Equal("Retry", Text("RetryButton"));
		Host.Click("RetryButton");
		Assert.Equal("lvl5", Level);
		Assert.Equal(0, Time.timeScale);
		PlayLevel("lvl14");
		WipeOut(true);
		Host.Click("ExitEndButton");
		Assert.Equal("campaign2", Level);
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// Over 39 frames the vertical axis pushes the first player plant up by more than 0.3, and one
	/// click on Right moves the second plant about 0.4 across. In the same time the first enemy
	/// drifts about 0.6 to the left.
	/// </summary>
	[Fact]
	public void PlayerPlantsFollowTheJoystickAndButtonsAndEnemiesDrift() {
		PlayLevel("lvl5");
		GameObject pushed = Plants(true)[0], moved = Plants(true)[1], enemy = Plants(false)[0];
		Vector3 pushedFrom = pushed.transform.position, movedFrom = moved.transform.position, enemyFrom = enemy.transform.position;
		Engine.SetAxis("Vertical", 1);
		Host.Click("Right");
		Host.Frames(39);
		Assert.True(pushed.transform.position.y - pushedFrom.y > 0.3f);
		Assert.InRange(moved.transform.position.x - movedFrom.x, 0.39f, 0.41f);
		Assert.InRange(enemyFrom.x - enemy.transform.position.x, 0.59f, 0.61f);
	}

	/// <summary>
	/// lvl1 opens paused on the first of two hint pages, with two arrows. Each HintButton click
	/// turns a page, and the last click hides the hint and sets time running.
	/// </summary>
	[Fact]
	public void CampaignLevelShowsItsHintPagesAndItsVictoryUnlocksTheNextLevel() {
		Start("lvl1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Your plants are on the left,\nthe enemy's on the right.", Text("HintText"));
		Assert.Equal(2, Engine.Live().Count(o => o.name == "Arrow"));
		Host.Click("HintButton");
		Assert.Equal("Use power points to change\ntemperature and water quality.", Text("HintText"));
		Assert.Equal(1, Engine.Live().Count(o => o.name == "Arrow"));
		Host.Click("HintButton");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Find("HintText").GetComponent<UnityEngine.UI.Text>().enabled);
		// Wiping out the enemy shows the victory text. The next tap returns to the first map with
		// lvl2 saved, and its tile is no longer shaded.
		WipeOut(false);
		Assert.Equal("Victory! Tap to go on.", Text("HintText"));
		Host.Click("HintButton");
		Assert.Equal("campaign", Level);
		Assert.Equal(1, PlayerPrefs.GetInt("lvl2"));
		Assert.Equal("Level", Find("Lvl2").GetComponent<Renderer>().material.name);
	}

	/// <summary>
	/// Random gives one of two enemy sets: five plants with no water lettuce, or two plants that
	/// are both water lettuces. The temperature falls between 15 and 34 and the water quality
	/// between 30 and 99.
	/// </summary>
	[Fact]
	public void CustomMatchMakesRandomEnemiesAndWeatherThenReturnsToTheMenu() {
		Start("game_config");
		Host.Click("Add");
		Host.Click("Start");
		Host.Click("Random");
		Assert.Equal("Destroy all enemy plants!\nTap to start.", Text("HintText"));
		Assert.Equal(0, Time.timeScale);
		int enemies = Plants(false).Length, lettuces = Plants(false).Count(p => p.name == "WaterLettuce");
		Assert.True(enemies == 5 && lettuces == 0 || enemies == 2 && lettuces == 2);
		Assert.InRange(Game.temperature, 15, 34);
		Assert.InRange(Game.waterQuality, 30, 99);
		Host.Click("HintButton");
		Assert.Equal(1, Time.timeScale);
		// Config leads back to the setup. After a win in a custom match, the hint tap goes to the
		// start scene rather than to a map.
		Host.Click("Config");
		Assert.Equal("game_config", Level);
		Host.Click("Add");
		Host.Click("Add");
		Host.Click("Start");
		Host.Click("Triangle");
		Host.Click("HintButton");
		WipeOut(false);
		Host.Click("HintButton");
		Assert.Equal("start_scene", Level);
	}

	[Fact]
	public void DecorationsCrossTheScreenAndStartAgain() {
		// Each decoration moves on its own: the cloud moves 0.01 to 0.02 to the right per frame,
		// the dose moves left, and the eagle moves in any direction.
		Start("start_scene");
		GameObject cloud = Find("Cloud"), dose = Find("Dose"), eagle = Find("Eagle");
		Vector3 cloudFrom = cloud.transform.position, doseFrom = dose.transform.position, eagleFrom = eagle.transform.position;
		Host.Frames(10);
		Assert.InRange(cloud.transform.position.x - cloudFrom.x, 0.099f, 0.201f);
		Assert.True(dose.transform.position.x < doseFrom.x);
		Assert.NotEqual(eagleFrom.ToString(), eagle.transform.position.ToString());
		// With a cloud placed at x 25.5, one frame later a cloud is found left of -24.5.
		cloud.transform.position = new Vector3(25.5f, 0, 0);
		Host.Frames(1);
		Assert.Contains(Engine.Live(), o => o.name == "Cloud" && o.transform.position.x < -24.5f);
		// Raising the temperature brings out a sun that turns: after ten frames its rotated x axis
		// has a y above 0.03.
		PlayLevel("lvl5");
		Game.powerPoints = 50;
		Host.Click("IncreaseTemperatureButton");
		GameObject sun = Find("Sun");
		Host.Frames(10);
		Assert.True((sun.transform.rotation * new Vector3(1, 0, 0)).y > 0.03f);
	}

	[Fact]
	public void ParallaxScrollsWithTheArrowsAndStopsOnRelease() {
		Start("parallax");
		GameObject near = Find("Layer1Part2"), far = Find("Layer3Part2");
		// One frame runs before each starting position is read, so all ten measured frames see the
		// same held key. Over them the near layer moves 0.5 and the far layer 2.5, that is 0.05
		// and 0.25 per frame, and the right arrow reverses the near layer.
		Engine.HoldKey(KeyCode.LeftArrow);
		Host.Frames(1);
		float nearFrom = near.transform.position.x, farFrom = far.transform.position.x;
		Host.Frames(10);
		Assert.Equal(0.5f, near.transform.position.x - nearFrom, 3);
		Assert.Equal(2.5f, far.transform.position.x - farFrom, 3);
		Engine.HoldKey(KeyCode.RightArrow);
		Host.Frames(1);
		nearFrom = near.transform.position.x;
		Host.Frames(10);
		Assert.Equal(-0.5f, near.transform.position.x - nearFrom, 3);
		// With no key held, the near layer stays where it is over ten frames.
		Engine.HoldKey(null);
		Host.Frames(1);
		nearFrom = near.transform.position.x;
		Host.Frames(10);
		Assert.Equal(nearFrom, near.transform.position.x);
	}

	[Fact]
	public void LanguageScreenStartsInSpanishAndSwitches() {
		// The language screen opens in Spanish. A GUI click at y 10 switches to English, one at y
		// 160 to French, and one at y 90 back to Spanish. The choice carries over to other scenes,
		// as the French plant name in the setup shows.
		Start("guitest");
		Assert.Equal(new[] { "Hola" }, Engine.GuiLabels);
		Host.Gui(10, 10);
		Assert.Equal(new[] { "Hello" }, Engine.GuiLabels);
		Host.Gui(10, 160);
		Assert.Equal(new[] { "Bonjour" }, Engine.GuiLabels);
		Start("game_config");
		Assert.Equal("Lentille d'eau", Text("Name"));
		Start("guitest");
		Host.Gui(10, 90);
		Assert.Equal(new[] { "Hola" }, Engine.GuiLabels);
	}

	[Fact]
	public void SoundsPlayAndTheMusicPausesDuringAMatchButNotAcrossARetry() {
		// The start scene plays music. Entering the map and tapping a level play an impact sound
		// and a footstep sound, and a match pauses the music.
		Start("start_scene");
		Assert.True(SoundManager.instance.musicSource.isPlaying);
		Host.Click("Play");
		Assert.Equal("GenericImpact05", SoundManager.instance.efxSource.clip.name);
		Host.Tap("Lvl1");
		Assert.StartsWith("FootstepGrass0", SoundManager.instance.efxSource.clip.name);
		Host.Tap("PlayButton");
		Assert.False(SoundManager.instance.musicSource.isPlaying);
		WipeOut(true);
		// The retry is fired straight from the button's click event and followed by a single
		// frame, so the music is checked right after the reload. The music stays paused, and only
		// leaving the match for the map starts it again.
		Find("RetryButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		Engine.RunFrame();
		Assert.Equal("lvl1", Level);
		Assert.False(SoundManager.instance.musicSource.isPlaying);
		Host.Frames(2);
		WipeOut(true);
		Host.Click("ExitEndButton");
		Assert.Equal("campaign", Level);
		Assert.True(SoundManager.instance.musicSource.isPlaying);
	}
}
