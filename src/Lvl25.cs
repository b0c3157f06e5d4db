/*
 * Holds the level paused behind the LvlCustom hint. The first HintButtonClick resumes play, hides
 * the hint and destroys both labels, and a call once i is 5 loads campaign2 without writing any
 * PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl25 : MonoBehaviour {

	public Text HintText;
	public GameObject HintButton;
	public GameObject PlayerLabel;
	public GameObject EnemyLabel;
	public GameObject ExitEndButton;
	public GameObject RetryButton;
	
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
		// i is 1 after step1, so only a call made after the else branch can take this branch.
		if (i==5) {
			Application.LoadLevel("campaign2");
		}
		else {
			Time.timeScale = 1;
			HintButton.SetActive(false);
			HintText.enabled =false;
			i = 5;
			Destroy(PlayerLabel);
			Destroy(EnemyLabel);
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
