/*
 * Keeps the player's plant lineup across scenes. choosePlants edits per-type counts, capped at
 * five in total, and shows stats read from each prefab's PlantCollision, while setFormation stores
 * the arrangement picked on the next screen. create, called once the game scene starts,
 * instantiates every chosen plant at positions from createFormation. Awake makes the newest
 * instance the single static one, destroys any earlier copy and marks it to survive scene loads,
 * so the counts reach the match.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfigController : MonoBehaviour {
	public static ConfigController instance = null;
	/// <summary>
	/// Count of each plant type chosen, indexed 0 to 2 in the same order as plantObjects and
	/// ButtonTexts.
	/// </summary>
	public int[] plantArray;
	public GameObject[] plantObjects;
	private int selectedPlant;
	/// <summary>
	/// Total across plantArray, shown as (n/5).
	/// </summary>
	private int counter;

	private int formation;
	private int formationCounter;
	/// <summary>
	/// Running offset shared by successive createFormation calls; create resets it before placing
	/// plants.
	/// </summary>
	private Vector3 temp = new Vector3(0, 0, 0);

	public Text NameText, OptiTempText, HealthText, GrowthText, CounterText;
	public Text[] ButtonTexts;

	private AudioClip buttonSound1;

	// Use this for initialization
	void Start () {
		buttonSound1 = Resources.Load<AudioClip> ("Sounds/GenericImpact05");
		plantArray = new int[3];
		ButtonTexts = new Text[3];
		selectedPlant = 0;
		counter = 0;
		NameText = GameObject.Find("Name").GetComponent<Text>();
		OptiTempText = GameObject.Find("OptiTemp").GetComponent<Text>();
		HealthText = GameObject.Find("Health").GetComponent<Text>();
		GrowthText = GameObject.Find("Growth").GetComponent<Text>();
		ButtonTexts[0] = GameObject.Find("DuckweedText").GetComponent<Text>();
		ButtonTexts[1] = GameObject.Find("RedDuckweedText").GetComponent<Text>();
		ButtonTexts[2] = GameObject.Find("SmallDuckweedText").GetComponent<Text>();
		CounterText = GameObject.Find("PlantCounter").GetComponent<Text>();
		showInfo();
	}

	//Awake is always called before any Start functions
	void Awake()
	{
		//Check if instance already exists
		if (instance == null)		
			//if not, set instance to this
			instance = this;
		//If instance already exists and it's not this:
		else if (instance != this)
		{
			//Then destroy the existing instance and replace it with this one.
			instance.destroyMe();
			instance = this;
		}
		//Sets this to not be destroyed when reloading scene
		DontDestroyOnLoad(transform.gameObject);
	}	

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Button handler; Sub only acts when the selected type has plants, so counter and each count
	/// never go below zero.
	/// </summary>
	public void choosePlants (string button) {
		Completed.SoundManager.instance.RandomizeSfx (buttonSound1);
		switch (button) {
		case "DuckweedButton":
			selectedPlant = 0;
			showInfo();
			break;
		case "RedDuckweedButton":
			selectedPlant = 1;
			showInfo();
			break;
		case "SmallDuckweedButton":
			selectedPlant = 2;
			showInfo();
			break;
		case "Add":
			if (counter < 5){
				plantArray[selectedPlant]++;
				counter = counter + 1;
				ButtonTexts[selectedPlant].text = "" + plantArray[selectedPlant];
				CounterText.text = "(" + counter + "/5)";
			}
			break;
		case "Sub":
			if (plantArray[selectedPlant] > 0) {
				counter = counter - 1;
				plantArray[selectedPlant]--;
				ButtonTexts[selectedPlant].text = "" + plantArray[selectedPlant];
				CounterText.text = "(" + counter + "/5)";
			}
			break;
		case "start":
			// Starting needs at least one plant chosen.
			if (counter > 0) {
				Application.LoadLevel("game_formation");
			}
			break;
		case "exit":
			Application.LoadLevel("start_scene");
			break;
		}
	}

	private void showInfo() {
		PlantCollision plantProperties = plantObjects[selectedPlant].GetComponent<PlantCollision>();
		NameText.text = LocalizationManager.instance.GetWord(plantProperties.PlantName);
		OptiTempText.text = LocalizationManager.instance.GetWord("Temperature_optimum")  + ":\n" + plantProperties.optiTemperature + "°C";
		HealthText.text = LocalizationManager.instance.GetWord("Health_points") + ":\n" + plantProperties.health;
		GrowthText.text = LocalizationManager.instance.GetWord("Rate_of_growth") + ":\n" + growthText(plantProperties.partTime);
	}

	/// <summary>
	/// Maps a lower partTime to more pluses: 40 gives +++, 120 gives ++, 300 gives +.
	/// </summary>
	private string growthText(int partTime) {
		if (partTime <= 50) {
			return "+++";
		} else if (partTime <= 200) {
			return "++";
		} else {
			return "+";
		}
	}

	public void create() {
		formationCounter = 0;
		temp = new Vector3(0, 0, 0);
		for (int i = 0; i < plantArray.Length; i++) {
			for (int j = 0; j < plantArray[i]; j++) {
				// Each plant gets a random z rotation of -90 to 89 degrees, since integer Range
				// excludes its maximum.
				GameObject plant = Instantiate (plantObjects [i], new Vector3 (-8, -4, 0) + createFormation (), Quaternion.Euler (0,0,UnityEngine.Random.Range(-90, 90))) as GameObject;
				plant.layer = 9;
			}
		}
	}

	private Vector3 createFormation() {
		if (formation == 1) {
			if (formationCounter != 0) {
				// Linear: the first plant stays at the base, then integer division keeps x at 0
				// for calls 2 to 5 and adds 2 from the sixth on, while y rises 2 each call, so
				// three plants land at offsets (0,0), (0,2), (0,4).
				temp = temp + new Vector3(2 * (formationCounter/5), 2, 0);
			}
			formationCounter = formationCounter + 1;
		} else if (formation == 0) {
			// Random: integer Range gives whole offsets 0 to 7 on each axis, drawn independently
			// per plant.
			temp = new Vector3(UnityEngine.Random.Range(0, 8), UnityEngine.Random.Range(0, 8), 0);
		} else {
			formationCounter = formationCounter + 1;
			if (formationCounter != 1) {
				// Zigzag: counter%6 of 2 or 3 steps right and 4 or 5 steps left, each also 2 up,
				// so five plants land at (0,0), (2,2), (4,4), (2,6), (0,8).
				if (formationCounter % 6 <= 3) {
					temp = temp + new Vector3(2, 2, 0);
				} else {
					temp = temp + new Vector3(-2, 2, 0);
				}
			}
		}
		return temp;
	}

	public void setFormation(int form) {
		formation = form;
	}

	public void destroyMe() {
		Destroy(gameObject);
	}
}
