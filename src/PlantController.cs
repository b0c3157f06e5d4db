/*
 * Pushes player-side plants (layer 9) once per physics step, with a force from the horizontal and
 * vertical input axes scaled by moveForce. Other layers are not moved.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlantController : MonoBehaviour
{
    private Rigidbody2D myBody;
	public float moveForce = 2f;

    // Use this for initialization
    void Start()
    {
        myBody = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
		if (gameObject.layer == 9)
		{
			Vector2 newPosition = new Vector2(CrossPlatformInputManager.GetAxis("Horizontal"), CrossPlatformInputManager.GetAxis("Vertical")) * moveForce;
			myBody.AddForce(newPosition);
		}
    }
}
