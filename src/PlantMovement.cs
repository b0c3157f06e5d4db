/*
 * Holds the shared drift speeds read by PlantMovement2. A button sets 0.02 per frame on one axis
 * and starts a 20-frame timer, after which Update zeroes both speeds.
 */
using UnityEngine;

public class PlantMovement : MonoBehaviour 
{

	public float ySpeed;
	public float xSpeed;
	int i;

	void Start () 
	{
	}

	void Update () 
	{
		if (i > 0)
			i--;
		else
		{
			ySpeed = 0;
			xSpeed = 0;
		}
	}

	public void ButtonController(string button)
	{
		switch (button) 
		{
		case "vertical_positive":
			ySpeed = 0.02f;
			i = 20;
			break;

		case "vertical_negative":
			ySpeed = -0.02f;
			i = 20;
			break;

		case "horizontal_pos":
			xSpeed = 0.02f;
			i = 20; 
			break;
		}
	}
}
