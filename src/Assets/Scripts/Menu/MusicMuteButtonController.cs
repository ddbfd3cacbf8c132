/*
 * Menu button that toggles music through the SoundManager. It shows the music-stop sprite when
 * musicIsMuted is set and music-play otherwise, tinted with the camera background colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicMuteButtonController : MonoBehaviour {

	Camera cam;
	
	SoundManager sndMan;
	
	Image sndIcon;
	
	Sprite muteIcon;
	Sprite unmuteIcon;
	
	// Use this for initialization
	void Start () {
		cam = FindObjectOfType<Camera>();
		sndMan = FindObjectOfType<SoundManager> ();
		
		sndIcon = GameObject.Find ("musIcon").GetComponent<Image> ();
		muteIcon = Resources.Load<Sprite>("music-stop");
		unmuteIcon = Resources.Load<Sprite>("music-play");
		
		if (sndMan.musicIsMuted) {
			sndIcon.sprite = muteIcon;
		} else {
			sndIcon.sprite = unmuteIcon;
		}
		sndIcon.color = cam.backgroundColor;
	}

	public void MuteMusic (){
		// The sprite is chosen from musicIsMuted after the toggle, so it shows the state that
		// muteMusic leaves behind.
		sndMan.muteMusic();
				
		if (sndMan.musicIsMuted) {
			sndIcon.sprite = muteIcon;
		} else {
			sndIcon.sprite = unmuteIcon;
		}
		sndIcon.color = cam.backgroundColor;
	}
	
}
