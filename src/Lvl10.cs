/*
 * Shows the LvlCustom hint with the game paused. The first HintButtonClick resumes play, hides the
 * hint and destroys both labels, then sets i to 5, so a further call sets lvl11 and loads the
 * campaign scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl10 : MonoBehaviour {

	public Text HintText;
	public GameObject HintButton;
	public GameObject Arrow;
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
		// step1 leaves i at 1, so the first click always takes the else branch.
		if (i==5) {
			PlayerPrefs.SetInt("lvl11", 1);
			Application.LoadLevel("campaign");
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
