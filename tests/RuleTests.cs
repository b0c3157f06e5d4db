/*
 * Checks the rules the game's scenes rest on, each by loading the scene that uses it. Each test
 * then sets fields of the GameController or of a plant directly, calls its methods and runs
 * frames. Results are read back through the HUD texts, the saved flags, the last sound clip and
 * the fields themselves. Scores, power actions, temperature colours, setup limits, panel titles,
 * formations, the end checks, plant deaths, water decay, countdowns and weather events each get
 * their own test.
 */
using System.Linq;
using Completed;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, each group through the scene that uses it.</summary>
public class RuleTests : Play {
	/// <summary>
	/// Each 50 points cut the water quality by a tenth of its current value: 100 becomes 90, then
	/// 90 becomes 81. Only the player's score adds power points, and both scores show in the HUD.
	/// </summary>
	[Fact]
	public void ScoresCutWaterQualityAndOnlyThePlayersGivePowerPoints() {
		PlayLevel("lvl5");
		Game.AddScore(50, true);
		Assert.Equal(90f, Game.waterQuality, 3);
		Assert.Equal(50, Game.powerPoints);
		Game.AddScore(50, false);
		Assert.Equal(81f, Game.waterQuality, 3);
		Assert.Equal(50, Game.powerPoints);
		Assert.Equal("Player: 50    Enemy: 50", Text("PointText"));
	}

	/// <summary>
	/// Temperature steps cost 50 and move by 2. 49 points are refused, 3 cannot go down, 50 cannot
	/// go up, and 48 rises to exactly 50 for all 50 points.
	/// </summary>
	[Fact]
	public void PowerActionsCostTheirPointsAndStopAtTheirBounds() {
		PlayLevel("lvl5");
		GameController game = Game;
		game.powerPoints = 49;
		game.eventActions("DecreaseTemperatureButton");
		Assert.Equal(25, game.temperature);
		game.powerPoints = 50;
		game.temperature = 3;
		game.eventActions("DecreaseTemperatureButton");
		Assert.Equal(3, game.temperature);
		game.temperature = 50;
		game.eventActions("IncreaseTemperatureButton");
		Assert.Equal(50, game.temperature);
		game.temperature = 48;
		game.eventActions("IncreaseTemperatureButton");
		Assert.Equal((50, 0), (game.temperature, game.powerPoints));
		// Raising the water costs 100 and adds 5 up to 100, so 96 is refused and 95 reaches 100.
		// Lowering it costs 50 and takes 5 down to a floor of 3, so 7 is refused and 8 reaches 3.
		game.powerPoints = 99;
		game.waterQuality = 90;
		game.eventActions("IncreaseQualityButton");
		Assert.Equal(90f, game.waterQuality);
		game.powerPoints = 100;
		game.waterQuality = 96;
		game.eventActions("IncreaseQualityButton");
		Assert.Equal(96f, game.waterQuality);
		game.waterQuality = 95;
		game.eventActions("IncreaseQualityButton");
		Assert.Equal((100f, 0), (game.waterQuality, game.powerPoints));
		game.powerPoints = 50;
		game.waterQuality = 7;
		game.eventActions("DecreaseQualityButton");
		Assert.Equal(7f, game.waterQuality);
		game.waterQuality = 8;
		game.eventActions("DecreaseQualityButton");
		Assert.Equal((3f, 0), (game.waterQuality, game.powerPoints));
		Assert.Equal("HayImpactLouder03", SoundManager.instance.efxSource.clip.name);
	}

	[Fact]
	public void TemperatureIsColouredByItsDistanceFromTheLivingPlantsOptimum() {
		PlayLevel("lvl5");
		var orange = new Color(1f, 0.46f, 0.008f, 1f);
		// With lvl5's player optimum at 27°C, a gap of 2 is white, 5 is yellow, 10 is orange, and
		// 11 is red above or below.
		foreach (var (temperature, colour) in new[] { (29, Color.white), (32, Color.yellow), (37, orange), (38, Color.red), (16, Color.red) }) {
			Game.temperature = temperature;
			Game.UpdateScore();
			Assert.Equal(colour, Find("TemperatureText").GetComponent<UnityEngine.UI.Text>().color);
		}
		// The optimum follows the living player plants: it becomes 25 once the second plant is
		// gone, and reads NA, with a white colour, once none is left.
		Object.Destroy(Plants(true)[1]);
		Host.Frames(1);
		Game.temperature = 27;
		Game.UpdateScore();
		Assert.Equal("Temperature: 27°C -- Your optimum: 25°C", Text("TemperatureText"));
		foreach (GameObject plant in Plants(true)) Object.Destroy(plant);
		Host.Frames(1);
		Game.temperature = 2;
		Game.UpdateScore();
		Assert.Equal("Temperature: 2°C -- Your optimum: NA°C", Text("TemperatureText"));
		Assert.Equal(Color.white, Find("TemperatureText").GetComponent<UnityEngine.UI.Text>().color);
	}

