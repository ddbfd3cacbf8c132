/*
 * Toggles all sound through the SoundManager and reloads the mute_icon or unmute_icon sprite on
 * the object named mIcon.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteController : MonoBehaviour {

	SoundManager sndMan;
	PauseController pCon;
	
	GameObject iconObject;
	Image iconImage;
	
	// Use this for initialization
	void Start () {
		sndMan = FindObjectOfType<SoundManager> ();
		
		iconObject = gameObject;
		iconImage = iconObject.GetComponent<Image>();
	}
	
	public void MuteAudio (){
		sndMan.muteAll();
		
		// This lookup replaces the Image cached in Start, so the icon that changes is mIcon and
		// may not be this object.
		iconObject = GameObject.Find ("mIcon");
		iconImage = iconObject.GetComponent<Image>();
				
		if (sndMan.isMuted) {
			iconImage.sprite = Resources.Load<Sprite> ("mute_icon");
		} else {
			iconImage.sprite = Resources.Load<Sprite> ("unmute_icon");
		}
	}
	
}
