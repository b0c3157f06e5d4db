/*
 * Moves a cloud to the right with a random speed and scale. When it passes x=25 it spawns a fresh
 * cloud at x=-25 and destroys itself.
 */
using UnityEngine;

public class CloudMovement : MonoBehaviour 
{
	private float speedX;
	private float speedY;
	public GameObject cloud;
	private int i;

	void Start () {
		speedX = Random.Range (0.01f, 0.02f);
		speedY = Random.Range (0f, 0.002f);
		float plus = Random.Range (0f, 3f);
		transform.localScale = new Vector3 (1.0f + plus, 1.0f + plus, 1);
	}

	void Update () 
	{
		transform.position = new Vector3 (transform.position.x + speedX, transform.position.y + speedY, transform.position.z);
		i++;
		// i counts frames, so speedY changes sign at frames 100, 200 and so on, which makes the
		// cloud zig-zag up and down.
		if (i % 100 == 0) {
			speedY = -speedY;	
		}
		if (transform.position.x > 25) {
			Instantiate(cloud, new Vector3(-25 , (float) Random.Range(-10, 10), 0), Quaternion.Euler(0, 0, (float) Random.Range(-10, 10)));
			Destroy (this.gameObject);
		}
	}
}
