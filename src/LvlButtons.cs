/*
 * Campaign level marker: clicking it, or the next-part button, plays a random click and opens the
 * level panel prefab for lvlNumber, unless a CampLayer-tagged object already exists.
 */
using UnityEngine;

public class LvlButtons : MonoBehaviour {
	private GameObject layerObject;
	public GameObject layer;
	public int lvlNumber;
	public Material LvlShadow;
	public AudioClip sound1, sound2, sound3;

	// Use this for initialization
	void Start () {
		// Unlocks level 26 as soon as level 21 is flagged.
		if (PlayerPrefs.GetInt("lvl21") == 1 && PlayerPrefs.GetInt("lvl26") == 0) {
			PlayerPrefs.SetInt("lvl26", 1);
		}
		// Level 1 is always open; other levels look shadowed until their lvl key is nonzero, since
		// GetInt returns 0 for missing keys.
		if (lvlNumber > 1 && PlayerPrefs.GetInt("lvl"+lvlNumber) == 0) {
			gameObject.GetComponent<Renderer>().material = LvlShadow;
		}
	}

	// Update is called once per frame
	void Update () {
	}

	void OnMouseUp () {
		showLvlInfo();
	}

	public void OnNextPartButton() {
		if (checkLayer()) {
			Completed.SoundManager.instance.RandomizeSfx (sound1, sound2, sound3);
			layerObject = Instantiate(layer, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			layerObject.GetComponent<LayerController>().LvlNr = lvlNumber;
		}
	}

	private void showLvlInfo () {
		if (checkLayer()) {
			Completed.SoundManager.instance.RandomizeSfx (sound1, sound2, sound3);
			layerObject = Instantiate(layer, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			layerObject.GetComponent<LayerController>().LvlNr = lvlNumber;
		}
	}

	private bool checkLayer() {
		GameObject campLayer = GameObject.FindWithTag("CampLayer");
		if (campLayer == null) {
			return true;
		}
		return false;
	}
}
