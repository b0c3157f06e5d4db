/*
 * Moves the object on each unpaused frame by the PlantMovement speeds plus a small vertical
 * jitter. The speeds are scaled by deltaTime times 60, so they act per frame at 60 fps.
 */
using UnityEngine;

public class PlantMovement2 : MonoBehaviour 
{

	public GameObject MovementController;

	private float vibrate;
	int i;

	void Start ()
	{
		vibrate = Random.Range (-0.01f, 0.01f);
	}
	
	void Update () 
	{	
		if (Time.timeScale != 0)
			move ();

		i++;
		// The counter runs even while paused. The sign flips on five frames out of every ten, then
		// holds for the other five.
		if (i % 10 <= 4)
			vibrate = -vibrate;
	}

	void move()
	{
		transform.position = new Vector3 (transform.position.x + MovementController.GetComponent<PlantMovement>().xSpeed * Time.deltaTime * 60,
		                                 transform.position.y + vibrate * Time.deltaTime * 60 +
		                                  MovementController.GetComponent<PlantMovement>().ySpeed * Time.deltaTime * 60, transform.position.z);
	}
}
