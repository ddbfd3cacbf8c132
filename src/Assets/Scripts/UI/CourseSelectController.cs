/*
 * Builds the course-select screen, which holds eleven course panels and works in two modes: mode 1
 * is labelled "classic mode" and mode 2 "speedrun mode". Start finds the scene managers, scrolls
 * the course strip to the last course played in the current mode, writes the mode line and an
 * overall score or play count, then runs SetupCourse1 to SetupCourse11 in order. Each SetupCourseN
 * calls EnableCourse to load that panel's child widgets into shared fields. If the unlocked level
 * reaches N, it brightens, colours, animates and wires the panel. It then fills in the title, play
 * count, best result and coin from ObscuredPrefs keys, which differ by mode. The shared widget
 * fields point only at the panel most recently passed to EnableCourse, so each setup must finish
 * its own panel before the next one begins.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// A MonoBehaviour, so Unity calls Start once before the first frame. Every panel is set up there,
/// and no panel is refreshed later while the screen stays open.
/// </summary>
public class CourseSelectController : MonoBehaviour {
    /// <summary>
    /// Scene objects found once in Start with FindObjectOfType. The SetupCourse methods read titles
    /// and gold thresholds from cCon, load actions from mCon, colours from gMan, the mode from msm
    /// and unlock data from um.
    /// </summary>
    CourseController cCon;
    MenuController mCon;
    GradientManager gMan;
    MySceneManager msm;
    UnlockManager um;
    /// <summary>
    /// RectTransform of the object named "Content". Its anchoredPosition is set in Start to scroll
    /// the course strip.
    /// </summary>
    RectTransform rt;
    //from inspector
    public Text gameScoreText;
    /// <summary>
    /// Shows which mode is active or a hint about unlocking. The text depends on gameMode and the
    /// unlocked level.
    /// </summary>
    public Text infoText;
    /// <summary>
    /// Assigned in the inspector, but no code in this class reads it.
    /// </summary>
    public GameObject gso;

    //own
    int gameScore;
    /// <summary>
    /// Cached from um in Start only to choose the info text; the SetupCourse methods call
    /// um.GetUnlockedLevel() again themselves.
    /// </summary>
    int unlockedLevel;
    /// <summary>
    /// Course number (1 to 11) last played in the current mode. It stays 0 if gameMode is neither 1
    /// nor 2, and then no scroll position is applied.
    /// </summary>
    int lastCourse;

    /// <summary>
    /// Widgets of the panel currently being set up. EnableCourse overwrites them all, and
    /// BrightenPanel and the SetupCourse methods use them, so they only ever point at one panel at
    /// a time.
    /// </summary>
    Button button;
    Text titleText;
    Text parText;
    Text parNum;
    Text bestText;
    Text bestNum;
    Image coin;
    Image empty;

    /// <summary>
    /// lockRect is the same "locked" child as locked, read as a RectTransform so mode 2 can move
    /// it.
    /// </summary>
    Image locked;
    Text lockedNum;
    Image blackbg;
    Image grad;
    Image sky;
    RectTransform lockRect;

    /// <summary>
    /// Colour channels are written on a 0 to 255 scale and divided by 255 to get Unity's 0 to 1
    /// range; for example, 218/255 gives about 0.855. myClear has zero alpha, so anything given
    /// that colour becomes invisible.
    /// </summary>
    Color myGold = new Color(255,218,74,255) / 255;
    Color myFaded = new Color(255,255,255,35) / 255;
    Color myClear = new Color(255, 255, 255, 0) / 255;

    /// <summary>
    /// Root objects of the eleven panels, found by name in Start. AnimatePanel scales these, and
    /// Start must find them before any SetupCourse call uses them.
    /// </summary>
    GameObject pnl1;
    GameObject pnl2;
    GameObject pnl3;
    GameObject pnl4;
    GameObject pnl5;
    GameObject pnl6;
    GameObject pnl7;
    GameObject pnl8;
    GameObject pnl9;
    GameObject pnl10;
    GameObject pnl11;

    // Use this for initialization
    void Start () {
        // FindObjectOfType returns the first active instance of each type. Everything below
        // assumes each one exists in the scene.
        cCon = FindObjectOfType<CourseController>();
        mCon = FindObjectOfType<MenuController>();
        gMan = FindObjectOfType<GradientManager>();
        um = FindObjectOfType<UnlockManager>();
        rt = GameObject.Find("Content").GetComponent<RectTransform>();
        msm = FindObjectOfType<MySceneManager>();
        // Called before any read of msm.gameMode, which every branch below depends on.
        msm.GetSceneName();

        //get last played level ref: https://stackoverflow.com/questions/37033897/unity-how-to-find-scroll-bar-position
        if (msm.gameMode == 1)
        {
            // Each mode keeps its own last-played course key. A missing key means nothing has been
            // played yet, so the strip opens at course 1.
            if (ObscuredPrefs.HasKey("lastClassic"))
            {
                lastCourse = ObscuredPrefs.GetInt("lastClassic");
            }
            else
            {
                lastCourse = 1;
            }
        }
        else if (msm.gameMode == 2)
        {
            if (ObscuredPrefs.HasKey("lastSpeedrun"))
            {
                lastCourse = ObscuredPrefs.GetInt("lastSpeedrun");
            }
            else
            {
                lastCourse = 1;
            }
        }
        // Each later course moves the strip 1000 units further left, so course n gives x = 6500 -
        // 1000n. For example, course 1 gives 5500, course 6 gives 500 and course 11 gives -4500. A
        // value outside 1 to 11 matches no branch and leaves the position as it was.
        if (lastCourse == 1) { rt.anchoredPosition = new Vector2(5500, 0); }
        else if (lastCourse == 2) { rt.anchoredPosition = new Vector2(4500, 0); }
        else if (lastCourse == 3) { rt.anchoredPosition = new Vector2(3500, 0); }
        else if (lastCourse == 4) { rt.anchoredPosition = new Vector2(2500, 0); }
        else if (lastCourse == 5) { rt.anchoredPosition = new Vector2(1500, 0); }
        else if (lastCourse == 6) { rt.anchoredPosition = new Vector2(500, 0); }
        else if (lastCourse == 7) { rt.anchoredPosition = new Vector2(-500, 0); }
        else if (lastCourse == 8) { rt.anchoredPosition = new Vector2(-1500, 0); }
        else if (lastCourse == 9) { rt.anchoredPosition = new Vector2(-2500, 0); }
        else if (lastCourse == 10) { rt.anchoredPosition = new Vector2(-3500, 0); }
        else if (lastCourse == 11) { rt.anchoredPosition = new Vector2(-4500, 0); }
        

        //get unlocked level
        unlockedLevel = um.GetUnlockedLevel();

        //activate course info text
        if (msm.gameMode == 1)
        {
            // In mode 1, an unlocked level of 1 means only the first course is open, so the hint
            // about unlocking is shown instead of the mode name.
            if (unlockedLevel == 1)
            {
                infoText.text = "get a low score to unlock courses";
            }
            else
            {
                infoText.text = "classic mode";
            }
        }
        else if (msm.gameMode == 2)
        {
            infoText.text = "speedrun mode";
        }

        //get game score
        gameScore = cCon.GetGameScore();
        //activate game score
        if (msm.gameMode == 1)
        {
            // Zero has two meanings in mode 1: with no "bestScore1" key, course 1 has no recorded
            // result and "-" is shown; with the key present, zero is read as par. Positive scores
            // get an explicit plus sign, so 3 shows "+3" and -2 shows "-2".
            if (gameScore == 0 && !ObscuredPrefs.HasKey("bestScore1"))
            {
                gameScoreText.text = "score    -";
            }
            else if (gameScore == 0 && ObscuredPrefs.HasKey("bestScore1"))
            {
                gameScoreText.text = "score    par";
            }
            else if (gameScore > 0)
            {
                gameScoreText.text = "score    +" + gameScore;
            }
            else if (gameScore < 0)
            {
                gameScoreText.text = "score    " + gameScore;
            }
        }
        else if (msm.gameMode == 2)
        {
            // In mode 2 the same value is shown as a count. The "N0" format adds group separators
            // and no decimals, so 12345 shows as "12,345" in an English culture.
            gameScoreText.text = "plays    " + gameScore.ToString("N0");
        }

        // GameObject.Find only returns active objects, so all eleven panels must be active when
        // Start runs.
        pnl1 = GameObject.Find("NewCoursePanel1");
        pnl2 = GameObject.Find("NewCoursePanel2");
        pnl3 = GameObject.Find("NewCoursePanel3");
        pnl4 = GameObject.Find("NewCoursePanel4");
        pnl5 = GameObject.Find("NewCoursePanel5");
        pnl6 = GameObject.Find("NewCoursePanel6");
        pnl7 = GameObject.Find("NewCoursePanel7");
        pnl8 = GameObject.Find("NewCoursePanel8");
        pnl9 = GameObject.Find("NewCoursePanel9");
        pnl10 = GameObject.Find("NewCoursePanel10");
        pnl11 = GameObject.Find("NewCoursePanel11");

        // Order matters only because the setups share widget fields: each call finishes its own
        // panel before the next one overwrites them.
        SetupCourse1();
        SetupCourse2();
        SetupCourse3();
        SetupCourse4();
        SetupCourse5();
        SetupCourse6();
        SetupCourse7();
        SetupCourse8();
        SetupCourse9();
        SetupCourse10();
        SetupCourse11();

        // Written after every panel has read its play-count prefs, so this flag is false each time
        // the screen opens.
        ObscuredPrefs.SetBool("hasUpdatedPlayCountPref", false);
    }

    /// <summary>
    /// Pulses a panel to 102% scale in x and y over 0.6 s with sine easing, ping-ponging back and
    /// forth. Odd courses start with delay 0 and even courses with 0.6, so neighbouring panels
    /// pulse out of step.
    /// </summary>
    void AnimatePanel(GameObject go, float i)
    {
        LeanTween.scaleX(go, 1.02f, 0.6f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong(0).setDelay(i);
        LeanTween.scaleY(go, 1.02f, 0.6f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong(0).setDelay(i);
    }

    /// <summary>
    /// Builds paths such as "NewCoursePanel3/parNum" and caches each child's component into the
    /// shared fields. GetComponent on a missing child throws, so every panel needs all of these
    /// children with these exact names.
    /// </summary>
    void EnableCourse(int num)
    {
        string pp = "NewCoursePanel" + num;

        button = GameObject.Find(pp).GetComponent<Button>();
        titleText = GameObject.Find(pp + "/title").GetComponent<Text>();
        parText = GameObject.Find(pp + "/parText").GetComponent<Text>();
        parNum = GameObject.Find(pp + "/parNum").GetComponent<Text>();
        bestText = GameObject.Find(pp + "/bestText").GetComponent<Text>();
        bestNum = GameObject.Find(pp + "/bestNum").GetComponent<Text>();
        coin = GameObject.Find(pp + "/coin").GetComponent<Image>();
        empty = GameObject.Find(pp + "/empty").GetComponent<Image>();
        locked = GameObject.Find(pp + "/locked").GetComponent<Image>();
        lockedNum = GameObject.Find(pp + "/lockedNum").GetComponent<Text>();
        blackbg = GameObject.Find(pp + "/blackbg").GetComponent<Image>();
        grad = GameObject.Find(pp + "/grad").GetComponent<Image>();
        sky = GameObject.Find(pp + "/sky").GetComponent<Image>();
        // Same object as locked, read as a RectTransform so mode 2 can reposition it.
        lockRect = GameObject.Find(pp + "/locked").GetComponent<RectTransform>();
    }

    /// <summary>
    /// Gives an unlocked panel its active look: the title turns gold, the stat texts turn white,
    /// the coin, lock icon and lock count are hidden, the empty-coin outline is faded, and the
    /// background is set to dark grey. It must run after EnableCourse and before the coin check,
    /// which may then show the coin again.
    /// </summary>
    void BrightenPanel()
    {
        titleText.color = myGold;
        parText.color = Color.white;
        parNum.color = Color.white;
        bestText.color = Color.white;
        bestNum.color = Color.white;
        coin.color = myClear;
        empty.color = myFaded;
        locked.color = myClear;
        lockedNum.color = myClear;
        // 55/255 in each colour channel with full alpha gives a dark grey.
        blackbg.color = new Color(55, 55, 55, 255) / 255;
    }

    /// <summary>
    /// Converts a time stored in hundredths of a second into text. Below 6000 (one minute) it
    /// prints seconds with two decimals, so 1234 gives "12.34". Otherwise it prints
    /// "minutes:seconds" and pads the seconds to two digits, so 6543 gives minutes 1, remainder
    /// 543, seconds 5.43 and the text "1:05.43".
    /// </summary>
    public static string HundsToString(int t)
    {
        if (t < 6000) //seconds
        {
            int st = t / 100;
            int hn = t % 100;
            // Dividing by 100f keeps the hundredths as a fraction; an integer division would drop
            // them.
            float hd = hn / 100f;
            float time = st + hd;
            return time.ToString("F2");
        }
        else //minutes
        {
            int min = t / 6000;
            int rem = t % 6000;
            int sec = rem / 100;
            int hund = rem % 100;
            float hundDec = hund / 100f;
            float tsec = sec + hundDec;
            // A leading "0" is added only for values under 10, so 61234 gives "10:12.34" with no
            // extra zero.
            if (tsec < 10)
            {
                return min + ":0" + tsec.ToString("F2");
            }
            else
            {
                return min + ":" + tsec.ToString("F2");
            }
        }
    }

    /// <summary>
    /// Locking is decided by whether GetUnlockedLevel() has reached this course's number. A locked
    /// panel is not brightened, coloured or animated, and gets no click listener here, but it still
    /// gets its title and stats below.
    /// </summary>
    void SetupCourse1()
    {
        EnableCourse(1);

        if (um.GetUnlockedLevel() >= 1)
        {
            BrightenPanel();
            // The listener is added and never removed. Start runs once per instance, so each panel
            // gets one such listener per screen load.
            button.onClick.AddListener(() => { mCon.LoadCourse1(); });
            // The gradient and sky colours for course 1 come from GradientManager's grad1 and
            // cam1.
            grad.color = gMan.grad1;
            sky.color = gMan.cam1;
            AnimatePanel(pnl1, 0);
        }

        // The title is written whether the panel is locked or not.
        titleText.text = cCon.title1;

        if (msm.gameMode == 1)
        { 
            // Mode 1 shows um.unlock1 on the lock; mode 2 blanks it further down.
            lockedNum.text = um.unlock1.ToString();

            // The play count uses the classic-specific key "playsCourse1ClassicPref". Mode 2 reads
            // "playsCourse1Pref" instead. A missing key shows "0".
            if (ObscuredPrefs.HasKey("playsCourse1ClassicPref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse1ClassicPref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }
            // Without a "bestScore1" key, the best text is left as the scene set it and the coin
            // stays in whatever state BrightenPanel or the scene gave it.
            if (ObscuredPrefs.HasKey("bestScore1"))
            {
                int bs = ObscuredPrefs.GetInt("bestScore1");

                if (bs > 0)
                {
                    bestNum.text = "+" + bs;
                }
                else if (bs == 0)
                {
                    bestNum.text = "par";
                }
                else
                {
                    bestNum.text = bs.ToString();
                }

                // Lower scores are better, so the coin shows when the best score is at or under
                // cCon.gold1. For example, with gold1 = -2, a best of -3 earns the coin and a best
                // of -1 does not. The coin turns white and the empty outline becomes clear.
                if (bs <= cCon.gold1)
                {
                    coin.color = Color.white;
                    empty.color = myClear;
                }
            }
        } else if (msm.gameMode == 2)
        {
            if (ObscuredPrefs.HasKey("playsCourse1Pref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse1Pref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }

            if (ObscuredPrefs.HasKey("bestCourse1TimePref"))
            {
                // The speedrun best is stored as an int of hundredths and formatted by
                // HundsToString.
                int bt = ObscuredPrefs.GetInt("bestCourse1TimePref");
                bestNum.text = HundsToString(bt);
            }
            else
            {
                bestNum.text = "-";
            }

            // Mode 2 has no coin, so the coin and its outline are both hidden and the lock count
            // is blanked. The lock icon is moved to local (0, -100).
            coin.color = myClear;
            empty.color = myClear;
            lockedNum.text = string.Empty;
            lockRect.localPosition = new Vector2(0, -100);
        }
    }

    /// <summary>
    /// Same steps as SetupCourse1, using the keys and manager fields numbered 2. The pulse starts
    /// 0.6 s late, so it runs opposite to course 1.
    /// </summary>
    void SetupCourse2()
    {
        EnableCourse(2);

        if (um.GetUnlockedLevel() >= 2)
        {
            BrightenPanel();
            button.onClick.AddListener(() => { mCon.LoadCourse2(); });
            grad.color = gMan.grad2;
            sky.color = gMan.cam2;
            AnimatePanel(pnl2, 0.6f);
        }

        titleText.text = cCon.title2;

        if (msm.gameMode == 1)
        { 
            // The unlock requirement comes from um.unlock2.
            lockedNum.text = um.unlock2.ToString();

            if (ObscuredPrefs.HasKey("playsCourse2ClassicPref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse2ClassicPref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }
            // Same sign rules as course 1: positive shows with "+", zero shows "par", negative
            // shows as is.
            if (ObscuredPrefs.HasKey("bestScore2"))
            {
                int bs = ObscuredPrefs.GetInt("bestScore2");

                if (bs > 0)
                {
                    bestNum.text = "+" + bs;
                }
                else if (bs == 0)
                {
                    bestNum.text = "par";
                }
                else
                {
                    bestNum.text = bs.ToString();
                }

                // The coin shows when the best is at or under cCon.gold2.
                if (bs <= cCon.gold2)
                {
                    coin.color = Color.white;
                    empty.color = myClear;
                }
            }
        } else if (msm.gameMode == 2)
        {
            if (ObscuredPrefs.HasKey("playsCourse2Pref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse2Pref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }

            // No stored time shows "-" instead of a formatted value.
            if (ObscuredPrefs.HasKey("bestCourse2TimePref"))
            {
                int bt = ObscuredPrefs.GetInt("bestCourse2TimePref");
                bestNum.text = HundsToString(bt);
            }
            else
            {
                bestNum.text = "-";
            }

            // In mode 2 the coin slot is hidden and the lock icon is moved, even when the panel is
            // unlocked and BrightenPanel has already cleared the lock.
            coin.color = myClear;
            empty.color = myClear;
            lockedNum.text = string.Empty;
            lockRect.localPosition = new Vector2(0, -100);
        }
    }

    /// <summary>
    /// Course 3 follows the same steps with its own keys. Its pulse delay is back to 0, so it
    /// pulses in step with courses 1, 5, 7, 9 and 11.
    /// </summary>
    void SetupCourse3()
    {
        EnableCourse(3);

        if (um.GetUnlockedLevel() >= 3)
        {
            BrightenPanel();
            button.onClick.AddListener(() => { mCon.LoadCourse3(); });
            grad.color = gMan.grad3;
            sky.color = gMan.cam3;
            AnimatePanel(pnl3, 0);
        }

        titleText.text = cCon.title3;

        if (msm.gameMode == 1)
        { 
            // The required value comes from um.unlock3.
            lockedNum.text = um.unlock3.ToString();

            if (ObscuredPrefs.HasKey("playsCourse3ClassicPref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse3ClassicPref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }
            // The coin check only runs when a best score for course 3 has been stored.
            if (ObscuredPrefs.HasKey("bestScore3"))
            {
                int bs = ObscuredPrefs.GetInt("bestScore3");

                if (bs > 0)
                {
                    bestNum.text = "+" + bs;
                }
                else if (bs == 0)
                {
                    bestNum.text = "par";
                }
                else
                {
                    bestNum.text = bs.ToString();
                }

                // The gold threshold for course 3 is cCon.gold3.
                if (bs <= cCon.gold3)
                {
                    coin.color = Color.white;
                    empty.color = myClear;
                }
            }
        }
        else if (msm.gameMode == 2)
        {
            if (ObscuredPrefs.HasKey("playsCourse3Pref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse3Pref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }

            if (ObscuredPrefs.HasKey("bestCourse3TimePref"))
            {
                // The best time is stored in hundredths; a value of 4567 would show "45.67".
                int bt = ObscuredPrefs.GetInt("bestCourse3TimePref");
                bestNum.text = HundsToString(bt);
            }
            else
            {
                bestNum.text = "-";
            }

            coin.color = myClear;
            empty.color = myClear;
            lockedNum.text = string.Empty;
            lockRect.localPosition = new Vector2(0, -100);
        }
    }

    /// <summary>
    /// Course 4 follows the same steps with its own keys and a 0.6 s pulse delay.
    /// </summary>
    void SetupCourse4()
    {
        EnableCourse(4);

        if (um.GetUnlockedLevel() >= 4)
        {
            BrightenPanel();
            button.onClick.AddListener(() => { mCon.LoadCourse4(); });
            grad.color = gMan.grad4;
            sky.color = gMan.cam4;
            AnimatePanel(pnl4, 0.6f);
        }

        titleText.text = cCon.title4;

        if (msm.gameMode == 1)
        { 
            // The required value comes from um.unlock4.
            lockedNum.text = um.unlock4.ToString();

            if (ObscuredPrefs.HasKey("playsCourse4ClassicPref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse4ClassicPref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }

            // The best score is read from "bestScore4"; zero shows "par".
            if (ObscuredPrefs.HasKey("bestScore4"))
            {
                int bs = ObscuredPrefs.GetInt("bestScore4");

                if (bs > 0)
                {
                    bestNum.text = "+" + bs;
                }
                else if (bs == 0)
                {
                    bestNum.text = "par";
                }
                else
                {
                    bestNum.text = bs.ToString();
                }

                // The coin shows when the best score is at or under cCon.gold4.
                if (bs <= cCon.gold4)
                {
                    coin.color = Color.white;
                    empty.color = myClear;
                }
            }
        } else if (msm.gameMode == 2)
        {
            if (ObscuredPrefs.HasKey("playsCourse4Pref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse4Pref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }

            if (ObscuredPrefs.HasKey("bestCourse4TimePref"))
            {
                // Times of 6000 hundredths or more switch to the minutes format.
                int bt = ObscuredPrefs.GetInt("bestCourse4TimePref");
                bestNum.text = HundsToString(bt);
            }
            else
            {
                bestNum.text = "-";
            }

            coin.color = myClear;
            empty.color = myClear;
            lockedNum.text = string.Empty;
            lockRect.localPosition = new Vector2(0, -100);
        }
    }

    /// <summary>
    /// Course 5 follows the same steps and keys numbered 5, with no pulse delay.
    /// </summary>
    void SetupCourse5()
    {
        EnableCourse(5);

        if (um.GetUnlockedLevel() >= 5)
        {
            BrightenPanel();
            button.onClick.AddListener(() => { mCon.LoadCourse5(); });
            grad.color = gMan.grad5;
            sky.color = gMan.cam5;
            AnimatePanel(pnl5, 0);
        }

        titleText.text = cCon.title5;

        if (msm.gameMode == 1)
        {
            // The required value comes from um.unlock5.
            lockedNum.text = um.unlock5.ToString();

            if (ObscuredPrefs.HasKey("playsCourse5ClassicPref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse5ClassicPref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }
            if (ObscuredPrefs.HasKey("bestScore5"))
            {
                int bs = ObscuredPrefs.GetInt("bestScore5");

                if (bs > 0)
                {
                    bestNum.text = "+" + bs;
                }
                else if (bs == 0)
                {
                    bestNum.text = "par";
                }
                else
                {
                    bestNum.text = bs.ToString();
                }

                // Like every course, this uses "<=", so a best exactly equal to gold5 still earns
                // the coin.
                if (bs <= cCon.gold5)
                {
                    coin.color = Color.white;
                    empty.color = myClear;
                }
            }
        } else if (msm.gameMode == 2)
        {
            if (ObscuredPrefs.HasKey("playsCourse5Pref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse5Pref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }

            // The best time is read from "bestCourse5TimePref".
            if (ObscuredPrefs.HasKey("bestCourse5TimePref"))
            {
                int bt = ObscuredPrefs.GetInt("bestCourse5TimePref");
                bestNum.text = HundsToString(bt);
            }
            else
            {
                bestNum.text = "-";
            }

            coin.color = myClear;
            empty.color = myClear;
            lockedNum.text = string.Empty;
            lockRect.localPosition = new Vector2(0, -100);
        }
    }

    /// <summary>
    /// Course 6 follows the same steps with keys numbered 6 and a 0.6 s pulse delay.
    /// </summary>
    void SetupCourse6()
    {
        EnableCourse(6);

        if (um.GetUnlockedLevel() >= 6)
        {
            BrightenPanel();
            button.onClick.AddListener(() => { mCon.LoadCourse6(); });
            grad.color = gMan.grad6;
            sky.color = gMan.cam6;
            AnimatePanel(pnl6, 0.6f);
        }

        titleText.text = cCon.title6;

        if (msm.gameMode == 1)
        {
            // The required value comes from um.unlock6.
            lockedNum.text = um.unlock6.ToString();

            if (ObscuredPrefs.HasKey("playsCourse6ClassicPref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse6ClassicPref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }
            if (ObscuredPrefs.HasKey("bestScore6"))
            {
                int bs = ObscuredPrefs.GetInt("bestScore6");

                if (bs > 0)
                {
                    bestNum.text = "+" + bs;
                }
                else if (bs == 0)
                {
                    bestNum.text = "par";
                }
                else
                {
                    bestNum.text = bs.ToString();
                }

                // The coin shows when the best score is at or under cCon.gold6.
                if (bs <= cCon.gold6)
                {
                    coin.color = Color.white;
                    empty.color = myClear;
                }
            }
        } else if (msm.gameMode == 2)
        {
            if (ObscuredPrefs.HasKey("playsCourse6Pref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse6Pref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }

            if (ObscuredPrefs.HasKey("bestCourse6TimePref"))
            {
                // The best time is read from "bestCourse6TimePref" and formatted by HundsToString.
                int bt = ObscuredPrefs.GetInt("bestCourse6TimePref");
                bestNum.text = HundsToString(bt);
            }
            else
            {
                bestNum.text = "-";
            }

            coin.color = myClear;
            empty.color = myClear;
            lockedNum.text = string.Empty;
            lockRect.localPosition = new Vector2(0, -100);
        }
    }

    /// <summary>
    /// Course 7 follows the same steps with keys numbered 7, with no pulse delay.
    /// </summary>
    void SetupCourse7()
    {
        EnableCourse(7);

        if (um.GetUnlockedLevel() >= 7)
        {
            BrightenPanel();
            button.onClick.AddListener(() => { mCon.LoadCourse7(); });
            grad.color = gMan.grad7;
            sky.color = gMan.cam7;
            AnimatePanel(pnl7, 0);
        }

        titleText.text = cCon.title7;

        if (msm.gameMode == 1)
        {
            // The required value comes from um.unlock7.
            lockedNum.text = um.unlock7.ToString();

            if (ObscuredPrefs.HasKey("playsCourse7ClassicPref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse7ClassicPref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }
            if (ObscuredPrefs.HasKey("bestScore7"))
            {
                int bs = ObscuredPrefs.GetInt("bestScore7");

                if (bs > 0)
                {
                    bestNum.text = "+" + bs;
                }
                else if (bs == 0)
                {
                    bestNum.text = "par";
                }
                else
                {
                    bestNum.text = bs.ToString();
                }

                // The coin shows when the best score is at or under cCon.gold7.
                if (bs <= cCon.gold7)
                {
                    coin.color = Color.white;
                    empty.color = myClear;
                }
            }
        } else if (msm.gameMode == 2)
        {
            if (ObscuredPrefs.HasKey("playsCourse7Pref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse7Pref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }

            if (ObscuredPrefs.HasKey("bestCourse7TimePref"))
            {
                // The best time is read from "bestCourse7TimePref".
                int bt = ObscuredPrefs.GetInt("bestCourse7TimePref");
                bestNum.text = HundsToString(bt);
            }
            else
            {
                bestNum.text = "-";
            }

            coin.color = myClear;
            empty.color = myClear;
            lockedNum.text = string.Empty;
            lockRect.localPosition = new Vector2(0, -100);
        }
    }

    /// <summary>
    /// Course 8 follows the same steps with keys numbered 8 and a 0.6 s pulse delay.
    /// </summary>
    void SetupCourse8()
    {
        EnableCourse(8);

        if (um.GetUnlockedLevel() >= 8)
        {
            BrightenPanel();
            button.onClick.AddListener(() => { mCon.LoadCourse8(); });
            grad.color = gMan.grad8;
            sky.color = gMan.cam8;
            AnimatePanel(pnl8, 0.6f);
        }

        titleText.text = cCon.title8;

        if (msm.gameMode == 1)
        {
            // The required value comes from um.unlock8.
            lockedNum.text = um.unlock8.ToString();

            if (ObscuredPrefs.HasKey("playsCourse8ClassicPref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse8ClassicPref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }
            if (ObscuredPrefs.HasKey("bestScore8"))
            {
                int bs = ObscuredPrefs.GetInt("bestScore8");

                if (bs > 0)
                {
                    bestNum.text = "+" + bs;
                }
                else if (bs == 0)
                {
                    bestNum.text = "par";
                }
                else
                {
                    bestNum.text = bs.ToString();
                }

                // The coin shows when the best score is at or under cCon.gold8.
                if (bs <= cCon.gold8)
                {
                    coin.color = Color.white;
                    empty.color = myClear;
                }
            }
        } else if (msm.gameMode == 2)
        {
            if (ObscuredPrefs.HasKey("playsCourse8Pref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse8Pref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }

            if (ObscuredPrefs.HasKey("bestCourse8TimePref"))
            {
                // The best time is read from "bestCourse8TimePref".
                int bt = ObscuredPrefs.GetInt("bestCourse8TimePref");
                bestNum.text = HundsToString(bt);
            }
            else
            {
                bestNum.text = "-";
            }

            coin.color = myClear;
            empty.color = myClear;
            lockedNum.text = string.Empty;
            lockRect.localPosition = new Vector2(0, -100);
        }
    }

    /// <summary>
    /// Course 9 follows the same steps with keys numbered 9, with no pulse delay.
    /// </summary>
    void SetupCourse9()
    {
        EnableCourse(9);

        if (um.GetUnlockedLevel() >= 9)
        {
            BrightenPanel();
            button.onClick.AddListener(() => { mCon.LoadCourse9(); });
            grad.color = gMan.grad9;
            sky.color = gMan.cam9;
            AnimatePanel(pnl9, 0);
        }

        titleText.text = cCon.title9;

        if (msm.gameMode == 1)
        {
            // The required value comes from um.unlock9.
            lockedNum.text = um.unlock9.ToString();

            if (ObscuredPrefs.HasKey("playsCourse9ClassicPref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse9ClassicPref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }
            if (ObscuredPrefs.HasKey("bestScore9"))
            {
                int bs = ObscuredPrefs.GetInt("bestScore9");

                if (bs > 0)
                {
                    bestNum.text = "+" + bs;
                }
                else if (bs == 0)
                {
                    bestNum.text = "par";
                }
                else
                {
                    bestNum.text = bs.ToString();
                }

                // The coin shows when the best score is at or under cCon.gold9.
                if (bs <= cCon.gold9)
                {
                    coin.color = Color.white;
                    empty.color = myClear;
                }
            }
        }else if (msm.gameMode == 2)
        {
            if (ObscuredPrefs.HasKey("playsCourse9Pref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse9Pref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }

            if (ObscuredPrefs.HasKey("bestCourse9TimePref"))
            {
                // The best time is read from "bestCourse9TimePref".
                int bt = ObscuredPrefs.GetInt("bestCourse9TimePref");
                bestNum.text = HundsToString(bt);
            }
            else
            {
                bestNum.text = "-";
            }

            coin.color = myClear;
            empty.color = myClear;
            lockedNum.text = string.Empty;
            lockRect.localPosition = new Vector2(0, -100);
        }
        
    }

    /// <summary>
    /// Course 10 follows the same steps. Two-digit course numbers are built into the keys too, such
    /// as "bestScore10" and "NewCoursePanel10".
    /// </summary>
    void SetupCourse10()
    {
        EnableCourse(10);

        if (um.GetUnlockedLevel() >= 10)
        {
            BrightenPanel();
            button.onClick.AddListener(() => { mCon.LoadCourse10(); });
            grad.color = gMan.grad10;
            sky.color = gMan.cam10;
            AnimatePanel(pnl10, 0.6f);
        }

        titleText.text = cCon.title10;

        if (msm.gameMode == 1)
        {
            // The required value comes from um.unlock10.
            lockedNum.text = um.unlock10.ToString();

            if (ObscuredPrefs.HasKey("playsCourse10ClassicPref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse10ClassicPref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }
            if (ObscuredPrefs.HasKey("bestScore10"))
            {
                int bs = ObscuredPrefs.GetInt("bestScore10");

                if (bs > 0)
                {
                    bestNum.text = "+" + bs;
                }
                else if (bs == 0)
                {
                    bestNum.text = "par";
                }
                else
                {
                    bestNum.text = bs.ToString();
                }

                // The coin shows when the best score is at or under cCon.gold10.
                if (bs <= cCon.gold10)
                {
                    coin.color = Color.white;
                    empty.color = myClear;
                }
            }
        }else if (msm.gameMode == 2)
        {
            if (ObscuredPrefs.HasKey("playsCourse10Pref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse10Pref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }

            if (ObscuredPrefs.HasKey("bestCourse10TimePref"))
            {
                // The best time is read from "bestCourse10TimePref".
                int bt = ObscuredPrefs.GetInt("bestCourse10TimePref");
                bestNum.text = HundsToString(bt);
            }
            else
            {
                bestNum.text = "-";
            }

            coin.color = myClear;
            empty.color = myClear;
            lockedNum.text = string.Empty;
            lockRect.localPosition = new Vector2(0, -100);
        }
        
    }

    /// <summary>
    /// Course 11 is the last panel and is only fully active once the unlocked level reaches 11. It
    /// uses no pulse delay, so it pulses out of step with course 10.
    /// </summary>
    void SetupCourse11()
    {
        EnableCourse(11);

        if (um.GetUnlockedLevel() >= 11)
        {
            BrightenPanel();
            button.onClick.AddListener(() => { mCon.LoadCourse11(); });
            grad.color = gMan.grad11;
            sky.color = gMan.cam11;
            AnimatePanel(pnl11, 0);
        }

        titleText.text = cCon.title11;

        if (msm.gameMode == 1)
        {
            // The required value comes from um.unlock11.
            lockedNum.text = um.unlock11.ToString();

            if (ObscuredPrefs.HasKey("playsCourse11ClassicPref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse11ClassicPref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }
            if (ObscuredPrefs.HasKey("bestScore11"))
            {
                int bs = ObscuredPrefs.GetInt("bestScore11");

                if (bs > 0)
                {
                    bestNum.text = "+" + bs;
                }
                else if (bs == 0)
                {
                    bestNum.text = "par";
                }
                else
                {
                    bestNum.text = bs.ToString();
                }

                // The coin shows when the best score is at or under cCon.gold11.
                if (bs <= cCon.gold11)
                {
                    coin.color = Color.white;
                    empty.color = myClear;
                }
            }
        }
        else if (msm.gameMode == 2)
        {
            if (ObscuredPrefs.HasKey("playsCourse11Pref"))
            {
                int plays = ObscuredPrefs.GetInt("playsCourse11Pref");
                parNum.text = plays.ToString("N0");
            }
            else
            {
                parNum.text = "0";
            }

            if (ObscuredPrefs.HasKey("bestCourse11TimePref"))
            {
                // The best time is read from "bestCourse11TimePref".
                int bt = ObscuredPrefs.GetInt("bestCourse11TimePref");
                bestNum.text = HundsToString(bt);
            }
            else
            {
                bestNum.text = "-";
            }

            coin.color = myClear;
            empty.color = myClear;
            lockedNum.text = string.Empty;
            // This is the last write to the shared widget fields, which keep pointing at panel 11
            // after Start finishes.
            lockRect.localPosition = new Vector2(0, -100);
        }
    }

}
