/*
 * Shows a rating popup layer when the campaign menu scene starts, and turns menu button names into
 * scene loads with an exit sound. The PlayerPrefs key "rate" works as a step counter. It moves
 * from 0 to 1 once "lvl8" is 1, and from 1 to 2 once "lvl35" is 1. At 2 neither branch fires
 * again.
 */
using UnityEngine;
using Completed;

public class CampaignController : MonoBehaviour 
{
	public AudioClip exitSound1;
	public GameObject layer;
	private GameObject layerObject;
	
	void Start () {

		if (PlayerPrefs.GetInt("lvl8") == 1 && PlayerPrefs.GetInt("rate") == 0) {
			layerObject = Instantiate(layer, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			// LvlNr -2 makes the layer show the rating title and text. Its play button then closes
			// the popup and opens the store page.
			layerObject.GetComponent<LayerController> ().LvlNr = -2;
			PlayerPrefs.SetInt("rate",1);
		}else if (PlayerPrefs.GetInt("lvl35") == 1  && PlayerPrefs.GetInt("rate") == 1) {
			layerObject = Instantiate(layer, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			layerObject.GetComponent<LayerController> ().LvlNr = -2;
			PlayerPrefs.SetInt("rate",2);
		}
	}

	void Update () 
	{
	}

	public void ButtonController(string button)
	{
		switch (button)
		{
		case "back":
			SoundManager.instance.RandomizeSfx (exitSound1);
			Application.LoadLevel("start_scene");
			break;
		case "part2":
			SoundManager.instance.RandomizeSfx (exitSound1);
			Application.LoadLevel("campaign2");
			break;
		case "part1":
			SoundManager.instance.RandomizeSfx (exitSound1);
			Application.LoadLevel("campaign");
			break;
		case "part3":
			SoundManager.instance.RandomizeSfx (exitSound1);
			Application.LoadLevel("campaign3");
			break;
		}
	}
}
