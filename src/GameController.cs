/*
 * Runs one match. Start builds the player's plants through ConfigController.create, and Update
 * checks spawn and loss tallies for defeat or victory, tints the camera background as waterQuality
 * falls and, depending on wetherMode, fires random weather. AddScore adds points and lowers water
 * quality, while eventActions spends power points on the same temperature and quality changes the
 * weather makes, with Effects drawing the visuals. Ending freezes time through timeScale, and
 * OnDestroy restores it when the scene is left.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	public Text PointText, QualityText, TemperatureText, PowerPointText;
	public int score;
	public int scoreEnemy;
	public float waterQuality = 100;
	public int temperature = 25;
	public int powerPoints;

	public int resultPlayerSpawn;
	public int resultPlayerLose;
	public int resultEnemySpawn;
	public int resultEnemyLose;
	/// <summary>
	/// Divided by spawned minus lost player plants in OptimalTemperature to give the displayed
	/// optimum.
	/// </summary>
	public int tempPlayerAccumulation;

	public string nextLvl;
	/// <summary>
	/// Picks the scene the exit button returns to: 2 or 3 select campaign2 or campaign3, anything
	/// else campaign.
	/// </summary>
	public int exitCampPart = 1;
	/// <summary>
	/// Values other than 1 to 3 turn off automatic weather; 1 gives snow only, 2 snow or sun, 3
	/// snow, sun, clay or water.
	/// </summary>
	public int wetherMode;
	private float deltaTime;
	private float wetherTime;
	public Camera camera;
	public Color color1 = Color.red;
	public Color color2 = Color.blue;
	public Color color3 = Color.red;
	public Color color4 = Color.blue;
	public float duration = 2f;
	private bool change, change2;
	private Effects effects;
	private ConfigController configController;

	public Text HintText;
	public GameObject HintButton;
	public GameObject ExitEndButton;
	public GameObject RetryButton;
	public GameObject ShareButton;
	public bool finished;

	private AudioClip buttonSound1;

	private int updateOnStart;

	// Use this for initialization
	void Start () {
		buttonSound1 = Resources.Load<AudioClip> ("Sounds/GenericImpact05");
		Completed.SoundManager.instance.musicSource.Pause ();
		finished = false;
		PointText = GameObject.Find("PointText").GetComponent<Text>();
		QualityText = GameObject.Find("QualityText").GetComponent<Text>();
		TemperatureText = GameObject.Find("TemperatureText").GetComponent<Text>();
		PowerPointText = GameObject.Find("PowerPointText").GetComponent<Text>();
		score = 0;
		scoreEnemy = 0;
		UpdateScore();
		camera.clearFlags = CameraClearFlags.SolidColor;
		GameObject go = GameObject.FindWithTag("ConfigController");
		if (go != null){
			configController = go.GetComponent<ConfigController>();
			configController.create();
		}
		if (configController == null) {
			UnityEngine.Debug.Log("Cannot find 'ConfigController' script");
		}
		effects = GetComponent<Effects>();
		buttonLanguage ();
	}

	public void AddScore(int newScoreValue, bool player) {
		if (player) {
			score += newScoreValue;
			powerPoints += newScoreValue;
		} else {
			scoreEnemy += newScoreValue;
		}
		// Every point scored by either side lowers water quality by a factor: 10 points gives
		// ×0.98, so 100 becomes 98.
		waterQuality = waterQuality * (1 - (float)(newScoreValue)/500);
		UpdateScore();
	}

	public void UpdateScore() {
		int optiTemp = OptimalTemperature();
		PointText.text = "Player: " + score + "    Enemy: " + scoreEnemy;
		QualityText.text = LocalizationManager.instance.GetWord("Waterquality") + ": " + (int)waterQuality + "%";
		// OptimalTemperature returns 0 when no player plants remain, shown as NA.
		if (optiTemp != 0) {
			TemperatureText.text = LocalizationManager.instance.GetWord("Temperature") + ": " + temperature + "°C -- " + LocalizationManager.instance.GetWord("Your_optimum") + ": " + optiTemp + "°C";
		} else {
			TemperatureText.text = LocalizationManager.instance.GetWord("Temperature") + ": " + temperature + "°C -- " + LocalizationManager.instance.GetWord("Your_optimum") + ": NA°C";
		}
		PowerPointText.text = LocalizationManager.instance.GetWord("Power_Points") + ":\n" + powerPoints;
		// Colour shows distance from the optimum: within 2 white, within 5 yellow, within 10
		// orange, beyond that red.
		if (Mathf.Abs(temperature - optiTemp) <= 2) {
			TemperatureText.color = Color.white;
		} else if (Mathf.Abs(temperature - optiTemp) <= 5) {
			TemperatureText.color = Color.yellow;
		} else if (Mathf.Abs(temperature - optiTemp) <= 10) {
			TemperatureText.color = new Color (1f, 0.46f, 0.008f, 1f);
		} else {
			TemperatureText.color = Color.red;
		}
		if (waterQuality <= 40) {
			QualityText.color = Color.red;
		} else {
			QualityText.color = Color.white;
		}
	}

	private int OptimalTemperature() {
		if(resultPlayerSpawn - resultPlayerLose != 0){
			// Integer division truncates: 76 over 3 remaining plants gives 25.
			return (int)(tempPlayerAccumulation/(resultPlayerSpawn - resultPlayerLose));
		} else return 0;
	}

	// Update is called once per frame
	void Update () {
		updateOnStart++;
		// Refreshes every 30 frames, the first time on the second frame.
		if (updateOnStart % 30 == 2) {
			UpdateScore(); // first updatescore at Start -> sometimes messed up localization
		}
		// Defeat comes when every spawned player plant is lost; it is checked before victory, so
		// if both sides empty in the same frame, defeat wins.
		if ((resultPlayerSpawn == resultPlayerLose) && (resultPlayerLose != 0)) {
			finished = true;
			// A zero timeScale halts the moving objects that check it and stops the
			// deltaTime-driven weather clock.
			Time.timeScale = 0;
			HintText.enabled = true;
			HintText.text = LocalizationManager.instance.GetWord("Defeat") + "\n" + LocalizationManager.instance.GetWord("Retry") + "?";
			ExitEndButton.SetActive(true);
			RetryButton.SetActive(true);
			GameObject.Find("ExitEndButton").GetComponentInChildren<Text> ().text = LocalizationManager.instance.GetWord("Exit");
			GameObject.Find("RetryButton").GetComponentInChildren<Text> ().text = LocalizationManager.instance.GetWord("Retry2");
			if (ShareButton != null) {
				ShareButton.SetActive(true);
			}
		} else if ((resultEnemySpawn == resultEnemyLose) && (resultEnemyLose != 0)) {
			finished = true;
			Time.timeScale = 0;
			HintText.enabled = true;
			HintText.text = LocalizationManager.instance.GetWord("Victory");
			HintButton.SetActive(true);
			if (ShareButton != null) {
				ShareButton.SetActive(true);
			}
		}

		// The background fades between preset colours as water quality falls through 75, 50 and
		// 25; change toggles so bgUpdate restarts its fade when the band switches.
		if (waterQuality < 75 && waterQuality > 50) {
			change = false;
			bgUpdate(color1, color2);
		} else if (waterQuality < 50 && waterQuality > 25) {
			change = true;
			bgUpdate(color2, color3);
		} else if (waterQuality < 25) {
			change = false;
			bgUpdate(color3, color4);
		}

		if (wetherMode == 1) {
			// wetherTime grows 1.5 per second and integer Range(10, 30) draws 10 to 29, so snow
			// can only fire once wetherTime passes 10, about 7 seconds after the last event, and
			// each event resets it.
			wetherTime = wetherTime + (0.025f * (Time.deltaTime * 60));
			if (UnityEngine.Random.Range(10, 30) < wetherTime) {
				autoSnow();
				wetherTime = 0;
			}
		} else if(wetherMode == 2) {
			wetherTime = wetherTime + (0.025f * (Time.deltaTime * 60));
			if (UnityEngine.Random.Range(10, 30) < wetherTime) {
				autoSnow();
				wetherTime = 0;
			} else if (UnityEngine.Random.Range(10, 80) < wetherTime) {
				autoShine();
				wetherTime = 0;
			}
		} else if(wetherMode == 3) {
			wetherTime = wetherTime + (0.025f * (Time.deltaTime * 60));
			// Each branch draws its own number, so later effects only run when the earlier draws
			// fail.
			if (UnityEngine.Random.Range(10, 80) < wetherTime) {
				autoSnow();
				wetherTime = 0;
			} else if (UnityEngine.Random.Range(10, 80) < wetherTime) {
				autoShine();
				wetherTime = 0;
			} else if (UnityEngine.Random.Range(10, 80) < wetherTime) {
				autoClay();
				wetherTime = 0;
			} else if (UnityEngine.Random.Range(10, 80) < wetherTime) {
				autoWater();
				wetherTime = 0;
			}
		}
	}

	void bgUpdate (Color c1, Color c2) {
		// A band switch resets the fade clock; Lerp clamps t to 0 to 1, so the colour reaches c2
		// after one second.
		if (change != change2) {
			change2 = change;
			deltaTime = 0;
		}
		deltaTime += Time.deltaTime;
		if (deltaTime < duration) {
			camera.backgroundColor = Color.Lerp (c1, c2, deltaTime);
		}
	}

	void autoSnow() {
		// Automatic snow lowers temperature by 2 only above 3, and automatic sun raises it by 2
		// only below 40.
		if (temperature > 3) {
			temperature = temperature - 2;
			effects.letItSnow();
		}
	}

	void autoShine() {
		if (temperature < 40) {
			temperature = temperature + 2;
			effects.letItShine();
		}
	}

	void autoWater() {
		// Quality rises 5 only at 95 or below, so it tops out at 100; clay lowers it 5 only above
		// 7.
		if (waterQuality <= 95) {
			waterQuality += 5;
			effects.freshWater();
		}
	}

	void autoClay() {
		if (waterQuality > 7) {
			waterQuality -= 5;
			effects.clayInWater();
		}
	}

	/// <summary>
	/// Button handler: each change costs 50 power points, or 100 for raising quality, and does
	/// nothing if points or limits fall short; manual warming allows up to 50, above the automatic
	/// limit of 40.
	/// </summary>
	public void eventActions(string button) {
		switch (button) {
		case "DecreaseTemperatureButton":
			if (powerPoints >= 50 && temperature > 3) {
				temperature = temperature - 2;
				powerPoints = powerPoints - 50;
				UpdateScore();
				effects.letItSnow();
			}
			break;
		case "IncreaseTemperatureButton":
			if (powerPoints >= 50 && temperature < 50) {
				temperature = temperature + 2;
				powerPoints = powerPoints - 50;
				UpdateScore();
				effects.letItShine();
			}
			break;
		case "DecreaseQualityButton":
			if (powerPoints >= 50 && waterQuality > 7) {
				waterQuality -= 5;
				powerPoints = powerPoints - 50;
				UpdateScore();
				effects.clayInWater();
			}
			break;
		case "IncreaseQualityButton":
			if (powerPoints >= 100 && waterQuality <= 95) {
				waterQuality += 5;
				powerPoints = powerPoints - 100;
				UpdateScore();
				effects.freshWater();
			}
			break;
		case "exit":
			Completed.SoundManager.instance.RandomizeSfx (buttonSound1);
			if (exitCampPart == 3) {
				Application.LoadLevel("campaign3");
			} else if (exitCampPart == 2) {
				Application.LoadLevel("campaign2");
			} else {
				Application.LoadLevel("campaign");
			}
			break;
		case "retry":
			// Flag read by OnDestroy so the music stays paused across the reload.
			retr = true;
			Completed.SoundManager.instance.RandomizeSfx (buttonSound1);
			Application.LoadLevel(Application.loadedLevelName);
			break;
		case "exit_custom_game":
			Completed.SoundManager.instance.RandomizeSfx (buttonSound1);
			Application.LoadLevel("start_scene");
			break;
		}
	}

	/// <summary>
	/// Labels the four action buttons with their effect and localized cost, matching the prices in
	/// eventActions.
	/// </summary>
	private void buttonLanguage() {
		Text DecTempText = GameObject.Find("DecreaseTemperatureButton").GetComponentInChildren<Text> ();
		Text IncTempText = GameObject.Find("IncreaseTemperatureButton").GetComponentInChildren<Text> ();
		Text DecQualityText = GameObject.Find("DecreaseQualityButton").GetComponentInChildren<Text> ();
		Text IncQualityText = GameObject.Find("IncreaseQualityButton").GetComponentInChildren<Text> ();
		DecTempText.text = "-2°C\n-50 " + LocalizationManager.instance.GetWord("Points");
		IncTempText.text = "+2°C\n-50 " + LocalizationManager.instance.GetWord("Points");
		DecQualityText.text = LocalizationManager.instance.GetWord("Quality") + " -5%\n-50 " + LocalizationManager.instance.GetWord("Points");
		IncQualityText.text = LocalizationManager.instance.GetWord("Quality") + " +5%\n-100 " + LocalizationManager.instance.GetWord("Points");
	}

	bool retr;
	void OnDestroy() {
		// Resumes music when leaving the match, except on retry, and unfreezes time the end screen
		// stopped.
		if (!retr)	Completed.SoundManager.instance.musicSource.Play();
		Time.timeScale = 1;
	}

}
