/*
 * Pauses the level behind the Lvl13 hint, marked by two arrows. The first HintButtonClick resumes
 * play and removes the hint, both arrows and both labels. A call once i is 5 loads the campaign
 * scene without writing any PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl13 : MonoBehaviour {

	public Text HintText;
	public GameObject HintButton;
	public GameObject Arrow;
	public GameObject PlayerLabel;
	public GameObject EnemyLabel;
	public GameObject ExitEndButton;
	public GameObject RetryButton;
	
	private GameObject tempArrow1;
	private GameObject tempArrow2;
	private int i;
	
	void Start () {
		// The level stays frozen until the first click sets timeScale back to 1.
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
		// i is 1 after step1, so the first click always takes the cleanup branch below.
		if (i==5) {
			Application.LoadLevel("campaign");
		}
		else {
			Time.timeScale = 1;
			HintButton.SetActive(false);
			HintText.enabled =false;
			Destroy(tempArrow1);
			Destroy(tempArrow2);
			Destroy(PlayerLabel);
			Destroy(EnemyLabel);
			i = 5;
		}
	}
	
	void step1() {
		HintText.text = LocalizationManager.instance.GetWord("Lvl13");
		tempArrow1 = Instantiate(Arrow, new Vector3(5.28f, 3.59f, 0), Quaternion.Euler(new Vector3(0, 0, 70))) as GameObject;
		tempArrow2 = Instantiate(Arrow, new Vector3(-5.22f, -2.95f, 0), Quaternion.Euler(new Vector3(0, 0, 50))) as GameObject;
		i++;
	}
	
}
