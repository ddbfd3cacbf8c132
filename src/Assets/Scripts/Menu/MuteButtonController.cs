/*
 * Menu button for all sound. MuteAudio calls muteAll, then picks the mute or unmute sprite from
 * the resulting isMuted and tints the icon with the camera background colour; Start sets the same
 * icon once without toggling.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteButtonController : MonoBehaviour {

	Camera cam;
	
	SoundManager sndMan;
	
	Image sndIcon;
	
	Sprite muteIcon;
	Sprite unmuteIcon;
	
	// Use this for initialization
	void Start () {
		cam = FindObjectOfType<Camera>();
		sndMan = FindObjectOfType<SoundManager> ();
		
		sndIcon = GameObject.Find ("sndIcon").GetComponent<Image> ();
		muteIcon = Resources.Load<Sprite>("mute_icon");
		unmuteIcon = Resources.Load<Sprite>("unmute_icon");
		
		if (sndMan.isMuted) {
			sndIcon.sprite = muteIcon;
		} else {
			sndIcon.sprite = unmuteIcon;
		}
		sndIcon.color = cam.backgroundColor;
	}
	
	public void MuteAudio (){
		sndMan.muteAll();
		
		if (sndMan.isMuted) {
			sndIcon.sprite = muteIcon;
		} else {
			sndIcon.sprite = unmuteIcon;
		}
		sndIcon.color = cam.backgroundColor;
	}
	
}
