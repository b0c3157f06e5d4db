using UnityEngine;

// Rotate item / effect
public class Rotate : MonoBehaviour 
{
	void Start () 
	{
	}

	void Update () 
	{
		// 0.2° per frame, not scaled by deltaTime, so it depends on frame rate and keeps turning
		// while paused.
		transform.Rotate (0, 0, 0.2f); // with speed = 0.2f
	}
}
