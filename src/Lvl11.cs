/*
 * Pauses behind the Lvl11 hint and one arrow, then runs a countdown. While time runs, Update
 * lowers distance and shows it on EnemyLabel; from the moment it is at or below zero, each frame
 * sets GameController's resultEnemySpawn and resultEnemyLose to 1. The first HintButtonClick
 * resumes play, and a call at i 5 sets lvl12 and loads the campaign scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl11 : MonoBehaviour {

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
			// 0.025 × 60 gives 1.5 per second of scaled time, so the starting 150 runs out after
			// 100 seconds; the (int) cast truncates, so 42.9 shows as 42m.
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
			PlayerPrefs.SetInt("lvl12", 1);
			Application.LoadLevel("campaign");
		}
		else {	
		step2();
		Time.timeScale = 1;
		HintButton.SetActive(false);
		HintText.enabled =false;
		Destroy(tempArrow1);
		i = 5;
		}
	}
	
	void step1() {
		HintText.text = LocalizationManager.instance.GetWord("Lvl11");
		tempArrow1 = Instantiate(Arrow, new Vector3(5.41f, -3.15f, 0), Quaternion.Euler(new Vector3(0, 0, -80))) as GameObject;
		i++;
	}
	
	void step2() {
		Destroy(tempArrow1);
		i++;
	}
	
}
