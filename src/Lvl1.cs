/*
 * Runs the first level's tutorial as a click-driven sequence held in the counter i. Start pauses
 * time and shows a hint with two arrows, and the first HintButtonClick swaps in a second hint and
 * a single arrow. The second click resumes play, and a call once i is 5 sets lvl2 and loads the
 * campaign scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl1 : MonoBehaviour {

	public Text HintText;
	public GameObject HintButton;
	public GameObject Arrow;
	public GameObject PlayerLabel;
	public GameObject EnemyLabel;
	public GameObject ExitEndButton;
	public GameObject RetryButton;
	
	private GameObject tempArrow1;
	private GameObject tempArrow2;
	/// <summary>
	/// Step counter shared by step1, step2 and HintButtonClick: it is 1 after step1 and 2 after
	/// step2, then set to 5 once play resumes.
	/// </summary>
	private int i;
	
	void Start () {
		// Time stays frozen until the else branch of HintButtonClick sets timeScale back to 1.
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
		if (i==1) {
			step2();
		}
		else if (i==5) {
			PlayerPrefs.SetInt("lvl2", 1);
			Application.LoadLevel("campaign");
		}
		else {
			Time.timeScale = 1;
			HintButton.SetActive(false);
			HintText.enabled =false;
			Destroy(tempArrow1);
			i = 5;
		}
	}
	
	void step1() {
		HintText.text = LocalizationManager.instance.GetWord("Lvl1a");
		tempArrow1 = Instantiate(Arrow, new Vector3(-4.84f, 2.98f, 0), Quaternion.Euler(new Vector3(0, 0, -50))) as GameObject;
		tempArrow2 = Instantiate(Arrow, new Vector3(-3.22f, -2.95f, 0), Quaternion.Euler(new Vector3(0, 0, 50))) as GameObject;
		i++;
	}
	
	void step2() {
		Destroy(tempArrow1);
		Destroy(tempArrow2);
		Destroy(PlayerLabel);
		Destroy(EnemyLabel);
		tempArrow1 = Instantiate(Arrow, new Vector3(5.65f, 2f, 0), Quaternion.Euler(new Vector3(0, 0, 60))) as GameObject;
		HintText.text = LocalizationManager.instance.GetWord("Lvl1b");
		i++;
	}
	
}
