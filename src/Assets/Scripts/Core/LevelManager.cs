/*
 * Builds the UI for the current game mode and then resets, respawns and advances the player,
 * keeping per-hole scores and best times in ObscuredPrefs. Awake instantiates the canvas and
 * controllers prefabs chosen by msm.gameMode (1 Classic, 2 Timed, 3 Practice), so that Start can
 * find the scoreboard, practice and timer objects. RespawnPlayer and RestartScene both put the
 * player back at originalPos with zero velocity and a random rotation. Both then run
 * MakeControllable, which gives back input and the trail after short delays. In Timed mode,
 * StoreBestTime saves hole times and first bests, UpdateCurrentBest and UpdateCurrentHole write
 * them into the stc scoreboard, and UpdateCourseBestTime compares the course total.
 */
using System;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// These references are resolved with FindObjectOfType in Awake or Start. sc, stc, pracMan,
    /// timMan, scoreboard and pracBtns are only set in the modes that load them, so code that
    /// touches one of them has to run in that mode.
    /// </summary>
    private SoundManager sndMan;
    private ScoreManager scoreMan;
    private ThemeManager tm;
    private ResultController rc;
    private ScoreboardController sc;
    private ScoreboardTimedController stc;
    private PauseController pauCon;
    private MySceneManager msm;
    private TimeManager timMan;
    private PracticeManager pracMan;
    /// <summary>
    /// Filled only when at least one CrateController exists at Start; RestartScene repeats that
    /// existence check before it iterates.
    /// </summary>
    private CrateController[] crates;
    private GameGUIController scoreboard;
    private Camera cam;
    private PlayerController player;
    /// <summary>
    /// Captured once in Start from the player's spawn position; every respawn and restart moves the
    /// player back here.
    /// </summary>
    public Vector3 originalPos;
    private Rigidbody2D rb;

    /// <summary>
    /// Reset to false in Start and at each RestartScene.
    /// </summary>
    public bool levelComplete;
    public bool sbShowing;
    /// <summary>
    /// Goes false at the start of each respawn or restart and back to true when MakeControllable's
    /// first wait ends.
    /// </summary>
    public bool controllable;
    /// <summary>
    /// Respawn particle prefab; one copy is spawned at originalPos on each respawn and destroyed
    /// after 5 s.
    /// </summary>
    private GameObject rePar;
    private GameObject target;
    private GameObject canvas;
    private GameObject controllers;
    /// <summary>
    /// Set only in Practice mode (3).
    /// </summary>
    private PracticeGUIController pracBtns;
    /// <summary>
    /// Restart button on the Classic and Timed canvases; RestartScene punches its scale.
    /// </summary>
    private GameObject rIcon;

    // It's weird that I'm using Awake() here, but I need to Instantiate the 
    // canvas and controllers now, so that my stuff in Start() works properly.
    private void Awake()
    {
        // Every mode branch reads gameMode from this object, so MySceneManager must already be in
        // the scene when Awake runs.
        msm = FindObjectOfType<MySceneManager>();
        // Load Classic canvas
        if (msm.gameMode == 1)
        {
            canvas = (GameObject) Instantiate(Resources.Load("Canvases/CanvasClassic"));
            controllers = (GameObject) Instantiate(Resources.Load("Controllers/ControllersClassic"));
            sc = FindObjectOfType<ScoreboardController>();
        }
        // Load Timed canvas
        else if (msm.gameMode == 2)
        {
            canvas = (GameObject) Instantiate(Resources.Load("Canvases/CanvasTimed"));
            controllers = (GameObject) Instantiate(Resources.Load("Controllers/ControllersTimed"));
            stc = FindObjectOfType<ScoreboardTimedController>();
        }
        // Load Practice canvas
        else if (msm.gameMode == 3)
        {
            canvas = (GameObject) Instantiate(Resources.Load("Canvases/CanvasPractice"));
            controllers = (GameObject)Instantiate(Resources.Load("Controllers/ControllersPractice"));
            pracMan = FindObjectOfType<PracticeManager>();
        }
        // Instantiate names clones with a "(Clone)" suffix. The plain names keep lookups such as
        // "Canvas/IngameRestartButton" and "Canvas/ShotsUI" working.
        canvas.name = "Canvas";
        controllers.name = "Controllers";
        target = GameObject.Find("Target/disc");
        target.GetComponent<HitTarget>().enabled = true;
    }

    // Startup
    void Start()
    {
        sndMan = FindObjectOfType<SoundManager>();
        scoreMan = FindObjectOfType<ScoreManager>();
        
        if (msm.gameMode == 1)
        {
            // Only Classic zeroes the score on load; Timed and Practice keep whatever ScoreManager
            // already holds.
            scoreMan.score = 0;
        }
        tm = FindObjectOfType<ThemeManager>();
        player = FindObjectOfType<PlayerController>();
        originalPos = player.transform.position;
        rb = player.GetComponent<Rigidbody2D>();
        rePar = Resources.Load("RespawnParticle") as GameObject;
        // This changes the loaded prefab rather than a copy, so every respawn particle
        // instantiated later starts in the theme's currentSplash colour.
        rePar.GetComponent<ParticleSystem>().startColor = tm.currentSplash;
        levelComplete = false;
        sbShowing = false;
        controllable = true;
        
        if (msm.gameMode == 1 || msm.gameMode == 2)
        {
            scoreboard = FindObjectOfType<GameGUIController>();
            rIcon = GameObject.Find("Canvas/IngameRestartButton");
        }
        if (msm.gameMode == 3)
        {
            pracBtns = FindObjectOfType<PracticeGUIController>();
            // The practice buttons are parked at (0, -2200); RestartScene returns them to the same
            // spot.
            pracBtns.GetComponent<RectTransform>().localPosition = new Vector2(0, -2200f);
        }
        cam = FindObjectOfType<Camera>();
        cam.GetComponent<BlurOptimized>().enabled = false;
        FindObjectOfType<GradientManager>().SetCamera();
        FindObjectOfType<GradientManager>().SetGradient();
        rc = FindObjectOfType<ResultController>();
        pauCon = FindObjectOfType<PauseController>();
        if (msm.gameMode == 2)
        {
            timMan = FindObjectOfType<TimeManager>();
        }
        // TipManager is optional. It is looked up once to test for it and again to call EnableTip.
        if (FindObjectOfType<TipManager>() != null)
        {
            FindObjectOfType<TipManager>().EnableTip();
        }
        if (FindObjectOfType<CrateController>() != null)
        {
            crates = FindObjectsOfType<CrateController>();
        }
    }

    public void RespawnPlayer()
    {
        // The trail stays off until MakeControllable re-enables it, so the jump back to
        // originalPos draws no trail line.
        player.GetComponent<TrailRenderer>().enabled = false;
        controllable = false;
        sbShowing = false;
        sndMan.PlayRespawn();
        player.gameObject.SetActive(true);
        // Clearing linear and angular velocity stops the ball from carrying its old motion into
        // the respawn.
        rb.velocity = Vector3.zero;
        rb.angularVelocity = 0;
        player.transform.position = originalPos;
        // Random.Range with int arguments excludes the maximum, so the spawn rotation is a whole
        // number of degrees from 0 to 359.
        player.transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360));
        var p = Instantiate(rePar, originalPos, player.transform.rotation) as GameObject;
        Destroy(p, 5f);
        // Unlike RestartScene, this path leaves the crates, timer, scoreboard and stored scores
        // untouched.
        StartCoroutine(MakeControllable(.1f));
        if (msm.gameMode == 3)
        {
            // In Practice, a score of 1 or more dims the perfects counter to fadedGold.
            // RestartScene sets it back to myGold.
            if (scoreMan.score >= 1)
            {
                scoreMan.perfectsText.color = scoreMan.fadedGold;
            }
        }
    }

    /// <summary>
    /// Input returns after t seconds and the trail after a further mode-dependent wait. With t =
    /// 0.1, Classic and Timed re-enable the trail at 0.3 s and Practice at 0.22 s; any other mode
    /// re-enables it at 0.1 s.
    /// </summary>
    private IEnumerator MakeControllable(float t)
    {
        yield return new WaitForSeconds(t);
        controllable = true;
        if (msm.gameMode == 1 || msm.gameMode == 2)
        {
            // For whatever reason, the first shot is shaped like a triangle.
            // I don't know why.  So I'm making the trail disabled for the first shot.
            yield return new WaitForSeconds(.2f);
        }
        else if (msm.gameMode == 3)
        {
            yield return new WaitForSeconds(.12f);
        }
        
        player.GetComponent<TrailRenderer>().enabled = true;
    }

    /// <summary>
    /// Resets the whole hole for the current mode: crates, scoreboard tweens and labels, time
    /// scale, pause state and the stored Classic score. It then repeats RespawnPlayer's respawn
    /// steps and also resets the Timed clock.
    /// </summary>
    public void RestartScene()
    {
        // Reset the crates
        if (FindObjectOfType<CrateController>() != null)
        {
            foreach (CrateController crate in crates)
            {
                crate.ResetCrate();
            }
        }
        
        // Restart level, save in-game level
        player.GetComponent<TrailRenderer>().enabled = false;
        levelComplete = false;
        
        if (msm.gameMode == 1)
        {
            player.restartsFlashing = false;
            sbShowing = false;
            // Running tweens are cancelled and each element is snapped back to scale 1 with
            // zero-duration tweens, so an interrupted animation cannot leave a star or button half
            // scaled.
            LeanTween.cancel(scoreboard.gameObject);
            Time.timeScale = 1;
            LeanTween.cancel(sc.liveScoreText.gameObject);
            LeanTween.cancel(sc.starFull.gameObject);
            LeanTween.scaleX(sc.starFull.gameObject, 1, 0);
            LeanTween.scaleY(sc.starFull.gameObject, 1, 0);
            LeanTween.cancel(sc.nextB);
            LeanTween.scaleX(sc.nextB, 1, 0);
            LeanTween.scaleY(sc.nextB, 1, 0);
            LeanTween.scaleX(sc.okB, 1, 0);
            LeanTween.scaleY(sc.okB, 1, 0);
            LeanTween.scaleX(sc.liveScoreText.gameObject, 1, 0);
            LeanTween.scaleY(sc.liveScoreText.gameObject, 1, 0);
            sc.sbDone = false;
            sc.bestText.text = "best";
        }
        else if (msm.gameMode == 2)
        {
            sbShowing = false;
            LeanTween.cancel(scoreboard.gameObject);
            Time.timeScale = 1;
            stc.liveScoreText.color = Color.white;
            // Runs before the timer is reset further down. If the scene-specific best is lower, it
            // is copied into the per-hole key, into scoreMan.bestTime and into the scoreboard row.
            UpdateGenericBestTime();
            LeanTween.cancel(stc.liveScoreText.gameObject);
            LeanTween.cancel(stc.nextB);
            LeanTween.scaleX(stc.nextB, 1, 0);
            LeanTween.scaleY(stc.nextB, 1, 0);
            LeanTween.scaleX(stc.okB, 1, 0);
            LeanTween.scaleY(stc.okB, 1, 0);
            LeanTween.scaleX(stc.liveScoreText.gameObject, 1, 0);
            LeanTween.scaleY(stc.liveScoreText.gameObject, 1, 0);
            stc.sbDone = false;
            stc.bestText.text = "best";
        }
        else if (msm.gameMode == 3)
        {
            sbShowing = false;
            LeanTween.cancel(pracBtns.gameObject);
            pracBtns.GetComponent<RectTransform>().localPosition = new Vector2(0, -2200f);
            // Practice zeroes both the shot count and the perfect count and shows the zero shot
            // count in ShotsUI.
            scoreMan.score = 0;
            GameObject.Find("Canvas/ShotsUI").GetComponent<Text>().text = scoreMan.score.ToString();
            pracMan.perfectCount = 0;
            scoreMan.perfectsText.text = pracMan.perfectCount.ToString();
            if (pracMan.perfectCount == 0)
            {
                // With perfectCount at 0, the perfects text is blanked and returned to myGold,
                // which undoes the dimming done by RespawnPlayer.
                scoreMan.perfectsText.text = String.Empty;
                scoreMan.perfectsText.color = scoreMan.myGold;
            }
        }

        // Hides the result panel, turns the blur off, puts the scoreboard back at the y position
        // Start leaves it in, and unpauses.
        rc.disableObject();
        cam.GetComponent<BlurOptimized>().enabled = false;
        if (msm.gameMode == 1 || msm.gameMode == 2)
        {
            scoreboard.GetComponent<RectTransform>().localPosition = new Vector2(0, -2200f);
        }
        pauCon.Unpause();

        if (msm.gameMode == 1)
        {
            // The zeroed score is written to the slot for the current hole. For example,
            // currentHole 4 sets "score4Pref" to 0; a hole outside 1 to 9 stores nothing.
            scoreMan.score = 0;
            GameObject.Find("Canvas/ShotsUI").GetComponent<Text>().text = scoreMan.score.ToString();
            if (scoreMan.currentHole == 1)
            {
                ObscuredPrefs.SetInt("score1Pref", scoreMan.score);
            }
            else if (scoreMan.currentHole == 2)
            {
                ObscuredPrefs.SetInt("score2Pref", scoreMan.score);
            }
            else if (scoreMan.currentHole == 3)
            {
                ObscuredPrefs.SetInt("score3Pref", scoreMan.score);
            }
            else if (scoreMan.currentHole == 4)
            {
                ObscuredPrefs.SetInt("score4Pref", scoreMan.score);
            }
            else if (scoreMan.currentHole == 5)
            {
                ObscuredPrefs.SetInt("score5Pref", scoreMan.score);
            }
            else if (scoreMan.currentHole == 6)
            {
                ObscuredPrefs.SetInt("score6Pref", scoreMan.score);
            }
            else if (scoreMan.currentHole == 7)
            {
                ObscuredPrefs.SetInt("score7Pref", scoreMan.score);
            }
            else if (scoreMan.currentHole == 8)
            {
                ObscuredPrefs.SetInt("score8Pref", scoreMan.score);
            }
            else if (scoreMan.currentHole == 9)
            {
                ObscuredPrefs.SetInt("score9Pref", scoreMan.score);
            }
        }
        if (FindObjectOfType<TipManager>() != null)
        {
            FindObjectOfType<TipManager>().EnableTip();
        }
        
        // Respawn
        controllable = false;
        sndMan.PlayRespawn();
        
        // Do the Restart Icon punch
        if (msm.gameMode == 1 || msm.gameMode == 2)
        {
            // The icon is cancelled and snapped to scale 1, then grows to 1.2 over 0.1 s and
            // ping-pongs back once. It ignores Time.timeScale, so the punch plays whatever the
            // time scale is.
            LeanTween.cancel(rIcon);
            LeanTween.scaleX(rIcon, 1, 0);
            LeanTween.scaleY(rIcon, 1, 0);
            LeanTween.scaleX(rIcon, 1.2f, .1f).setEase(LeanTweenType.easeSpring).setLoopPingPong(1).setIgnoreTimeScale(true);
            LeanTween.scaleY(rIcon, 1.2f, .1f).setEase(LeanTweenType.easeSpring).setLoopPingPong(1).setIgnoreTimeScale(true);
        }
        
        player.gameObject.SetActive(true);
        rb.velocity = Vector3.zero;
        rb.angularVelocity = 0;
        player.transform.position = originalPos;
        player.transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360));
        var p = Instantiate(rePar, originalPos, player.transform.rotation) as GameObject;
        Destroy(p, 5f);
        
        // Reset the timer if timed mode
        if (msm.gameMode == 2)
        {
            timMan.Reset();
            // startingBest is refreshed from scoreMan.bestTime, which UpdateGenericBestTime may
            // have just lowered earlier in this method.
            timMan.startingBest = timMan.FloatTimeToHundreths(scoreMan.bestTime);
        }
        
        StartCoroutine(MakeControllable(.1f));
    }

    public void LoadNextHole()
    {
        sndMan.PlayClick();
        // The next hole number comes from scoreMan.currentHole, not from the scene name. Only the
        // part of the scene name before the first '-' is kept: with currentHole 3 and scene "A-3",
        // currentHolePref becomes 4 and "A-4" loads.
        var nextHole = scoreMan.currentHole + 1;
        ObscuredPrefs.SetInt("currentHolePref", nextHole);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name.Split('-')[0] + "-" + nextHole);
    }

    public void StoreBestTime()
    {
        // Storing level time
        if (scoreMan.currentHole == 1)
        {
            // This run's time is always written to the hole's slot, for holes 1 to 9, whether or
            // not it is a best.
            ObscuredPrefs.SetFloat("time1Pref", timMan.levelTime);
        }
        else if (scoreMan.currentHole == 2)
        {
            ObscuredPrefs.SetFloat("time2Pref", timMan.levelTime);
        }
        else if (scoreMan.currentHole == 3)
        {
            ObscuredPrefs.SetFloat("time3Pref", timMan.levelTime);
        }
        else if (scoreMan.currentHole == 4)
        {
            ObscuredPrefs.SetFloat("time4Pref", timMan.levelTime);
        }
        else if (scoreMan.currentHole == 5)
        {
            ObscuredPrefs.SetFloat("time5Pref", timMan.levelTime);
        }
        else if (scoreMan.currentHole == 6)
        {
            ObscuredPrefs.SetFloat("time6Pref", timMan.levelTime);
        }
        else if (scoreMan.currentHole == 7)
        {
            ObscuredPrefs.SetFloat("time7Pref", timMan.levelTime);
        }
        else if (scoreMan.currentHole == 8)
        {
            ObscuredPrefs.SetFloat("time8Pref", timMan.levelTime);
        }
        else if (scoreMan.currentHole == 9)
        {
            ObscuredPrefs.SetFloat("time9Pref", timMan.levelTime);
        }

        // First time beating
        // Individual
        var indPref = "bestTime" + msm.sceneName + "Pref";
        var pref = "bestTime" + scoreMan.currentHole + "Pref";
        
        // The first completion of this scene sets the scene key, the per-hole key
        // "bestTime<hole>Pref", scoreMan.bestTime and the scoreboard row. A later, strictly faster
        // run only lowers the scene key; the rest catches up in UpdateGenericBestTime on the next
        // RestartScene. For example, 12.5 stored and 11.0 run gives 11.0, while an equal time
        // changes nothing.
        if (!ObscuredPrefs.HasKey(indPref))
        {
            ObscuredPrefs.SetFloat(indPref, timMan.levelTime);
            scoreMan.bestTime = timMan.levelTime;
            ObscuredPrefs.SetFloat(pref, timMan.levelTime);
            UpdateCurrentBest();
        }
        // Subsequent times
        // Individual
        else if (timMan.levelTime < ObscuredPrefs.GetFloat(indPref))
        {
            ObscuredPrefs.SetFloat(indPref, timMan.levelTime);
        }
    }

    public void UpdateCourseBestTime()
    {
        var scene = SceneManager.GetActiveScene();
        var name = scene.name;
        var nameSplit = name.Split('-');
        // coursePref is keyed by the scene-name prefix. The comparison below uses only the single
        // overall key, and coursePref is written only when that overall best improves.
        var coursePref = "bestCourse" + nameSplit[0] + "TimePref";
        var overallCoursePref = "bestCourseTimePref";


        // With no overall best yet, the current total becomes the best and shows "new best!" in
        // green. Otherwise the total is compared with the overall best: 4800 against 5000 saves
        // 4800 in green, 5200 turns the text red, and 5000 leaves it white.
        if (!ObscuredPrefs.HasKey(overallCoursePref))
        {
            ObscuredPrefs.SetInt(overallCoursePref, stc.currentTotalTimeInts);
            ObscuredPrefs.SetInt(coursePref, stc.currentTotalTimeInts);
            stc.bestNum.text = timMan.IntHundrethsToString(stc.currentTotalTimeInts);
            stc.bestText.text = "new best!";
            stc.liveScoreText.color = stc.myGreen;
        }
        else
        {
            var currentBest = ObscuredPrefs.GetInt(overallCoursePref);
            var current = stc.currentTotalTimeInts;
            if (current < currentBest)
            {
                ObscuredPrefs.SetInt(overallCoursePref, stc.currentTotalTimeInts);
                ObscuredPrefs.SetInt(coursePref, stc.currentTotalTimeInts);
                stc.bestNum.text = timMan.IntHundrethsToString(stc.currentTotalTimeInts);
                stc.bestText.text = "new best!";
                stc.liveScoreText.color = stc.myGreen;
            }
            else if (current > currentBest)
            {
                stc.liveScoreText.color = stc.myRed;
            }
            else
            {
                stc.liveScoreText.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Copies a lower scene-specific best into the per-hole key, scoreMan.bestTime and the
    /// scoreboard row. For example, a scene key of 11.0 and a per-hole key of 12.5 makes the
    /// per-hole key and bestTime 11.0.
    /// </summary>
    private void UpdateGenericBestTime()
    {
        var indPref = "bestTime" + msm.sceneName + "Pref";
        var pref = "bestTime" + scoreMan.currentHole + "Pref";
        
        var indBest = ObscuredPrefs.GetFloat(indPref);
        var currentBest = ObscuredPrefs.GetFloat(pref);
        if (ObscuredPrefs.HasKey(indPref) && indBest < currentBest)
        {
            ObscuredPrefs.SetFloat(pref, indBest);
            ObscuredPrefs.SetFloat(indPref, indBest);
            scoreMan.bestTime = indBest;
            UpdateCurrentBest();
        }
    }

    // Note only call this if a new best time has been set!
    private void UpdateCurrentBest()
    {
        // The row is filled from timMan.levelTime rather than from the prefs, so the value shown
        // is the last run's time. AddUpRecordTimes then recomputes the totals.
        if (scoreMan.currentHole == 1)
        {
            stc.best1 = timMan.levelTime;
            stc.best1Text.text = timMan.FloatTimeToString(timMan.levelTime);
        }
        else if (scoreMan.currentHole == 2)
        {
            stc.best2 = timMan.levelTime;
            stc.best2Text.text = timMan.FloatTimeToString(timMan.levelTime);
        }
        else if (scoreMan.currentHole == 3)
        {
            stc.best3 = timMan.levelTime;
            stc.best3Text.text = timMan.FloatTimeToString(timMan.levelTime);
        }
        else if (scoreMan.currentHole == 4)
        {
            stc.best4 = timMan.levelTime;
            stc.best4Text.text = timMan.FloatTimeToString(timMan.levelTime);
        }
        else if (scoreMan.currentHole == 5)
        {
            stc.best5 = timMan.levelTime;
            stc.best5Text.text = timMan.FloatTimeToString(timMan.levelTime);
        }
        else if (scoreMan.currentHole == 6)
        {
            stc.best6 = timMan.levelTime;
            stc.best6Text.text = timMan.FloatTimeToString(timMan.levelTime);
        }
        else if (scoreMan.currentHole == 7)
        {
            stc.best7 = timMan.levelTime;
            stc.best7Text.text = timMan.FloatTimeToString(timMan.levelTime);
        }
        else if (scoreMan.currentHole == 8)
        {
            stc.best8 = timMan.levelTime;
            stc.best8Text.text = timMan.FloatTimeToString(timMan.levelTime);
        }
        else if (scoreMan.currentHole == 9)
        {
            stc.best9 = timMan.levelTime;
            stc.best9Text.text = timMan.FloatTimeToString(timMan.levelTime);
        }
        stc.AddUpRecordTimes();

    }

    public void UpdateCurrentHole()
    {
        // Colours the current hole's time row by comparing levelTime with scoreMan.bestTime, then
        // recomputes the totals with AddUpLevelTimes; a hole outside 1 to 9 only gets the total.
        if (scoreMan.currentHole == 1)
        {
            stc.changePlayedColor(stc.time1Text, timMan.levelTime, scoreMan.bestTime);
        }
        else if (scoreMan.currentHole == 2)
        {
            stc.changePlayedColor(stc.time2Text, timMan.levelTime, scoreMan.bestTime);
        }
        else if (scoreMan.currentHole == 3)
        {
            stc.changePlayedColor(stc.time3Text, timMan.levelTime, scoreMan.bestTime);
        }
        else if (scoreMan.currentHole == 4)
        {
            stc.changePlayedColor(stc.time4Text, timMan.levelTime, scoreMan.bestTime);
        }
        else if (scoreMan.currentHole == 5)
        {
            stc.changePlayedColor(stc.time5Text, timMan.levelTime, scoreMan.bestTime);
        }
        else if (scoreMan.currentHole == 6)
        {
            stc.changePlayedColor(stc.time6Text, timMan.levelTime, scoreMan.bestTime);
        }
        else if (scoreMan.currentHole == 7)
        {
            stc.changePlayedColor(stc.time7Text, timMan.levelTime, scoreMan.bestTime);
        }
        else if (scoreMan.currentHole == 8)
        {
            stc.changePlayedColor(stc.time8Text, timMan.levelTime, scoreMan.bestTime);
        }
        else if (scoreMan.currentHole == 9)
        {
            stc.changePlayedColor(stc.time9Text, timMan.levelTime, scoreMan.bestTime);
        }
        stc.AddUpLevelTimes();
    }
}
