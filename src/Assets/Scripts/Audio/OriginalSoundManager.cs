/*
 * Keeps one persistent sound player that loads eight short clips into a native Android audio pool
 * and plays them on request. Every play method is guarded by the isMuted flag. Awake keeps a
 * single instance, loads the clips and restores both mute flags from obscured preferences, saving
 * false for any key not yet stored. The two toggles flip a flag and save it at once; the music
 * toggle also stops, or restarts and fades in, the menu music source of the MusicManager found at
 * start.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class OriginalSoundManager : MonoBehaviour {
	
	/// <summary>
	/// Handles returned by AndroidNativeAudio.load in Awake; each play method passes its handle
	/// back to play.
	/// </summary>
	int clickID;
	int pingID;
	int jumpID;
	int respawnID;
	int greenID;
	int whiteID;
	int redID;
	int completeID;
	
	public bool isMuted;
	public bool musicIsMuted;
	
	MusicManager muMan;
	
	/// <summary>
	/// Set by the first instance to wake. A later copy destroys its own GameObject and returns
	/// before loading clips, so the pool is built only once.
	/// </summary>
	public static OriginalSoundManager instance = null;
	
	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
			return;
		}
		
		DontDestroyOnLoad(gameObject);
		
		muMan = FindObjectOfType<MusicManager> ();
		
		//AUDIO CLIPS
		AndroidNativeAudio.makePool (3);
		clickID = AndroidNativeAudio.load ("ana_click.wav");
		pingID = AndroidNativeAudio.load ("ana_ping.wav"); 
		jumpID = AndroidNativeAudio.load ("ana_jump.wav"); 
		respawnID = AndroidNativeAudio.load ("ana_respawn.wav");
		greenID = AndroidNativeAudio.load ("ana_green.wav");
		whiteID = AndroidNativeAudio.load ("ana_white.wav");
		redID = AndroidNativeAudio.load ("ana_red.wav");
		completeID = AndroidNativeAudio.load ("ana_complete.wav");
		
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
	
	public void PlayGreen () {
		if (isMuted == false) {
			// Picks a new volume between 0.4 and 0.45 on each call. White, red and complete use
			// the same range, click plays quieter and respawn louder.
			float randVol = Random.Range(0.4f, 0.45f);
			AndroidNativeAudio.play (greenID, randVol);
		}
	}
	
	public void PlayWhite () {
		if (isMuted == false) {
			float randVol = Random.Range(0.4f, 0.45f);
			AndroidNativeAudio.play (whiteID, randVol);
		}
	}
	
	public void PlayRed () {
		if (isMuted == false) {
			float randVol = Random.Range(0.4f, 0.45f);
			AndroidNativeAudio.play (redID, randVol);
		}
	}
	
	public void PlayComplete () {
		if (isMuted == false) {
			float randVol = Random.Range(0.4f, 0.45f);
			AndroidNativeAudio.play (completeID, randVol);
		}
	}
	
	public void PlayClick () {
		if (isMuted == false) {
			float randVol = Random.Range(0.2f, 0.25f);
			AndroidNativeAudio.play (clickID, randVol);
		}
	}
	
	public void PlayPing (float vol) {
		if (isMuted == false) {
			AndroidNativeAudio.play (pingID, vol, -1f, 100);
		}
	}
	
	public void PlayRespawn () {
		if (isMuted == false) {
			float randVol = Random.Range(0.7f, 0.8f);
			AndroidNativeAudio.play (respawnID, randVol);
		}
	}
	
	public void PlayJump (float vol) {
		if (isMuted == false) {
			AndroidNativeAudio.play (jumpID, vol);
		}
	}
	
	/// <summary>
	/// Toggles the sound flag rather than only muting. The click plays only after unmuting, since
	/// PlayClick does nothing while isMuted is true.
	/// </summary>
	public void muteAll (){
		if (isMuted == false) {
			isMuted = true;
			ObscuredPrefs.SetBool ("isMutedPref", isMuted);
		} else {
			isMuted = false;
			ObscuredPrefs.SetBool ("isMutedPref", isMuted);
			PlayClick();
		}
	}
	
	public void muteMusic (){
		if (isMuted == false) {
			PlayClick();
		}
		
		if (musicIsMuted == false) {
			musicIsMuted = true;
			ObscuredPrefs.SetBool ("musicIsMutedPref", musicIsMuted);
			
			// Music is held apart from isMuted. Muting music stops auMenu, and unmuting plays it
			// and runs the MusicManager fade-in coroutine on this object.
			muMan.auMenu.Stop ();
			
		} else {
			musicIsMuted = false;
			ObscuredPrefs.SetBool ("musicIsMutedPref", musicIsMuted);
			
			muMan.auMenu.Play ();
			StartCoroutine (muMan.FadeInMusic (muMan.auMenu));
		}
		
	}
}
