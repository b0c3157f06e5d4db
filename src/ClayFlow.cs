using UnityEngine;

public class ClayFlow : MonoBehaviour {
	public GameObject clay;
	float i;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Counts 60 per second, so a clay object spawns about every half second.
		i = i + 60 * Time.deltaTime;
		if (i >= 30) {
			i = 0;
			Instantiate(clay, transform.position + new Vector3(-0.6f, UnityEngine.Random.Range(-0.2f, 0.2f), 0), Quaternion.identity);
		}
	}
}
