/*
 * On click, lvlNr picks the action. A value of -2 plays the exit sound, destroys the parent popup
 * and opens the store page. A value of 0 only closes the popup. Any other value loads the scene
 * "lvl" + lvlNr.
 */
using UnityEngine;
using Completed;

public class ExitButton : MonoBehaviour 
{
	public int lvlNr;
	public AudioClip startSound1;
	public AudioClip exitSound1;
	
	void Start () 
	{
	}

	void Update () 
	{
	}

	void OnMouseUp()
	{
		if (lvlNr == -2) {
			SoundManager.instance.RandomizeSfx (exitSound1);
			Destroy(this.transform.parent.gameObject);
			Application.OpenURL("market://details?id=com.example.studiogame");
		}else if (lvlNr == 0) {
			SoundManager.instance.RandomizeSfx (exitSound1);
			Destroy(this.transform.parent.gameObject);
		}else {
			SoundManager.instance.RandomizeSfx (startSound1);
			Application.LoadLevel("lvl" + lvlNr);
		}
	}
}
