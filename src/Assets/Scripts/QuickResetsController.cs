/*
 * Shows and stores the quick-resets setting. Start reads the saved bool, which is off when no
 * value is saved, shows a tick or a cross to match, and tints the icon with the camera's
 * background colour. ToggleQuickResets flips the setting, swaps the sprite and saves the new value
 * right away.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class QuickResetsController : MonoBehaviour {

	Camera cam;

	Image qckIcon;
	Sprite offIcon, onIcon;
	
	bool quickResetsOn;

	void Start () {
		cam = FindObjectOfType<Camera>();

		if(ObscuredPrefs.HasKey("quickResetsOn")){
			quickResetsOn = ObscuredPrefs.GetBool("quickResetsOn");
		}
		else{
			quickResetsOn = false;
		}

		qckIcon = GameObject.Find("qckIcon").GetComponent<Image>();
		offIcon = Resources.Load<Sprite>("cross");
		onIcon = Resources.Load<Sprite>("tick");

		if(quickResetsOn){
			qckIcon.sprite = onIcon;
		}
		else{
			qckIcon.sprite = offIcon;
		}

		qckIcon.color = cam.backgroundColor;
	}

	public void ToggleQuickResets(){
		if(quickResetsOn == true){
			qckIcon.sprite = offIcon;
			quickResetsOn = false;
			ObscuredPrefs.SetBool("quickResetsOn", quickResetsOn);	
		}
		else{
			qckIcon.sprite = onIcon;
			quickResetsOn = true;
			ObscuredPrefs.SetBool("quickResetsOn", quickResetsOn);	
		}
	}

}