	[Fact]
	public void SetupCapsThePlantsAtFiveInAllAndCountsNoneBelowZero() {
		// Sub with no red plants chosen changes nothing. A sixth plant is refused, so the red
		// count stops at 1 and the total at 5.
		Start("game_config");
		for (int i = 0; i < 4; i++) Host.Click("Add");
		Host.Click("RedDuckweed");
		Host.Click("Sub");
		Assert.Equal("(4/5)", Text("PlantCounter"));
		Host.Click("Add");
		Host.Click("Add");
		Assert.Equal("(5/5)", Text("PlantCounter"));
		Assert.Equal("1", Text("RedDuckweedText"));
		Assert.Equal("4", Text("DuckweedText"));
	}

	[Fact]
	public void PanelTitlesNumberLevelsAndBonusesPerMapAndLockedLevelsSayFinishPrevious() {
		// Numbers run across maps. The first map holds levels 1 to 9 and bonuses 10 to 13, so
		// Lvl14 in the second map is Level 10 and its bonuses start at 23. Nine more levels end at
		// 22, so Lvl26 in the third map is Level 19.
		var titles = new[] {
			("campaign", 9, "Level 9"), ("campaign", 10, "Bonus 1"), ("campaign", 13, "Bonus 4"),
			("campaign2", 14, "Level 10"), ("campaign2", 23, "Bonus 1"), ("campaign2", 25, "Bonus 3"),
			("campaign3", 26, "Level 19"), ("campaign3", 32, "Level 25"), ("campaign3", 33, "Bonus"),
		};
		foreach (var (map, level, title) in titles) {
			Start(map);
			Host.Tap("Lvl" + level);
			Assert.Equal(title, Text("Title"));
			Assert.Equal("Finish previous\nlevel!", Text("Description"));
		}
		// A level left unwon says so only when it is the last one before a part ends, and the play
		// button carries that level's number.
		PlayerPrefs.SetInt("lvl9", 1);
		Start("campaign");
		Host.Tap("Lvl9");
		Assert.Equal("Win to open part 2.", Text("Description"));
		Assert.Equal(9, Find("PlayButton").GetComponent<ExitButton>().lvlNr);
	}

	[Fact]
	public void FormationsPlaceLinesTrianglesAndRandomCells() {
		// Linear places the five plants at x -8, from y -4 up in steps of 2. The triangle brings
		// the middle plant out to x -4. Retry keeps the formation.
		string[] linear = { "(-8.00, -4.00, 0.00)", "(-8.00, -2.00, 0.00)", "(-8.00, 0.00, 0.00)", "(-8.00, 2.00, 0.00)", "(-8.00, 4.00, 0.00)" };
		string[] triangle = { "(-8.00, -4.00, 0.00)", "(-6.00, -2.00, 0.00)", "(-4.00, 0.00, 0.00)", "(-6.00, 2.00, 0.00)", "(-8.00, 4.00, 0.00)" };
		Assert.Equal(linear, Custom("Linear").Select(p => p.transform.position.ToString()));
		WipeOut(true);
		Host.Click("RetryButton");
		Assert.Equal(linear, Plants(true).Select(p => p.transform.position.ToString()));
		Assert.Equal(triangle, Custom("Triangle").Select(p => p.transform.position.ToString()));
		// Random puts each plant on a whole-number cell from -8 to -1 across and from -4 to 3 up.
		foreach (GameObject plant in Custom("Random")) {
			Vector3 at = plant.transform.position;
			Assert.InRange(at.x, -8, -1);
			Assert.InRange(at.y, -4, 3);
			Assert.Equal((float)System.Math.Round(at.x), at.x);
			Assert.Equal((float)System.Math.Round(at.y), at.y);
		}
	}

	static GameObject[] Custom(string formation) {
		Start("game_config");
		for (int i = 0; i < 5; i++) Host.Click("Add");
		Host.Click("Start");
		Host.Click(formation);
		return Plants(true);
	}

