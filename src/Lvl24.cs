/*
 * Pauses on the LvlCustom hint. The first HintButtonClick calls step2, resumes play, hides the
 * hint and sets i to 5, leaving both labels in place. A later call loads campaign2 without writing
 * any PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl24 : MonoBehaviour {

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
		
	}
	
	public void HintButtonClick() {
		if (i==5) {
			Application.LoadLevel("campaign2");
		}
		else {	
		// step2 moves i from 1 to 2, and the assignment below then overwrites it with 5.
		step2();
		Time.timeScale = 1;
		HintButton.SetActive(false);
		HintText.enabled =false;
		i = 5;
		}
	}
	
	void step1() {
		HintText.text = LocalizationManager.instance.GetWord("LvlCustom");
		i++;
	}
	
	void step2() {
		i++;
	}
	
}
