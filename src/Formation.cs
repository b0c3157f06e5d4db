/*
 * Formation picker: plays a click, passes 0, 1 or 2 for Random, Linear or Triangle to the
 * persistent ConfigController, then loads the game scene, where the plants are placed.
 */
using UnityEngine;

public class Formation : MonoBehaviour
{
	private ConfigController configController;

	private AudioClip buttonSound1;

	// Use this for initialization
	void Start ()
	{
		buttonSound1 = Resources.Load<AudioClip> ("Sounds/GenericImpact05");
		GameObject go = GameObject.FindWithTag ("ConfigController");
		if (go != null) {
			configController = go.GetComponent<ConfigController> ();
		}
		if (configController == null) {
			UnityEngine.Debug.Log ("Cannot find 'ConfigController' script");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void chooseFormation (string button)
	{
		Completed.SoundManager.instance.RandomizeSfx (buttonSound1);
		switch (button) {
		case "Random":
			configController.setFormation (0);
			break;
		case "Linear":
			configController.setFormation (1);
			break;
		case "Triangle":
			configController.setFormation (2);
			break;
		}
		// The game scene loads for any button string; unmatched names leave the stored formation
		// unchanged.
		Application.LoadLevel ("game");
	}
}
