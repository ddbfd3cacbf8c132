/*
 * Slides a scoreboard panel in and out with LeanTween and switches which Panel3 buttons are shown:
 * only ok while the player has it open, otherwise next, or courses and restart when the current
 * hole is 9. Start caches the scene objects every other method uses, so it must run first.
 * sbVisible records whether the panel is shown and decides what PlayerToggleScoreboard does.
 */
using UnityEngine;

public class ScoreboardManager : MonoBehaviour {

    private SoundManager sndMan;
	private ScoreManager sm;
	private LevelManager lm;
	private GameGUIController scoreboard;
	private PauseController pauCon;
	public bool sbVisible;
	private GameObject panel3,nxB,okB,coB,reB,sbIcon;

	void Start () {
		sbVisible = false;
        sndMan = FindObjectOfType<SoundManager>();
		scoreboard = FindObjectOfType<GameGUIController>();
		lm = FindObjectOfType<LevelManager>();
		pauCon = FindObjectOfType<PauseController>();
		sm = FindObjectOfType<ScoreManager>();

		panel3 = GameObject.Find("Canvas/Scoreboard/Panel3");
		nxB = panel3.transform.Find("nextBtn").gameObject;
		okB = panel3.transform.Find("okBtn").gameObject;
		coB = panel3.transform.Find("coursesBtn").gameObject;
		reB = panel3.transform.Find("restartBtn").gameObject;
		// The icon that pulses on each toggle is the object of the first ScoreboardManager found.
		sbIcon = FindObjectOfType<ScoreboardManager>().gameObject;

		okB.SetActive(false);

		if (sm.currentHole != 9) {
			coB.SetActive(false);
			reB.SetActive(false);
			nxB.SetActive(true);
		} else {
			coB.SetActive(true);
			reB.SetActive(true);
			nxB.SetActive(false);
		}
	}

	public void ShowScoreboard () {
		sbVisible = true;
		okB.SetActive(true);
		nxB.SetActive(false);
		coB.SetActive(false);
		reB.SetActive(false);

		// The tip is hidden while the scoreboard is up and turned back on in HideScoreboard.
		if (FindObjectOfType<TipManager> () != null) {
			FindObjectOfType<TipManager> ().DisableTip ();
		}

		// Ignoring time scale keeps the slide moving while the game is paused.
		LeanTween.move (scoreboard.gameObject.GetComponent<RectTransform>(), new Vector3 (0, -20, 0), 0.6f).setEase (LeanTweenType.easeOutQuint)
			.setIgnoreTimeScale(true);
	}

	public void HideScoreboard () {
		okB.SetActive(false);

		if (sm.currentHole != 9) {
			coB.SetActive(false);
			reB.SetActive(false);
			nxB.SetActive(true);
		} else {
			coB.SetActive(true);
			reB.SetActive(true);
			nxB.SetActive(false);
		}

		sbVisible = false;
		// A slide still running would keep moving the panel after the jump off screen, so it is
		// cancelled first.
		LeanTween.cancel(scoreboard.gameObject);
		scoreboard.GetComponent<RectTransform>().localPosition = new Vector2 (0,-1200);

		if (FindObjectOfType<TipManager> () != null) {
			FindObjectOfType<TipManager> ().EnableTip ();
		}
	}

	public void PlayerToggleScoreboard () {
		// Toggling does nothing once the level is complete.
		if (!lm.levelComplete) {
            sndMan.PlayClick();
			// Resetting scale to 1 before each pulse keeps quick repeated taps from growing the
			// icon.
			LeanTween.cancel(sbIcon);
			LeanTween.scaleX(sbIcon,1,0);
			LeanTween.scaleY(sbIcon,1,0);
			LeanTween.scaleX(sbIcon,1.2f,0.1f).setEase(LeanTweenType.easeSpring)
				.setLoopPingPong(1)
				.setIgnoreTimeScale(true);
			LeanTween.scaleY(sbIcon,1.2f,0.1f).setEase(LeanTweenType.easeSpring)
				.setLoopPingPong(1)
				.setIgnoreTimeScale(true);
			if (!sbVisible) {
				ShowScoreboard ();
				// A loop count of 0 makes the ok pulse repeat rather than run once.
				LeanTween.scaleX(okB,1.04f,0.8f).setEase(LeanTweenType.easeInOutSine)
					.setLoopPingPong(0)
					.setIgnoreTimeScale(true);
				LeanTween.scaleY(okB,1.04f,0.8f).setEase(LeanTweenType.easeInOutSine)
					.setLoopPingPong(0)
					.setIgnoreTimeScale(true);
			}
			else {
				HideScoreboard ();
			}
		}
	}

	public void HideAndContinue () {
        sndMan.PlayClick();
		// Stops the repeating ok-button pulse before unpausing.
		LeanTween.cancel(okB);
		pauCon.Unpause();
	}
}
