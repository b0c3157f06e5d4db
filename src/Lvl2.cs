/*
 * Pauses on the Lvl2 hint. After the first HintButtonClick resumes play, Update counts distance
 * down from 60 on EnemyLabel, and once it is at or below zero, each frame sets GameController's
 * resultEnemySpawn and resultEnemyLose to 1. A call at i 5 sets lvl3 and loads the campaign scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl2 : MonoBehaviour {
	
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
	private float distance = 60f;
	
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
			// The count falls by 1.5 per second of scaled time (0.025 × 60), so 60 runs out after
			// 40 seconds whatever the frame rate.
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
			PlayerPrefs.SetInt("lvl3", 1);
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
		HintText.text = LocalizationManager.instance.GetWord("Lvl2");
		i++;
	}
	
	void step2() {
		Destroy(tempArrow1);
		i++;
	}
}
