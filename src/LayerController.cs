/*
 * Sets up a level popup at start. It sets the title from LvlNr, passes LvlNr on to the play
 * button, and picks either a lock message or a localized description.
 */
using UnityEngine;

public class LayerController : MonoBehaviour 
{
	public int LvlNr;
	public GameObject Title;
	public GameObject playButton;
	public GameObject description;
	public GameObject TwitterButton;
	public GameObject GooglePlusButton;
	public GameObject YouTubeButton;
	
	void Start () 
	{
		// A value of -2 is the rating prompt. A value of -1 is the end-of-part panel, which has no
		// play button and shows the social buttons.
		if (LvlNr == -2) {
			playButton.GetComponentInChildren<TextMesh> ().text = "Rate!";
			Title.GetComponent<TextMesh> ().text = "Rate";
		} else if (LvlNr == -1) {
			Destroy(playButton);
			Title.GetComponent<TextMesh> ().text = LocalizationManager.instance.GetWord ("Next_Part");
			TwitterButton.SetActive(true);
			GooglePlusButton.SetActive(true);
			YouTubeButton.SetActive(true);
		} else if (LvlNr < 10) {
			Title.GetComponent<TextMesh> ().text = "Level " + LvlNr;
		}else if(LvlNr <= 13){
			// Indices 10–13 show Bonus 1–4, 14–22 show Level 10–18, 23–25 show Bonus 1–3, and
			// 26–32 show Level 19–25. For example, 14 becomes "Level 10".
			Title.GetComponent<TextMesh> ().text = "Bonus " + (LvlNr - 9);
		}else if (LvlNr <= 22) {
			Title.GetComponent<TextMesh> ().text = "Level " + (LvlNr - 4);
		}else if(LvlNr <= 25){
			Title.GetComponent<TextMesh> ().text = "Bonus " + (LvlNr - 22);
		}else if(LvlNr <= 32){
			Title.GetComponent<TextMesh> ().text = "Level " + (LvlNr - 7);
		}else{
			Title.GetComponent<TextMesh>().text = "Bonus";
		}
		playButton.GetComponent<ExitButton>().lvlNr = LvlNr;
		// The lock message appears only when key "lvl"+LvlNr reads 0 and LvlNr is above 1. So
		// level 1, -1 and -2 always get descriptionText.
		if (PlayerPrefs.GetInt ("lvl" + LvlNr) == 0 && LvlNr > 1) {
			description.GetComponent<TextMesh> ().text = LocalizationManager.instance.GetWord ("Finish_previous") + "\n" + LocalizationManager.instance.GetWord ("level") + "!";
		} else {
			description.GetComponent<TextMesh>().text = descriptionText(LvlNr);
		}
	}

	void Update () 
	{
	}

	private string descriptionText(int lvl){
		if (lvl == -2) {
			return LocalizationManager.instance.GetWord ("-2a")  + "\n" + LocalizationManager.instance.GetWord ("-2b");
		}
		return LocalizationManager.instance.GetWord (lvl + "");
	}
}
