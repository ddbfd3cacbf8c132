/*
 * Plays the game's sound effects through AndroidNativeAudio and keeps two saved on/off switches,
 * one for effects and one for menu music. One instance survives scene loads. Awake loads every
 * clip once and reads both switches from ObscuredPrefs. Each Play method checks isMuted before
 * playing at a fixed or slightly random volume. The toggles flip a switch, save it at once and,
 * for music, stop or restart the MusicManager's menu track.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SoundManager : MonoBehaviour
{
			public static SoundManager instance = null;
			private int clickID;
			private int pingID;
			private int jumpID;
			private int respawnID;
			private int greenID;
			private int whiteID;
			private int redID;
			private int completeID;
			public bool isMuted;
			public bool musicIsMuted;
			private MusicManager muMan;

			
			void Awake ()
			{

						// A later copy destroys itself and returns before loading clips or reading
						// prefs, so only the first instance holds the clip ids.
						if (instance == null) {
            			instance = this;
						} else if (instance != this) {
								Destroy (gameObject);
								return;
						}
						DontDestroyOnLoad (gameObject);

						// Looked up only once, here; muteMusic relies on this reference to stop
						// and restart the menu music.
						muMan = FindObjectOfType (typeof(MusicManager)) as MusicManager;

						// The pool is made before any load call, and the ids returned below are
						// what every Play method passes back.
						AndroidNativeAudio.makePool (3);

						clickID = AndroidNativeAudio.load ("ana_click.wav", false);
						pingID = AndroidNativeAudio.load ("ana_ping.wav", false);
						jumpID = AndroidNativeAudio.load ("ana_jump.wav", false);
						respawnID = AndroidNativeAudio.load ("ana_respawn.wav", false);
						greenID = AndroidNativeAudio.load ("ana_green.wav", false);
						whiteID = AndroidNativeAudio.load ("ana_white.wav", false);
						redID = AndroidNativeAudio.load ("ana_red.wav", false);
						completeID = AndroidNativeAudio.load ("ana_complete.wav", false);

						// On first run the key is absent, so the default false is written; after
						// that HasKey is true and the saved choice is read.
						if (ObscuredPrefs.HasKey ("isMutedPref")) {
								isMuted = ObscuredPrefs.GetBool ("isMutedPref");
						} else {
								isMuted = false;
								ObscuredPrefs.SetBool ("isMutedPref", isMuted);
						}
						if (ObscuredPrefs.HasKey ("musicIsMutedPref")) {
								musicIsMuted = ObscuredPrefs.GetBool ("musicIsMutedPref");
						} else {
								musicIsMuted = false;
								ObscuredPrefs.SetBool ("musicIsMutedPref", musicIsMuted);
						}
			}

			public void PlayClick ()
			{
						if (!isMuted) {
								// A small random spread between 0.2 and 0.25 keeps repeated clicks
								// from sounding identical.
								float volume = UnityEngine.Random.Range (0.2f, 0.25f);
								AndroidNativeAudio.play (clickID, volume, -1.0f, 1, 0, 1f);
						}
			}

			public void PlayJump (float vol)
			{
						if (!isMuted) {
								AndroidNativeAudio.play (jumpID, vol, -1.0f, 1, 0, 1f);
						}
			}

			public void PlayGreen ()
			{
						if (!isMuted) {
								float volume = UnityEngine.Random.Range (0.4f, 0.45f);
								AndroidNativeAudio.play (greenID, volume, -1.0f, 1, 0, 1f);
						}
			}

			public void PlayWhite ()
			{
						if (!isMuted) {
								float volume = UnityEngine.Random.Range (0.4f, 0.45f);
								AndroidNativeAudio.play (whiteID, volume, -1.0f, 1, 0, 1f);
						}
			}

			public void PlayRed ()
			{
						if (!isMuted) {
								float volume = UnityEngine.Random.Range (0.4f, 0.45f);
								AndroidNativeAudio.play (redID, volume, -1.0f, 1, 0, 1f);
						}
			}

			public void PlayComplete ()
			{
						if (!isMuted) {
								float volume = UnityEngine.Random.Range (0.4f, 0.45f);
								AndroidNativeAudio.play (completeID, volume, -1.0f, 1, 0, 1f);
						}
			}

			public void PlayPing (float vol)
			{
						if (!isMuted) {
								AndroidNativeAudio.play (pingID, vol, -1.0f, 100, 0, 1f);
						}
			}

			public void PlayRespawn ()
			{
						if (!isMuted) {
								float volume = UnityEngine.Random.Range (0.7f, 0.8f);
								AndroidNativeAudio.play (respawnID, volume, -1.0f, 1, 0, 1f);
						}
			}

			public void muteAll ()
			{
						if (!isMuted) {
								isMuted = true;
								ObscuredPrefs.SetBool ("isMutedPref", isMuted);
						} else {
								// isMuted is cleared before PlayClick, because PlayClick's own
								// isMuted check would otherwise drop the confirming click.
								isMuted = false;
								ObscuredPrefs.SetBool ("isMutedPref", isMuted);
								PlayClick ();
						}
			}

			public void muteMusic ()
			{
						// The click follows the effects switch, not the music one, so it sounds
						// whether music is being turned on or off.
						if (!isMuted) {
								PlayClick ();
						}
						if (!musicIsMuted) {
								musicIsMuted = true;
								ObscuredPrefs.SetBool ("musicIsMutedPref", musicIsMuted);
								muMan.auMenu.Stop ();
						} else {
								musicIsMuted = false;
								ObscuredPrefs.SetBool ("musicIsMutedPref", musicIsMuted);
								muMan.auMenu.Play ();
								// The fade-in coroutine is started on this persistent object
								// rather than on the MusicManager.
								StartCoroutine (muMan.FadeInMusic (muMan.auMenu));
						}
			}
}
