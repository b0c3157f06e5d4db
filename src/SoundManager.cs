using UnityEngine;

namespace Completed
{
	/// <summary>
	/// Plays the music and the sound effects. The first scene holds it, and it lasts across loads.
	/// </summary>
	public class SoundManager : MonoBehaviour
	{
		public AudioSource efxSource;
		public AudioSource musicSource;
		public static SoundManager instance = null;

		void Awake ()
		{
			// Only one may exist: the one met when start_scene loads again destroys itself.
			if (instance == null)
				instance = this;
			else if (instance != this)
				Destroy (gameObject);
			DontDestroyOnLoad (gameObject);
		}

		/// <summary>
		/// Plays one of the clips, picked at random, on the effects source.
		/// </summary>
		public void RandomizeSfx (params AudioClip[] clips)
		{
			efxSource.clip = clips[Random.Range (0, clips.Length)];
			efxSource.Play ();
		}

		public void PlayEffects (AudioClip clip)
		{
			efxSource.clip = clip;
			efxSource.Play ();
		}
	}
}