	[Fact]
	public void DefeatIsCheckedBeforeVictory() {
		// With both sides gone at once, defeat is shown, and only the retry button remains.
		PlayLevel("lvl5");
		foreach (GameObject plant in Plants(true).Concat(Plants(false))) Object.Destroy(plant);
		Host.Frames(2);
		Assert.Equal("Defeat\nRetry?", Text("HintText"));
		Assert.Null(Find("HintButton"));
		Assert.NotNull(Find("RetryButton"));
	}

	[Fact]
	public void APlantsDeathScoresForTheOtherSideAndLeavesClay() {
		PlayLevel("lvl5");
		// A plant at 1 health placed on a foe dies. Its score value goes to the other side, clay
		// appears, and the survivor loses its Leaf2 but keeps its Leaf1.
		GameObject player = Plants(true)[0], enemy = Plants(false)[0];
		enemy.GetComponent<PlantCollision>().health = 1;
		enemy.transform.position = player.transform.position;
		int clay = Engine.Live().Count(o => o.name == "Clay");
		Host.Frames(2);
		Assert.Equal(enemy.GetComponent<PlantCollision>().scoreValue, Game.score);
		Assert.Equal(0, Game.scoreEnemy);
		// After the hit, a Duckweed is left with 2 health and any other kind with 4.
		Assert.Equal(player.name == "Duckweed" ? 2 : 4, player.GetComponent<PlantCollision>().health);
		Assert.True(Engine.Live().Count(o => o.name == "Clay") > clay);
		Assert.DoesNotContain(Engine.Live(), o => o.name == "Leaf2" && o.transform.parent == player.transform);
		Assert.Contains(Engine.Live(), o => o.name == "Leaf1" && o.transform.parent == player.transform);

		PlayLevel("lvl5");
		player = Plants(true)[0];
		enemy = Plants(false)[0];
		player.GetComponent<PlantCollision>().health = 1;
		enemy.transform.position = player.transform.position;
		Host.Frames(2);
		Assert.Equal(player.GetComponent<PlantCollision>().scoreValue, Game.scoreEnemy);
		Assert.Equal(0, Game.score);
		Assert.StartsWith("FootstepGrass0", SoundManager.instance.efxSource.clip.name);
	}

	[Fact]
	public void PlantsDecayInPoorWater() {
		PlayLevel("lvl5");
		// At water quality 1, fewer than five plants in all are left after 90 frames.
		Game.waterQuality = 1;
		Host.Frames(90);
		Assert.True(Plants(true).Length + Plants(false).Length < 5);
	}

	[Fact]
	public void CountdownLevelsEndInVictoryWhenTheTimeRunsOut() {
		// The player's plants are pushed away so no defeat comes first. At a sixtieth of a second
		// per frame, 1150 frames are about 19.2 seconds and 1250 are about 20.8, so the countdown
		// ends between them with a victory that saves lvl36.
		PlayLevel("lvl32");
		Engine.SetAxis("Vertical", 1);
		Host.Frames(1150);
		Assert.True(Text("EnemyLabel") != "0s" && Time.timeScale == 1);
		Host.Frames(100);
		Assert.Equal("0s", Text("EnemyLabel"));
		Assert.Equal("Victory! Tap to go on.", Text("HintText"));
		Host.Click("HintButton");
		Assert.Equal("campaign3", Level);
		Assert.Equal(1, PlayerPrefs.GetInt("lvl36"));
	}

	[Fact]
	public void WeatherModesFireTheirOwnAutomaticEvents() {
		var effects = new[] { new[] { "Wind03" }, new[] { "Wind03", "MetalSlamSoft01" }, new[] { "Wind03", "MetalSlamSoft01", "HayImpactLouder03", "fish_01" } };
		for (int mode = 1; mode <= 3; mode++) {
			PlayLevel("lvl5");
			// The player's plants are pushed away, so that no defeat stops the clock.
			Engine.SetAxis("Vertical", 1);
			Game.wetherMode = mode;
			Game.waterQuality = 50;
			// The loop stops once the last effect clip is set and is not a footstep, or after 2000
			// frames. With no clip, the null-conditional gives null, which is not false, so the
			// loop goes on.
			for (int frame = 0; frame < 2000 && SoundManager.instance.efxSource.clip?.name.StartsWith("Footstep") != false; frame++) {
				Host.Frames(1);
			}
			// Each mode has its own set of effect sounds, and at least one of temperature or water
			// quality has left its starting value.
			Assert.Contains(SoundManager.instance.efxSource.clip.name, effects[mode - 1]);
			Assert.True(Game.temperature != 25 || Game.waterQuality != 50);
		}
	}
}
