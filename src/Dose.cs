/*
 * A dose that rotates and drifts left with slight vertical drift while time runs; past x = -11.5
 * it spawns a replacement at x = 13 and destroys itself, keeping one in circulation.
 */
using UnityEngine;

public class Dose : MonoBehaviour {
	public GameObject dose;
	float rotation;
	float xSpeed, ySpeed;

	// Use this for initialization
	void Start () {
		rotation = UnityEngine.Random.Range(-0.1f, 0.1f);
		xSpeed = UnityEngine.Random.Range(0.01f, 0.05f);
		ySpeed = UnityEngine.Random.Range(-0.005f, 0.005f);
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale != 0) {
			transform.Rotate(0,0, rotation);
			transform.position = new Vector3 (transform.position.x - xSpeed * Time.deltaTime * 60, transform.position.y + ySpeed * Time.deltaTime * 60, transform.position.z);
		}
		if (transform.position.x < -11.5) {
			Instantiate(dose, new Vector3(13, UnityEngine.Random.Range(-1f, 1f), 0), Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
