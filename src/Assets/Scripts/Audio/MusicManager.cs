/*
 * Plays the menu music from one object kept across scene loads: Awake lets only the first copy
 * claim the static instance, and Start starts the track and fades it in only when SoundManager
 * reports music unmuted.
 */
using System.Collections;
using UnityEngine;

public class MusicManager : MonoBehaviour {

	public AudioSource auMenu;

	public static MusicManager instance = null;

	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}

		DontDestroyOnLoad(gameObject);

		auMenu = GetComponent<AudioSource> ();
	}

	void Start () {
		SoundManager sndMan = FindObjectOfType<SoundManager> ();
		if (sndMan.musicIsMuted == false) {
			auMenu.Play ();
			StartCoroutine (FadeInMusic (auMenu));
		}
	}

	//Raises the volume from nothing to full over about a second.
	public IEnumerator FadeInMusic (AudioSource source) {
		source.volume = 0f;
		while (source.volume < 1f) {
			// Unscaled time keeps the fade going even while Time.timeScale is zero, and Mathf.Min
			// caps the last step so the loop ends at exactly 1.
			source.volume = Mathf.Min (1f, source.volume + Time.unscaledDeltaTime);
			yield return null;
		}
	}
}
