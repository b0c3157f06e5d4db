/*
 * On click, opens one of three external profile pages, chosen by type 1, 2 or 3. Any other type
 * does nothing.
 */
using UnityEngine;

public class FollowStudio : MonoBehaviour 
{
	public int type;

	void Start () 
	{
	}

	void Update () 
	{
	}

	void OnMouseUp()
	{
		if (type == 1) {
			Application.OpenURL("https://twitter.com/ExampleStudio");
		}else if (type == 2) {
			Application.OpenURL("https://plus.google.com/EXAMPLE_PROFILE_ID");	
		}else if (type == 3) {
			Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");	
		}
	}
}
