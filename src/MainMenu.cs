/*
 * Maps a button name from the UI to its action and plays the click sound for every case except
 * exit; an unknown name does nothing.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour 
{
	public AudioClip buttonSound1;
	
	void Start () 
	{
	}
	
	void Update () 
	{
	
	}

	public void ButtonController(string button)
	{
		switch (button) 
		{
		case "play":
			Completed.SoundManager.instance.RandomizeSfx (buttonSound1);
			// Loads the furthest unlocked campaign part, with lvl26 set to 1 taking priority over
			// lvl14. A missing key reads as 0 and falls through to the first campaign.
			if (PlayerPrefs.GetInt("lvl26") == 1)
				Application.LoadLevel("campaign3");
			else if (PlayerPrefs.GetInt("lvl14") == 1)
				Application.LoadLevel("campaign2");
			else
				Application.LoadLevel("campaign");
			break;
		case "custom":
			Completed.SoundManager.instance.RandomizeSfx (buttonSound1);
			Application.LoadLevel("game_config");
			break;
		case "youtube":
			Completed.SoundManager.instance.RandomizeSfx (buttonSound1);
			Application.OpenURL("https://video.example/channel/studio-channel");
			break;
		case "twitter":
			Completed.SoundManager.instance.RandomizeSfx (buttonSound1);
			Application.OpenURL("https://social.example/studio-mobile");
			break;
		case "google":
			Completed.SoundManager.instance.RandomizeSfx (buttonSound1);
			Application.OpenURL("https://community.example/studio-page");
			break;
		case "exit":
			Application.Quit();
			break;
		}
	}
}
