/*
 * Runs the in-game pause menu. A pause button switches between paused and running, sliding a
 * column of instantiated buttons in from the left, and destroys them on resume. Start reads the
 * quick-reset preference, sets game speed for the current mode and builds the hidden buttons with
 * MakeMenu. Modes 1 and 2 get replay, course-select, home and scoreboard buttons, while mode 3
 * gets only home. Each resume destroys the buttons and calls MakeMenu again, so a fresh off-screen
 * set is ready for the next pause.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class PauseController : MonoBehaviour {
			
	SoundManager sndMan;
	GameTimeManager gtm;
	
	ObscuredBool devMode = false;
	
	/// <summary>
	/// Read from the quickResetsOn preference and false when unset. When true, the replay button
	/// stays on screen instead of sliding with the menu.
	/// </summary>
	bool quickResetsOn;
	/// <summary>
	/// Ensures MakeMenu creates the quick-reset replay button only once, since Unpause doesn't
	/// destroy it in that case.
	/// </summary>
	bool replayBtnMade;
	
	LevelManager lm;
	
	ScoreboardManager scm;
	
	MySceneManager msm;
	
	public ObscuredBool isPaused;
	
	/// <summary>
	/// rp, cs, sb and hb are replaced each time MakeMenu runs.
	/// </summary>
	GameObject rp, cs, sb, hb, nb;

	Canvas canvas;
	
	Camera cam;
	
	BlurOptimized blur;
	
	GameObject pBtn;
	
	Image pIcon, reIcon;
			
	Sprite muteIcon;
	Sprite unmuteIcon;
	
	// Use this for initialization
	void Start () {
		if (ObscuredPrefs.HasKey ("quickResetsOn")){
			quickResetsOn = ObscuredPrefs.GetBool ("quickResetsOn");
		} else {
			quickResetsOn = false;
		}
		
		sndMan = FindObjectOfType<SoundManager> ();
		lm = FindObjectOfType<LevelManager> ();
		msm = FindObjectOfType<MySceneManager> ();
		gtm = FindObjectOfType<GameTimeManager> ();
		
		cam = FindObjectOfType<Camera> ();
		blur = cam.GetComponent<BlurOptimized> ();
				
		pBtn = GameObject.Find ("Canvas/PauseButton");
		RectTransform pTrns = pBtn.GetComponent<RectTransform>();
		// Sets the pause button to 120 by 120. Its icon rests at 150/255 alpha and turns fully
		// opaque while paused.
		pTrns.sizeDelta = new Vector2 (120, 120);
		
		pIcon = GameObject.Find ("Canvas/PauseButton/pIcon").GetComponent<Image>();
		pIcon.color = new Color (1, 1, 1, (150.0f / 255.0f));
				
		canvas = FindObjectOfType<Canvas> ();
		
		isPaused = false;
		
		muteIcon = Resources.Load<Sprite> ("mute_icon");
		unmuteIcon = Resources.Load<Sprite> ("unmute_icon");
		SetMuteIcon ();
		
		if (devMode) {		
			nb = Instantiate(Resources.Load("NextButton")) as GameObject;
		
			nb.transform.SetParent (canvas.transform, false);
			nb.transform.position = new Vector3(transform.position.x + 150f, transform.position.y + 2, transform.position.z);
			nb.transform.rotation = transform.rotation;
		}
		
		if (msm.gameMode == 1 || msm.gameMode == 2) {
			gtm.EnableNormalSpeed(); //SET SPEED TO NORMAL
		} else if (msm.gameMode == 3) {
			gtm.EnablePracticeSpeed();
		}
		
		MakeMenu ();
		
		scm = FindObjectOfType<ScoreboardManager> ();
	}
	
	public void PauseMenu () {
		if (isPaused == false) {
			if (lm.levelComplete == true) {
				Destroy (sb);
			}
			
			// Cancels any running bounce and resets scale to 1 first, so rapid taps don't stack
			// the 1.2 scale. The ping-pong plays once and ignores time scale, so it still runs
			// while time is stopped.
			LeanTween.cancel (pBtn);
			LeanTween.scaleX (pBtn, 1f, 0);
			LeanTween.scaleY (pBtn, 1f, 0);
			
			LeanTween.scaleX (pBtn, 1.2f, 0.1f).setEase(LeanTweenType.easeSpring).setLoopPingPong(1).setIgnoreTimeScale(true);
			LeanTween.scaleY (pBtn, 1.2f, 0.1f).setEase(LeanTweenType.easeSpring).setLoopPingPong(1).setIgnoreTimeScale(true);
			
			pIcon.color = new Color (1, 1, 1, 1f);
			
			sndMan.PlayClick();
			
			isPaused = true;
			
			// Blur and stopping time apply only when the scoreboard isn't already showing; Unpause
			// checks the same flag before restoring speed.
			if (lm.sbShowing == false) {
				blur.enabled = true; //BLUR
				gtm.StopTime();
			}
			
			if (quickResetsOn == false) {
				if (msm.gameMode == 1 || msm.gameMode == 2) {
					// The buttons start 250 units left of this object (see MakeMenu) and move 250
					// right into view. Their durations are staggered, 0.3 for replay, 0.4 for
					// course select, 0.5 for home and 0.6 for scoreboard.
					LeanTween.move (rp, new Vector3 (rp.transform.position.x + 250, rp.transform.position.y, rp.transform.position.z), 0.3f).setEase(LeanTweenType.easeOutBack).setIgnoreTimeScale(true);
				}
			}
			
			if (msm.gameMode == 1 || msm.gameMode == 2) {
				reIcon = GameObject.Find ("Canvas/ReplayButton(Clone)/ReplayIcon").GetComponent<Image>();
				reIcon.color = new Color (1, 1, 1, 1f);
			}		
						
			LeanTween.move (hb, new Vector3 (hb.transform.position.x + 250, hb.transform.position.y, hb.transform.position.z), 0.5f).setEase(LeanTweenType.easeOutBack).setIgnoreTimeScale(true);
						
			if (msm.gameMode == 1 || msm.gameMode == 2) {
				LeanTween.move (cs, new Vector3 (cs.transform.position.x + 250, cs.transform.position.y, cs.transform.position.z), 0.4f).setEase(LeanTweenType.easeOutBack).setIgnoreTimeScale(true);
				LeanTween.move (sb, new Vector3 (sb.transform.position.x + 250, sb.transform.position.y, sb.transform.position.z), 0.6f).setEase(LeanTweenType.easeOutBack).setIgnoreTimeScale(true);
			}
		} else {
			sndMan.PlayClick();
			
			LeanTween.cancel (pBtn);
			LeanTween.scaleX (pBtn, 1f, 0);
			LeanTween.scaleY (pBtn, 1f, 0);
			
			LeanTween.scaleX (pBtn, 1.2f, 0.1f).setEase(LeanTweenType.easeSpring).setLoopPingPong(1).setIgnoreTimeScale(true);
			LeanTween.scaleY (pBtn, 1.2f, 0.1f).setEase(LeanTweenType.easeSpring).setLoopPingPong(1).setIgnoreTimeScale(true);
			
			Unpause();
						
		}
	}

	public void Unpause () {		
		if (lm.levelComplete == false) {
			if (msm.gameMode == 1 || msm.gameMode == 2) {
				scm.HideScoreboard ();
			}
		}
		
		// Restores speed the same way Start sets it: normal for modes 1 and 2, practice for mode
		// 3.
		if (lm.sbShowing == false) {
			blur.enabled = false;
			if (msm.gameMode == 1 || msm.gameMode == 2) {
				gtm.EnableNormalSpeed();
			} else if (msm.gameMode == 3) {
				gtm.EnablePracticeSpeed();
			}
		}
		
		pIcon.color = new Color (1, 1, 1, (150.0f / 255.0f));
		
		if (msm.gameMode == 1 || msm.gameMode == 2) {
			reIcon = GameObject.Find ("Canvas/ReplayButton(Clone)/ReplayIcon").GetComponent<Image>();
			reIcon.color = new Color (1, 1, 1, (150.0f / 255.0f));
		}
		
		// The quick-reset replay button is kept; only the sliding one is destroyed before MakeMenu
		// rebuilds the set.
		if (quickResetsOn == false) {
			if (msm.gameMode == 1 || msm.gameMode == 2) {
				Destroy (rp);
			}
		}
		
		if (msm.gameMode == 1 || msm.gameMode == 2) {
			Destroy (cs);
			Destroy (sb);
		}
		
		Destroy (hb);

		isPaused = false;
		
		MakeMenu ();
	}
	
	void SetMuteIcon () {
	  Image icon = GameObject.Find ("mIcon").GetComponent<Image>();
		
		if (sndMan.isMuted) {
			icon.sprite = muteIcon;
		} else {
			icon.sprite = unmuteIcon;
		}
	}
	
	void MakeMenu () {
		// Buttons stack below this object 140 units apart. In modes 1 and 2, replay is at 1 step,
		// course select at 2, home at 3 and scoreboard at 4; in mode 3, home takes the first slot.
		// Each starts 250 left of this object's x, except the quick-reset replay button, which
		// sits at x, already visible and dimmed.
		int btnDist = 140;
					
		if (msm.gameMode == 1 || msm.gameMode == 2) {
			if (quickResetsOn == false) {
				rp = Instantiate(Resources.Load("ReplayButton")) as GameObject;
			
				rp.transform.SetParent (canvas.transform, false);
				rp.transform.position = new Vector3(transform.position.x - 250f, transform.position.y - (1*btnDist), transform.position.z);
				rp.transform.rotation = transform.rotation;
			} else if (replayBtnMade == false) {
				rp = Instantiate(Resources.Load("ReplayButton")) as GameObject;
			
				rp.transform.SetParent (canvas.transform, false);
				rp.transform.position = new Vector3(transform.position.x, transform.position.y - (1*btnDist), transform.position.z);
				rp.transform.rotation = transform.rotation;
				
				// Found by its clone path under Canvas, the same path PauseMenu and Unpause use to
				// brighten and dim it.
				reIcon = GameObject.Find ("Canvas/ReplayButton(Clone)/ReplayIcon").GetComponent<Image>();
				reIcon.color = new Color (1, 1, 1, (150.0f / 255.0f));
				
				replayBtnMade = true;
			}
			
			cs = Instantiate(Resources.Load("CourseSelect")) as GameObject;
		
			cs.transform.SetParent (canvas.transform, false);
			cs.transform.position = new Vector3(transform.position.x - 250f, transform.position.y - (2*btnDist), transform.position.z);
			cs.transform.rotation = transform.rotation;
		}
							
		hb = Instantiate(Resources.Load("HomeButton")) as GameObject;
	
		hb.transform.SetParent (canvas.transform, false);
		if (msm.gameMode == 1 || msm.gameMode == 2) {
			hb.transform.position = new Vector3(transform.position.x - 250f, transform.position.y - (3*btnDist), transform.position.z);
		} else if (msm.gameMode == 3) {
			hb.transform.position = new Vector3(transform.position.x - 250f, transform.position.y - (1*btnDist), transform.position.z);
		}
		hb.transform.rotation = transform.rotation;
		
		if (msm.gameMode == 1 || msm.gameMode == 2) {
			sb = Instantiate(Resources.Load("ScoreboardButton")) as GameObject;
		
			sb.transform.SetParent (canvas.transform, false);
			sb.transform.position = new Vector3(transform.position.x - 250f, transform.position.y - (4*btnDist), transform.position.z);
			sb.transform.rotation = transform.rotation;
		}
	}
	
	
}
