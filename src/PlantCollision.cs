/*
 * Drives one plant. Awake finds the GameController, and Start adds the plant to the spawn
 * statistics and shows its best temperature on the label. Collisions with the other side wear down
 * health, while Update grows the plant, splits it into two and may let it rot in poor water. Layer
 * 9 marks the player's side. OnDestroy books every removal as a loss, including a split or a rot.
 */
using UnityEngine;

public class PlantCollision : MonoBehaviour 
{
	private float grow;
	public string PlantName;

	public GameObject plant;
	public int health;
	public int partTime;
	public int scoreValue;

	private GameController gameController;
	private int temperature;
	public int optiTemperature;
	public GameObject plantTempLabel;
	public GameObject clay;

	AudioClip destroySound1;
	AudioClip destroySound2;
	AudioClip destroySound3;

		void Start ()
		{
		destroySound1 = Resources.Load<AudioClip>("Sounds/FootstepGrass01");
		destroySound2 = Resources.Load<AudioClip>("Sounds/FootstepGrass02");
		destroySound3 = Resources.Load<AudioClip>("Sounds/FootstepGrass03");

		plantTempLabel.GetComponent<TextMesh> ().text = optiTemperature + "°C";

			if (gameObject.layer == 9)
			{
				gameController.resultPlayerSpawn += 1;
				gameController.tempPlayerAccumulation += optiTemperature;
			}
			else
			{
				gameController.resultEnemySpawn += 1;
			}
		}

		void Awake ()
		{
			transform.localScale = new Vector3 (1, 1, 1);

			GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
			if (gameControllerObject != null)
			{
				gameController = gameControllerObject.GetComponent <GameController> ();
			}
			if (gameController == null)
			{
				Debug.Log ("Cannot find 'GameController' script");
			}

			// Awake runs before Start, so gameController is already set when Start and Update use
			// it.
			temperature = gameController.temperature;
		}

		// Plant OnCollision
		void OnCollisionEnter2D(Collision2D other)
		{
		// Border-tagged objects and plants on the same layer leave health untouched.
		if (!other.gameObject.CompareTag("Border"))
			if (other.gameObject.layer != gameObject.layer) 
			{
				health -= 1;
				
				if (health <= 0) 
				{
					if (gameObject.layer == 9)
					{
					Completed.SoundManager.instance.RandomizeSfx (destroySound1, destroySound2, destroySound3);

					}

					// The flag is true for enemy plants.
					gameController.AddScore (scoreValue, (gameObject.layer != 9));
					
					Instantiate(clay, transform.position, Quaternion.identity);
					Destroy (gameObject);
				}
			}
		}

		// Hide plantTempLabel
		void Update ()
	{	
		// The temperature label shows only while the game is paused and not finished.
		if ((Time.timeScale == 0) && (gameController.finished == false))
						plantTempLabel.SetActive (true);
				else
						plantTempLabel.SetActive (false);
		
		temperature = gameController.temperature;

		// Both temperatures are ints, so the gap is divided by 4 in integer math. Within 3 degrees
		// the range is 0 and the test always passes. A gap of 8 gives a range of 0 to 2, passing
		// about half the frames, and wider gaps pass less often.
		if ((Random.Range (0f, Mathf.Abs (optiTemperature - temperature) / 4) < 1) && (Time.timeScale != 0))
		{
			if (grow < 100) 
			{
				// At 60 fps each passing frame adds about 0.01 to the scale and 1 to grow, so
				// growth stops after about 100 passing frames.
				transform.localScale += new Vector3 (0.01f, 0.01f, 0) * 60 * Time.deltaTime;
				grow += Time.deltaTime * 60;
			}

			else if (Random.Range (0, partTime) < 1)
			{
				// Once the plant is grown, each passing frame has a 1 in partTime chance to
				// replace it with two plants, 0.4 units to either side.
				Instantiate (plant, transform.position + new Vector3(0.4f, Random.Range (-0.2f, 0.2f), 0), Quaternion.Euler (0, 0, Random.Range (-90, 90)));
				Instantiate (plant, transform.position - new Vector3(0.4f, Random.Range (-0.2f, 0.2f), 0), Quaternion.Euler (0, 0, Random.Range (-90, 90)));
				Destroy (gameObject);
			}
		}

		// At quality 40 and 60 fps the product is 1600, so a plant rots on about 1 frame in 1600,
		// and lower quality raises the chance. At quality 0 the range is zero, so the second test
		// fails.
		if ((gameController.waterQuality <= 40) && (Time.timeScale != 0) && (Random.Range (0f, gameController.waterQuality *
			40 * 60 * Time.deltaTime) < 1) && (Random.Range (0f, gameController.waterQuality * 40 * 60 * Time.deltaTime) > 0)) 
		{
			Instantiate(clay, transform.position, Quaternion.identity);

			Destroy (gameObject);
		}
	}

	// For statistic of campaign
	void OnDestroy ()
	{
		// Runs on every destroy, so the player's temperature total drops by the same amount Start
		// added.
		if (gameObject.layer == 9) 
		{
			gameController.resultPlayerLose += 1;
			gameController.tempPlayerAccumulation -= optiTemperature;
		}
		else
		{
			gameController.resultEnemyLose += 1;
		}
	}
}
