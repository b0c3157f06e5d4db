/*
 * Grows the object's x and y scale by a random 0.015 to 0.045 step each frame for 150 frames, then
 * shrinks it back and destroys it.
 */
using UnityEngine;
using System;

public class ClayEffect : MonoBehaviour {
	int i;
	float scale;
	bool grow = true;

	void Start () {
		scale = 0.015f + UnityEngine.Random.Range(0, 0.03f);
	}

	void Update () {
		if (grow) {
			transform.localScale += new Vector3(scale, scale, 0);
			i++;
			if (i>=150) {
				grow = false;
			}
		} else {
			transform.localScale -= new Vector3(scale, scale, 0);
			i--;
			if (i<=0) {
				Destroy(gameObject);
			}
		}
	}
}
