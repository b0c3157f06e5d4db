/*
 * Immediate-mode GUI that shows the localized greeting in the centre of the screen and three flag
 * buttons down the left edge, each switching LocalizationManager to its language. Start selects
 * ES.
 */
using UnityEngine;

public class GUITest : MonoBehaviour
{
	public Texture EN;
	public Texture ES;
	public Texture FR;

	void Start()
	{
		LocalizationManager.instance.SetLang ("ES");
	}

	void OnGUI()
	{
		// GetWord runs on every OnGUI call, so the label follows a language change at once.
		GUI.Label(new Rect(Screen.width/2-64, Screen.height/2-16, 128,32), LocalizationManager.instance.GetWord ("Hello"));

		if (GUI.Button (new Rect (8, 8, 96, 64), EN)) 
		{
				LocalizationManager.instance.SetLang ("EN");
		}

		if (GUI.Button (new Rect (8, 80, 96, 64), ES)) 
		{
			LocalizationManager.instance.SetLang ("ES");
		}

		if (GUI.Button (new Rect (8, 152, 96, 64), FR)) 
		{
			LocalizationManager.instance.SetLang ("FR");
		}
	}
}
