/*
 * Weather and water visuals used by GameController: each public method plays its sound through
 * SoundManager and spawns its prefab, the sun once and the others over a jittered grid.
 */
using UnityEngine;

public class Effects : MonoBehaviour {

	public GameObject snow, sun, water, clay;
	private AudioClip waterSound1, windSound3, sunSound1, claySound1;

	// Use this for initialization
	void Start () {
		waterSound1 = Resources.Load<AudioClip> ("Sounds/fish_01");
		windSound3 = Resources.Load<AudioClip> ("Sounds/Wind03");
		sunSound1 = Resources.Load<AudioClip> ("Sounds/MetalSlamSoft01");
		claySound1 = Resources.Load<AudioClip> ("Sounds/HayImpactLouder03");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void letItSnow() {
		Completed.SoundManager.instance.PlayEffects(windSound3);
		// x from -9 to 9 and y from -4 to 4 gives 19 × 9 = 171 snowflakes, each shifted up to 0.25
		// units.
		for (int i = -9; i <= 9; i++) {
			for (int j = -4; j <= 4; j++) {
				Instantiate(snow, new Vector3(i + UnityEngine.Random.Range(-0.25f, 0.25f),j + UnityEngine.Random.Range(-0.25f, 0.25f),0), Quaternion.Euler(0,0,UnityEngine.Random.Range(-90, 90)));
			}
		}
	}

	public void letItShine() {
		Completed.SoundManager.instance.PlayEffects(sunSound1);
		// The sun spawns at (-9, 4), the grid's top-left point.
		Instantiate(sun, new Vector3(-9, 4f,0), Quaternion.identity);
	}

	public void freshWater() {
		Completed.SoundManager.instance.PlayEffects(waterSound1);
		for (int i = -9; i <= 9; i++) {
			for (int j = -4; j <= 4; j++) {
				// Water pieces tilt only -5 to 4 degrees, while snow and clay take -90 to 89.
				Instantiate(water, new Vector3(i + UnityEngine.Random.Range(-0.25f, 0.25f), j + UnityEngine.Random.Range(-0.25f, 0.25f),0), Quaternion.Euler(0,0,UnityEngine.Random.Range(-5, 5)));
			}
		}
	}

	public void clayInWater() {
		Completed.SoundManager.instance.PlayEffects(claySound1);
		for (int i = -9; i <= 9; i++) {
			for (int j = -4; j <= 4; j++) {
				Instantiate(clay, new Vector3(i + UnityEngine.Random.Range(-0.25f, 0.25f),j + UnityEngine.Random.Range(-0.25f, 0.25f),0), Quaternion.Euler(0,0,UnityEngine.Random.Range(-90, 90)));
			}
		}
	}
}
