/*
 * Moves an enemy plant left by xspeed per 60-fps frame, scaled by deltaTime, with a small vertical
 * wobble; movement stops while timeScale is zero.
 */
using UnityEngine;

public class EnemyPlantMovement : MonoBehaviour {
	public float xspeed = -0.015f;
	float vibrate;
	int i;
	
	// Use this for initialization
	void Start () {
		vibrate = UnityEngine.Random.Range(-0.01f, 0.01f);
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale != 0) {
			move();
		}
		i++;
		if (i%10 <= 4) vibrate = -vibrate;
	}
	
	private void move(){
		transform.position = new Vector3(transform.position.x + xspeed * Time.deltaTime * 60, transform.position.y + vibrate * Time.deltaTime * 60, transform.position.z);
	}
}
