/*
 * Plays the end-of-hole sequence when an object whose name starts with "Player" hits this target.
 * Start caches managers, GUI controllers and camera effects, picking scoreboard pieces by
 * msm.gameMode. Mode 1 uses ScoreboardController, mode 2 uses ScoreboardTimedController and
 * TimeManager, and mode 3 uses PracticeManager. A hit sets lm.levelComplete and starts EndSequence
 * in modes 1 and 2, or EndSequenceZen in mode 3. Each sequence spawns the hit particle, plays
 * sounds, waits, then blurs the background and slides a panel in.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.ImageEffects;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class HitTarget : MonoBehaviour {

	// Components
	private SoundManager sndMan;
	private ScoreManager scoreMan;
	private TimeManager timMan;
	private LevelManager lm;
	private MySceneManager msm;
	private PracticeManager pracMan;
	private GameGUIController scoreboard;
	private PracticeGUIController pracBtns;
	private ScoreboardController sc;
	private ScoreboardTimedController stc;
	private GameTimeManager gtm;

	private GameObject tarPar;

	private ResultController result;

	private GameObject[] gui;

	private Camera cam;
	private BlurOptimized blur;
	private PerlinShake ps;

	private GameObject liveScore;
	private GameObject nextB;
	private GameObject coursesB;
	private GameObject restartB;

	private string playsPref;

	private void Start () {
		msm = FindObjectOfType<MySceneManager>();
		sndMan = FindObjectOfType<SoundManager>();
		scoreMan = FindObjectOfType<ScoreManager>();
		lm = FindObjectOfType<LevelManager>();
		scoreboard = FindObjectOfType<GameGUIController>();
		pracBtns = FindObjectOfType<PracticeGUIController>();
		gtm = FindObjectOfType<GameTimeManager>();
		// Only the branch for the current mode fills its fields, so the other mode-specific
		// references stay null. Later code reads them only under the same mode checks.
		if (msm.gameMode == 1) {
			sc = FindObjectOfType<ScoreboardController>();
			liveScore = sc.liveScoreText.gameObject;
			nextB = sc.nextB;
			coursesB = sc.coursesB;
			restartB = sc.restartB;
		} else if (msm.gameMode == 2) {
			stc = FindObjectOfType<ScoreboardTimedController>();
			timMan = FindObjectOfType<TimeManager>();
			liveScore = stc.liveScoreText.gameObject;
			nextB = stc.nextB;
			coursesB = stc.coursesB;
			restartB = stc.restartB;
		} else if (msm.gameMode == 3) {
			pracMan = FindObjectOfType<PracticeManager>();
			// Parks the practice buttons far below the view; EndSequenceZen later tweens them up
			// to y -300.
			pracBtns.GetComponent<RectTransform>().localPosition = new Vector2(0, -2200);
		}

		cam = FindObjectOfType<Camera>();
		ps = cam.GetComponent<PerlinShake>();
		blur = cam.GetComponent<BlurOptimized>();
		// The blur stays off during play and is switched on only when a hole ends.
		blur.enabled = false;
		// Particle system
		tarPar = Resources.Load("TargetParticle") as GameObject;
		// Result
		result = GameObject.Find("Canvas/ResultUI").GetComponent<ResultController>();
	}

	void OnCollisionEnter2D (Collision2D col) {
		// Check certain other object hit target
		if (col.gameObject.name.StartsWith("Player") && !lm.levelComplete) {
			// Stop more collisions
			lm.levelComplete = true;
			// Only hard hits, with a relative speed above 20 units per second, shake the camera.
			if (col.relativeVelocity.magnitude > 20) {
				ps.PlayShake();
			}
			if (msm.gameMode == 1 || msm.gameMode == 2) {
				gtm.EnableNormalSpeed();
				StartCoroutine(EndSequence());
			} else if (msm.gameMode == 3) {
				StartCoroutine(EndSequenceZen());
			}
		}
	}

	IEnumerator EndSequenceZen () {
		// Hit effect
		Instantiate(tarPar, transform.position, transform.rotation);
		
		// Show result
		result.enableObject();

		sndMan.PlayPing(1f);

		// A score of exactly 1 counts as a perfect and extends the count shown in perfectsText;
		// any other score resets the count to zero.
		if (scoreMan.score == 1) {
			pracMan.perfectCount ++;

			scoreMan.perfectsText.text = pracMan.perfectCount.ToString();

			LeanTween.scaleX(scoreMan.perfectsText.gameObject, 1.3f, 0.15f).setEase(LeanTweenType.easeInOutBounce).setLoopPingPong(1).setIgnoreTimeScale(true);
			LeanTween.scaleY(scoreMan.perfectsText.gameObject, 1.3f, 0.15f).setEase(LeanTweenType.easeInOutBounce).setLoopPingPong(1).setIgnoreTimeScale(true);
		} else {
			pracMan.perfectCount = 0;
		}

		// Wait, then show gui
		if (gtm.currentSpeed == 1) {
			yield return new WaitForSeconds (0.4f);
		} else if (gtm.currentSpeed == 2) {
			yield return new WaitForSeconds (0.8f);
		}
		
		// levelComplete is checked again after the wait, so nothing is shown if it was cleared in
		// the meantime.
		if (lm.levelComplete) {
			// Below par plays the green sound, above par red, and par itself white; for example,
			// score 3 against par 4 is green.
			if (scoreMan.score < scoreMan.parScore) {
				sndMan.PlayGreen();
			} else if (scoreMan.score > scoreMan.parScore) {
				sndMan.PlayRed();
			} else {
				sndMan.PlayWhite();
			}

			// Blur game background
			blur.enabled = true;
			LeanTween.move(pracBtns.gameObject.GetComponent<RectTransform>(), new Vector3(0f, -300, 0f), 0.6f).setEase(LeanTweenType.easeOutQuint).setIgnoreTimeScale(true);
			lm.sbShowing = true;
		}
	}

	IEnumerator EndSequence () {
		// Hit effect
		Instantiate(tarPar, transform.position, transform.rotation);
		
		// Show result
		result.enableObject();
		
		sndMan.PlayPing(1f);

		// The play count is updated only on hole 9, and only in modes 1 and 2 because mode 3 never
		// starts this coroutine.
		if (scoreMan.currentHole == 9) {
			UpdatePlayCount();
		}

		// Wait, then show gui
		if (msm.gameMode == 1) {
			yield return new WaitForSeconds(1.2f);
		} else if (msm.gameMode == 2) {
			// Mode 2 writes the final level time to the timer text and stores best times before
			// the wait. The course best is updated only on hole 9.
			timMan.formattedTime = timMan.FloatTimeToString(timMan.levelTime);
			timMan.timerText.text = timMan.formattedTime;
			
			lm.UpdateCurrentHole();
			lm.StoreBestTime();
			if (scoreMan.currentHole == 9) {
				lm.UpdateCourseBestTime();
			}

			yield return new WaitForSeconds (1.2f);
		}

		if (lm.levelComplete) {
			// Blur game background
			blur.enabled = true;
			lm.sbShowing = true;
			// Disables result UI
			result.disableObject();
			// Disable tip if there is any
			if (FindObjectOfType<TipManager>() != null) {
				FindObjectOfType<TipManager>().DisableTip();
			}

			LeanTween.move(scoreboard.gameObject.GetComponent<RectTransform>(), new Vector3(0f, -20f, 0f), 0.6f).setEase(LeanTweenType.easeOutQuint).setIgnoreTimeScale(true);

			if (msm.gameMode == 1) {
				if (scoreMan.score < scoreMan.parScore) {
					sndMan.PlayGreen();
				} else if (scoreMan.score > scoreMan.parScore) {
					sndMan.PlayRed();
				} else {
					sndMan.PlayWhite();
				}
			} else if (msm.gameMode == 2) {
				// Mode 2 picks the sound from the result controller's colour string instead of
				// comparing the score to par.
				if (result.resultCol == "green") {
					sndMan.PlayGreen();
				} else if (result.resultCol == "red") {
					sndMan.PlayRed();
				} else {
					sndMan.PlayWhite ();
				}
			}

			// Holes other than 9 pulse the live score and the Next button. Hole 9 plays the
			// completion sound 1.1 s later and scales in Restart, then Courses, at 0.3 s and 0.6
			// s.
			if (scoreMan.currentHole != 9) {
				LeanTween.scaleX(liveScore, 1.3f, 0.22f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong(1).setDelay(0.18f);
				LeanTween.scaleY(liveScore, 1.3f, 0.22f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong(1).setDelay(0.18f);
				LeanTween.scaleX(nextB, 1.04f, 0.8f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong(0).setDelay(0.3f);
				LeanTween.scaleY(nextB, 1.04f, 0.8f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong(0).setDelay(0.3f);
			} else if (scoreMan.currentHole == 9) {
				StartCoroutine(CompleteAudio());
				LeanTween.scaleX(liveScore, 1.1f, 0.6f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong(0).setDelay(0.18f);
				LeanTween.scaleY(liveScore, 1.1f, 0.6f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong(0).setDelay(0.18f);
				LeanTween.scaleX(restartB, 1, 0.6f).setEase(LeanTweenType.easeOutBack).setDelay(0.3f);
				LeanTween.scaleY(restartB, 1, 0.6f).setEase(LeanTweenType.easeOutBack).setDelay(0.3f);
				LeanTween.scaleX(coursesB, 1, 0.6f).setEase(LeanTweenType.easeOutBack).setDelay(0.6f);
				LeanTween.scaleY(coursesB, 1, 0.6f).setEase(LeanTweenType.easeOutBack).setDelay(0.6f);
			}
		}
	}

	IEnumerator CompleteAudio () {
		yield return new WaitForSeconds(1.1f);
		sndMan.PlayComplete();
	}

	void UpdatePlayCount () {
		// Once hasUpdatedPlayCountPref is set, later calls change nothing while it stays true.
		if (!ObscuredPrefs.GetBool("hasUpdatedPlayCountPref")) {
			Scene currentScene = SceneManager.GetActiveScene();
			string sceneName = currentScene.name;
			// The course id is the scene name up to the first hyphen. A scene named 3-9 gives
			// playsCourse3ClassicPref in mode 1 and playsCourse3Pref in mode 2.
			string[] separatedNames = sceneName.Split('-');

			if (msm.gameMode == 1) {
				playsPref = "playsCourse" + separatedNames[0] + "ClassicPref";
			} else if (msm.gameMode == 2) {
				playsPref = "playsCourse" + separatedNames[0] + "Pref";
			}

			if (ObscuredPrefs.HasKey(playsPref)) {
				// Already played, add to count
				int currentPlays = ObscuredPrefs.GetInt(playsPref);
				ObscuredPrefs.SetInt(playsPref, currentPlays + 1);
			} else {
				// Not played yet, create and save pref
				ObscuredPrefs.SetInt(playsPref, 1);
			}

			if (msm.gameMode == 1) {
				// Set value of play count in the scoreboard
				sc.playsNum.text = ObscuredPrefs.GetInt(playsPref).ToString("N0");
			} else if (msm.gameMode == 2) {
				stc.playsNum.text = ObscuredPrefs.GetInt(playsPref).ToString("N0");
			}

			ObscuredPrefs.SetBool("hasUpdatedPlayCountPref", true);
		}
	}
}
