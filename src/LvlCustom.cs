/*
 * Sets up a randomly generated custom level. Start spawns enemy plants or water salad, may add a
 * log and cliffs, and rolls the controller's temperature and water quality. It then pauses the
 * game and shows the hint text. The first click on the hint button resumes time, hides the hint
 * and removes the player and enemy labels. The field i records this, becoming 5 after that click.
 */
using UnityEngine;
using UnityEngine.UI;

public class LvlCustom : MonoBehaviour 
{
	public Material enemyMat;

	public Text HintText;
	public GameObject HintButton;

	public GameObject Arrow;
	public GameObject PlayerLabel;
	public GameObject EnemyLabel;

	public GameObject ExitEndButton;
	public GameObject RetryButton;
	public GameObject ShareButton;

	public GameController gameController;

	public GameObject[] plants;
	public GameObject watersalat;
	public GameObject log;
	public GameObject cliff;

	/// <summary>
	/// step1 raises this to 1 at the end of Start, and createMap runs before that, so createMap
	/// still reads 0 here.
	/// </summary>
	int i = 0;

	// Use this for initialization
	void Start () 
	{
		create ();
		createMap ();

		// Integer Random.Range excludes its maximum, so temperature falls in 15..34 and water
		// quality in 30..99.
		gameController.temperature = Random.Range (15, 35);
		gameController.waterQuality = Random.Range (30, 100);

		Time.timeScale = 0;

		RetryButton.SetActive (false);
		ExitEndButton.SetActive (false);

		step1();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void HintButtonClick()
	{
		if (i == 5) 
		{
			Application.LoadLevel("start_scene");
		} 
		else 
		{
			Time.timeScale = 1;
			HintButton.SetActive (false);
			HintText.enabled = false;
			i = 5;

		Destroy (PlayerLabel);
		Destroy (EnemyLabel);
		}
	}

	void step1()
	{
		HintText.text = LocalizationManager.instance.GetWord("LvlCustom");
		i++;
	}

	void step2()
	{
		i++;
	}

	void create()
	{
		// One roll in ten gives two water salads; otherwise five enemy plants are spawned.
		if (Random.Range (0, 10) == 1) 
		{
			Instantiate(watersalat, new Vector3(2, Random.Range(-1f, 1f), 0), Quaternion.Euler(new Vector3(0, 0, Random.Range (-30, 30))));
			Instantiate(watersalat, new Vector3(4, Random.Range(-1f, 1f), 0), Quaternion.Euler(new Vector3(0, 0, Random.Range (-30, 30))));
		} 
		else 
		{
			GameObject clone;

			for (int i = 1; i <= 5; i++) 
			{
				// Picks one of the first three prefabs. The loop counter lifts each clone by one
				// unit, so the five plants stack from about y -2 to 2 near x 3.
				clone = Instantiate(plants[Random.Range (0, 3)], new Vector3(3 + Random.Range(-1f, 1f), -3 + Random.Range(-1f, 1f) + i, 0), Quaternion.Euler(new Vector3(0, 0, Random.Range (-30, 30)))) as GameObject;
				clone.GetComponent<Renderer>().material = enemyMat;
			}
		}
	}

	void createMap()
	{
		// One chance in three for a log near the origin, and separately one in four for a pair of
		// cliffs at y -5 and 5.
		if (Random.Range (0, 3) == 1) 
		{
			Instantiate (log, new Vector3 (0 + Random.Range (-1f, 1f), 0 + Random.Range (-1f, 1f) + i, 0), Quaternion.Euler (new Vector3 (0, 0, Random.Range (-45, 45))));
		}

		if (Random.Range (0, 4) == 1) 
		{
			Instantiate (cliff, new Vector3 (0, -5, 0), Quaternion.identity);
			Instantiate (cliff, new Vector3 (0, 5, 0), Quaternion.identity);
		}
	}

	public void config()
	{
		Application.LoadLevel("game_config");
	}
}
