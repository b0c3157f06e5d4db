/*
 * Pauses on the hint stored under the Lvl14 key. After the first HintButtonClick resumes play,
 * Update counts distance down from 100 on EnemyLabel, then flags GameController's resultEnemySpawn
 * and resultEnemyLose each frame. A call at i 5 sets lvl24 and loads campaign2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl23 : MonoBehaviour {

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
	private float distance = 100f;
	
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
			// At 1.5 per second of scaled time, the starting 100 lasts about 66.7 seconds; the
			// label shows the truncated value, so 66.7 reads 66m.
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
			PlayerPrefs.SetInt("lvl24", 1);
			Application.LoadLevel("campaign2");
		}
		else {	
		step2();
		Time.timeScale = 1;
		HintButton.SetActive(false);
		HintText.enabled =false;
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
