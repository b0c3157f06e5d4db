/*
 * Pauses on the Lvl14 hint. Once a click resumes play, Update counts distance down from 150 on
 * EnemyLabel, and when it is used up, sets GameController's resultEnemySpawn and resultEnemyLose
 * to 1 every frame. A call at i 5 sets lvl15 and loads campaign2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl14 : MonoBehaviour {

	public Text HintText;
	public GameObject HintButton;
	public GameObject Arrow;
	public GameObject PlayerLabel;
	public GameObject EnemyLabel;
	public GameObject ExitEndButton;
	public GameObject RetryButton;
	
	private GameObject tempArrow1;
	private GameObject tempArrow2;
	public GameObject gameController;
	
	private int i;
	private float distance = 150f;
	
	void Start () {
		Time.timeScale = 0;
		
		HintText = GameObject.Find("HintText").GetComponent<Text>();
		HintButton = GameObject.Find("HintButton");
		RetryButton = GameObject.Find("RetryButton");
		ExitEndButton = GameObject.Find("ExitEndButton");
		RetryButton.SetActive(false);
		ExitEndButton.SetActive(false);
		
		step1();
	}
	
	void Update () {
		if ((Time.timeScale != 0) && (distance >= 0)) {
			// Falls by 1.5 per second of scaled time (0.025 × 60), so 150 lasts 100 seconds at any
			// frame rate.
			distance -= 0.025f*Time.deltaTime*60;
			EnemyLabel.GetComponent<TextMesh>().text = (int)distance+"m";
		}
		else if (distance <= 0) {
			gameController.GetComponent<GameController>().resultEnemySpawn = 1;
			gameController.GetComponent<GameController>().resultEnemyLose = 1;
		}
	}
	
	public void HintButtonClick() {
		if (i==5) {
			PlayerPrefs.SetInt("lvl15", 1);
			Application.LoadLevel("campaign2");
		}
		else {	
		step2();
		Time.timeScale = 1;
		HintButton.SetActive(false);
		HintText.enabled =false;
		// EnemyLabel is not destroyed here because Update keeps writing the countdown to it.
		i = 5;
		}
	}
	
	void step1() {
		HintText.text = LocalizationManager.instance.GetWord("Lvl14");
		i++;
	}
	
	void step2() {
		i++;
	}
	
}
