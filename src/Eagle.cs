/*
 * Flies an eagle along its facing direction while it turns. Past |x|>22 or |y|>13 it spawns a
 * replacement at x=-22 and destroys itself.
 */
using UnityEngine;

public class Eagle : MonoBehaviour 
{
	public GameObject eagle;
	private int i;
	private int rotate;

	void Start () {
		rotate = Random.Range (-450,450);
	}
	
	void Update () 
	{
		transform.Translate (Vector2.right * 0.01f);
		// A turn lasts |rotate| frames at rotate/2250 degrees per frame. For example, 450 gives
		// 0.2° for 450 frames, which is 90°.
		transform.Rotate(0, 0, rotate / 2250.0f);
		i++;
		if (i >= Mathf.Abs(rotate)) {
			rotate = Random.Range (-450,450);
			i = 0;
		}
		if (Mathf.Abs(transform.position.x) > 22.0f || Mathf.Abs(transform.position.y) > 13.0f) {
			Instantiate(eagle, new Vector3(-22 , (float) Random.Range(-10, 10), 0), Quaternion.Euler(0, 0, (float) Random.Range(-10, 10)));
			Destroy (this.gameObject);
		}
	}
}
