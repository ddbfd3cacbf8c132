/*
 * Fills and refreshes a nine-hole scoreboard that compares shots with par. Start finds the UI Text
 * and Image objects by name, reads the saved pars and the scores of earlier holes from
 * ObscuredPrefs, fills the rows of holes already played, shows the saved best and the gold-star
 * state, and then sets the panel position. Each frame, Update copies the live shot count from the
 * ScoreManager into the current hole's row, adds it to the earlier saved scores, works out the
 * running score against par, and shows it in the live and total labels. On hole 9, once the
 * LevelManager reports the level complete, the result is compared with the saved best one time
 * only, guarded by sbDone. A better result is saved, updates the star, calls the unlock and theme
 * managers and starts a particle celebration coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every label is found by its exact GameObject name or hierarchy path in Start, so the scene must
/// contain active objects with those names. Otherwise Find returns null and the GetComponent or
/// gameObject calls throw.
/// </summary>
public class ScoreboardController : MonoBehaviour {
    ThemeManager tm;
    GameGUIController scoreboard;
    ScoreManager scoreMan;
    LevelManager levMan;
    UnlockManager um;
    GPGManager gpgMan;

    /// <summary>
    /// UnityEngine.Color takes channels from 0 to 1, so each 0–255 value is divided by 255. Gold,
    /// red and green are opaque, and red and green mark over-par and under-par results.
    /// </summary>
    Color myGold = new Color(255f / 255f, 218f / 255f, 74f / 255f, 255f / 255f);
    Color myRed = new Color(255f / 255f, 130f / 255f, 130f / 255f);
    Color myGreen = new Color(130f / 255f, 255f / 255f, 130f / 255f);

    /// <summary>
    /// myFaded is white at about half alpha (125/255 ≈ 0.49) and marks a hole still being played or
    /// empty. myClear has zero alpha and hides a star image without disabling it.
    /// </summary>
    Color myFaded = new Color(255f / 255f, 255f / 255f, 255f / 255f, 125f / 255f);
    Color myClear = new Color(255f / 255f, 255f / 255f, 255f / 255f, 0f / 255f);

    /// <summary>
    /// Holds the colour that ChangeShotsColor picks before it is applied to the text.
    /// </summary>
    Color end;

    /// <summary>
    /// Copied from scoreMan once in Start and never changed here. Values 1–9 select the branches in
    /// Start and Update; any other value matches none of them.
    /// </summary>
    int currentHole;

    /// <summary>
    /// Prevents CelebrateStar from reporting the achievement and playing the animation when the
    /// star was already earned by a saved best score, or earlier in this session.
    /// </summary>
    bool alreadyAwarded;

    /// <summary>
    /// Public flag that is set once the final-hole save has run, so that Update does not repeat it
    /// on later frames.
    /// </summary>
    public bool sbDone;

    Text level1Text;
    Text level2Text;
    Text level3Text;
    Text level4Text;
    Text level5Text;
    Text level6Text;
    Text level7Text;
    Text level8Text;
    Text level9Text;

    Text score1Text;
    Text score2Text;
    Text score3Text;
    Text score4Text;
    Text score5Text;
    Text score6Text;
    Text score7Text;
    Text score8Text;
    Text score9Text;
    Text par1Text;
    Text par2Text;
    Text par3Text;
    Text par4Text;
    Text par5Text;
    Text par6Text;
    Text par7Text;
    Text par8Text;
    Text par9Text;
    Text parTotalText;
    Text shotsTotalText;
    public Text liveScoreText;

    Text courseTitle;

    Text bestNum;
    public Text bestText;
    Text goldNum;
    public Text playsNum;

    Image starEmpty;
    public Image starFull;

    /// <summary>
    /// Only holes 1–8 are read back from prefs. The ninth hole's shots always come live from
    /// scoreMan.score.
    /// </summary>
    int score1;
    int score2;
    int score3;
    int score4;
    int score5;
    int score6;
    int score7;
    int score8;

    int par1;
    int par2;
    int par3;
    int par4;
    int par5;
    int par6;
    int par7;
    int par8;
    int par9;
    /// <summary>
    /// Sum of all nine saved pars, compared with the final shot total on hole 9.
    /// </summary>
    int totalPar;

    /// <summary>
    /// Shots minus par over the holes so far, including the live hole. Negative means under par,
    /// and it is also the value saved as a best score.
    /// </summary>
    int liveScore;

    /// <summary>
    /// Saved scores of earlier holes plus the live shot count of the current hole, recomputed every
    /// frame.
    /// </summary>
    int currentTotalShots;

    /// <summary>
    /// Best result relative to par, read from "bestScorePref" in Start.
    /// </summary>
    int bestScore;

    /// <summary>
    /// Threshold relative to par for the star. Any score at or below it earns the star, so lower is
    /// better.
    /// </summary>
    int goldTarget;

    public GameObject okB;
    public GameObject nextB;
    public GameObject coursesB;
    public GameObject restartB;

    /// <summary>
    /// Particle prefab loaded from a Resources folder and spawned by CelebrateStar.
    /// </summary>
    GameObject tarPar;

    // Use this for initialization
    void Start() {
        // Each manager is looked up once by type. Later code dereferences them without null
        // checks, so each must exist in the scene.
        scoreboard = (GameGUIController)FindObjectOfType(typeof(GameGUIController));

        tm = (ThemeManager)FindObjectOfType(typeof(ThemeManager));
        scoreMan = (ScoreManager)FindObjectOfType(typeof(ScoreManager));
        levMan = (LevelManager)FindObjectOfType(typeof(LevelManager));
        um = (UnlockManager)FindObjectOfType(typeof(UnlockManager));
        gpgMan = (GPGManager)FindObjectOfType(typeof(GPGManager));

        tarPar = Resources.Load("TargetParticle") as GameObject;

        // GameObject.Find matches only active objects, so these rows must be active when Start
        // runs.
        score1Text = GameObject.Find("shots1").GetComponent<Text>();
        score2Text = GameObject.Find("shots2").GetComponent<Text>();
        score3Text = GameObject.Find("shots3").GetComponent<Text>();
        score4Text = GameObject.Find("shots4").GetComponent<Text>();
        score5Text = GameObject.Find("shots5").GetComponent<Text>();
        score6Text = GameObject.Find("shots6").GetComponent<Text>();
        score7Text = GameObject.Find("shots7").GetComponent<Text>();
        score8Text = GameObject.Find("shots8").GetComponent<Text>();
        score9Text = GameObject.Find("shots9").GetComponent<Text>();
        par1Text = GameObject.Find("par1").GetComponent<Text>();
        par2Text = GameObject.Find("par2").GetComponent<Text>();
        par3Text = GameObject.Find("par3").GetComponent<Text>();
        par4Text = GameObject.Find("par4").GetComponent<Text>();
        par5Text = GameObject.Find("par5").GetComponent<Text>();
        par6Text = GameObject.Find("par6").GetComponent<Text>();
        par7Text = GameObject.Find("par7").GetComponent<Text>();
        par8Text = GameObject.Find("par8").GetComponent<Text>();
        par9Text = GameObject.Find("par9").GetComponent<Text>();

        level1Text = GameObject.Find("level1").GetComponent<Text>();
        level2Text = GameObject.Find("level2").GetComponent<Text>();
        level3Text = GameObject.Find("level3").GetComponent<Text>();
        level4Text = GameObject.Find("level4").GetComponent<Text>();
        level5Text = GameObject.Find("level5").GetComponent<Text>();
        level6Text = GameObject.Find("level6").GetComponent<Text>();
        level7Text = GameObject.Find("level7").GetComponent<Text>();
        level8Text = GameObject.Find("level8").GetComponent<Text>();
        level9Text = GameObject.Find("level9").GetComponent<Text>();

        parTotalText = GameObject.Find("totalPar").GetComponent<Text>();


        shotsTotalText = GameObject.Find("totalShots").GetComponent<Text>();
        liveScoreText = GameObject.Find("liveScore").GetComponent<Text>();


        courseTitle = GameObject.Find("title").GetComponent<Text>();
        courseTitle.text = ObscuredPrefs.GetString("courseTitlePref");

        bestText = GameObject.Find("bestText").GetComponent<Text>();
        bestNum = GameObject.Find("bestNum").GetComponent<Text>();

        starEmpty = GameObject.Find("starEmpty").GetComponent<Image>();
        starFull = GameObject.Find("starFull").GetComponent<Image>();

        goldNum = GameObject.Find("goldNum").GetComponent<Text>();

        // The gold target is kept both as a number for comparisons and as text on goldNum. The
        // text is later cleared by AwardCoin when the star is earned.
        goldTarget = ObscuredPrefs.GetInt("goldPref");
        goldNum.text = goldTarget.ToString();

        playsNum = GameObject.Find("playsNum").GetComponent<Text>();
        var scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        // The course id is the part of the scene name before the first '-'. For a scene named
        // "3-x", the key is "playsCourse3ClassicPref". A name without '-' uses the whole name.
        string[] str = sceneName.Split('-');
        string playKey = "playsCourse" + str[0] + "ClassicPref";


        // The plays count is shown only when the key exists. The "N0" format adds group separators
        // and no decimals, so 1234 shows as "1,234" in a culture that uses commas.
        if (ObscuredPrefs.HasKey(playKey))
        {
            int p = ObscuredPrefs.GetInt(playKey);
            playsNum.text = (p.ToString("N0"));
        }

        sbDone = false;

        // Buttons are found by their full path under Canvas/Scoreboard/Panel3, so renaming or
        // moving them breaks these lookups.
        okB = GameObject.Find("Canvas/Scoreboard/Panel3/okBtn").gameObject;
            nextB = GameObject.Find("Canvas/Scoreboard/Panel3/nextBtn").gameObject;
            coursesB = GameObject.Find("Canvas/Scoreboard/Panel3/coursesBtn").gameObject;
            restartB = GameObject.Find("Canvas/Scoreboard/Panel3/restartBtn").gameObject;

        currentHole = scoreMan.currentHole;
        // On the last hole, Next is hidden and Courses and Restart are shown; on any other hole it
        // is the reverse. This is decided once, from the hole number read at start.
        if (currentHole == 9)
        {
                nextB.SetActive(false);
                coursesB.SetActive(true);
                restartB.SetActive(true);
            }
        else
        {
                nextB.SetActive(true);
                coursesB.SetActive(false);
                restartB.SetActive(false);
            }

        score1 = ObscuredPrefs.GetInt("score1Pref");
        score2 = ObscuredPrefs.GetInt("score2Pref");
        score3 = ObscuredPrefs.GetInt("score3Pref");
        score4 = ObscuredPrefs.GetInt("score4Pref");
        score5 = ObscuredPrefs.GetInt("score5Pref");
        score6 = ObscuredPrefs.GetInt("score6Pref");
        score7 = ObscuredPrefs.GetInt("score7Pref");
        score8 = ObscuredPrefs.GetInt("score8Pref");

        par1 = ObscuredPrefs.GetInt("par1Pref");
        par2 = ObscuredPrefs.GetInt("par2Pref");
        par3 = ObscuredPrefs.GetInt("par3Pref");
        par4 = ObscuredPrefs.GetInt("par4Pref");
        par5 = ObscuredPrefs.GetInt("par5Pref");
        par6 = ObscuredPrefs.GetInt("par6Pref");
        par7 = ObscuredPrefs.GetInt("par7Pref");
        par8 = ObscuredPrefs.GetInt("par8Pref");
        par9 = ObscuredPrefs.GetInt("par9Pref");

        // For example, nine holes of par 4 give a totalPar of 36.
        totalPar = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;

        par1Text.text = par1.ToString();
        par2Text.text = par2.ToString();
        par3Text.text = par3.ToString();
        par4Text.text = par4.ToString();
        par5Text.text = par5.ToString();
        par6Text.text = par6.ToString();
        par7Text.text = par7.ToString();
        par8Text.text = par8.ToString();
        par9Text.text = par9.ToString();

        // The full total is shown first, but every hole branch below overwrites it with the sum of
        // pars up to the current hole. Only hole 9 ends up showing totalPar.
        parTotalText.text = totalPar.ToString();

        // Both start at zero and are replaced with real values by the first Update.
        liveScore = 0;
        liveScoreText.text = liveScore.ToString();

        currentTotalShots = 0;
        shotsTotalText.text = currentTotalShots.ToString();

        // The saved best is shown with a sign: 2 becomes "+2", -3 stays "-3", and 0 becomes "par".
        // AwardCoin then sets the star from that saved best.
        if (ObscuredPrefs.HasKey("bestScorePref"))
        {
            bestScore = ObscuredPrefs.GetInt("bestScorePref");
            if (bestScore > 0)
            {
                bestNum.text = "+" + bestScore.ToString();
            }
            else if (bestScore < 0)
            {
                bestNum.text = bestScore.ToString();
            }
            else
            {
                bestNum.text = bestScore.ToString();
                bestNum.text = "par";
            }
            AwardCoin(bestScore);
        }
        else
        {
            // With no saved best, a dash is shown and the star images keep their scene colours.
            bestNum.text = "-";
            bestNum.color = Color.white;
        }

        // This must run after AwardCoin. goldNum is empty only when AwardCoin found the saved best
        // within the gold target, so a star earned earlier is not celebrated again.
        if (goldNum.text == string.Empty)
        {
            alreadyAwarded = true;
        }
        else
        {
            alreadyAwarded = false;
        }

        // For current hole N, rows 1 to N-1 get their saved scores, coloured against par, and row
        // N is faded. The par total becomes the sum of pars 1 to N; for example, pars 4, 3 and 5
        // on hole 3 show 12.
        if (currentHole == 1)
        {
            score1Text.color = myFaded;
            parTotalText.text = par1.ToString();
        }
        else if (currentHole == 2)
        {
            score1Text.text = score1.ToString();

            changePlayedColor(score1Text, score1, par1);

            score2Text.color = myFaded;
            parTotalText.text = (par1 + par2).ToString();
        }
        else if (currentHole == 3)
        {
            score1Text.text = score1.ToString();
            score2Text.text = score2.ToString();

            changePlayedColor(score1Text, score1, par1);
            changePlayedColor(score2Text, score2, par2);

            score3Text.color = myFaded;

            parTotalText.text = (par1 + par2 + par3).ToString();
        }
        else if (currentHole == 4)
        {
            score1Text.text = score1.ToString();
            score2Text.text = score2.ToString();
            score3Text.text = score3.ToString();

            changePlayedColor(score1Text, score1, par1);
            changePlayedColor(score2Text, score2, par2);
            changePlayedColor(score3Text, score3, par3);

            score4Text.color = myFaded;
            parTotalText.text = (par1 + par2 + par3 + par4).ToString();
        }
        else if (currentHole == 5)
        {
            score1Text.text = score1.ToString();
            score2Text.text = score2.ToString();
            score3Text.text = score3.ToString();
            score4Text.text = score4.ToString();

            changePlayedColor(score1Text, score1, par1);
            changePlayedColor(score2Text, score2, par2);
            changePlayedColor(score3Text, score3, par3);
            changePlayedColor(score4Text, score4, par4);

            score5Text.color = myFaded;
            parTotalText.text = (par1 + par2 + par3 + par4 + par5).ToString();
        }
        else if (currentHole == 6)
        {
            score1Text.text = score1.ToString();
            score2Text.text = score2.ToString();
            score3Text.text = score3.ToString();
            score4Text.text = score4.ToString();
            score5Text.text = score5.ToString();

            changePlayedColor(score1Text, score1, par1);
            changePlayedColor(score2Text, score2, par2);
            changePlayedColor(score3Text, score3, par3);
            changePlayedColor(score4Text, score4, par4);
            changePlayedColor(score5Text, score5, par5);

            score6Text.color = myFaded;

            parTotalText.text = (par1 + par2 + par3 + par4 + par5 + par6).ToString();
        }
        else if (currentHole == 7)
        {
            score1Text.text = score1.ToString();
            score2Text.text = score2.ToString();
            score3Text.text = score3.ToString();
            score4Text.text = score4.ToString();
            score5Text.text = score5.ToString();
            score6Text.text = score6.ToString();

            changePlayedColor(score1Text, score1, par1);
            changePlayedColor(score2Text, score2, par2);
            changePlayedColor(score3Text, score3, par3);
            changePlayedColor(score4Text, score4, par4);
            changePlayedColor(score5Text, score5, par5);
            changePlayedColor(score6Text, score6, par6);

            score7Text.color = myFaded;

            parTotalText.text = (par1 + par2 + par3 + par4 + par5 + par6 + par7).ToString();
        }
        else if (currentHole == 8)
        {
            score1Text.text = score1.ToString();
            score2Text.text = score2.ToString();
            score3Text.text = score3.ToString();
            score4Text.text = score4.ToString();
            score5Text.text = score5.ToString();
            score6Text.text = score6.ToString();
            score7Text.text = score7.ToString();

            changePlayedColor(score1Text, score1, par1);
            changePlayedColor(score2Text, score2, par2);
            changePlayedColor(score3Text, score3, par3);
            changePlayedColor(score4Text, score4, par4);
            changePlayedColor(score5Text, score5, par5);
            changePlayedColor(score6Text, score6, par6);
            changePlayedColor(score7Text, score7, par7);

            score8Text.color = myFaded;
            parTotalText.text = (par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8).ToString();
        }
        else if (currentHole == 9)
        {
            score1Text.text = score1.ToString();
            score2Text.text = score2.ToString();
            score3Text.text = score3.ToString();
            score4Text.text = score4.ToString();
            score5Text.text = score5.ToString();
            score6Text.text = score6.ToString();
            score7Text.text = score7.ToString();
            score8Text.text = score8.ToString();

            changePlayedColor(score1Text, score1, par1);
            changePlayedColor(score2Text, score2, par2);
            changePlayedColor(score3Text, score3, par3);
            changePlayedColor(score4Text, score4, par4);
            changePlayedColor(score5Text, score5, par5);
            changePlayedColor(score6Text, score6, par6);
            changePlayedColor(score7Text, score7, par7);
            changePlayedColor(score8Text, score8, par8);

            score9Text.color = myFaded;

            parTotalText.text = totalPar.ToString();
        }

        // Sets the scoreboard panel's local position to (0, -2200) after all rows are filled.
        scoreboard.GetComponent<RectTransform>().localPosition = new Vector2(0, -2200); ;

    }

    /// <summary>
    /// For a score at or below goldTarget, the full star shows white, the empty star is hidden and
    /// the gold number is cleared. Otherwise the empty star is faded and the full star hidden. With
    /// a target of -2, a score of -3 earns the star and -1 does not.
    /// </summary>
    void AwardCoin(int score)
    {
        if (score <= goldTarget)
        {
            starEmpty.color = myClear;
            starFull.color = Color.white;
            goldNum.text = string.Empty;

        }
        else
        {
            starEmpty.color = myFaded;
            starFull.color = myClear;
        }
    }

    /// <summary>
    /// Colours a finished value by comparing it with its par: green below, red above, white when
    /// equal. It is used for earlier holes in Start and for the final total on hole 9.
    /// </summary>
    void changePlayedColor(Text scoreText, int theScore, int thePar)
    {
        if (theScore < thePar)
        {
            scoreText.color = myGreen;
        }
        else if (theScore > thePar)
        {
            scoreText.color = myRed;
        }
        else
        {
            scoreText.color = Color.white;
        }
    }

    /// <summary>
    /// Does the same for the live hole, using scoreMan.score against scoreMan.parScore. A score of
    /// 0 counts as no shot taken yet, so the row shows a faded "-" in place of the number written
    /// just before.
    /// </summary>
    void ChangeShotsColor(Text text)
    {
        if (scoreMan.score != 0)
        {
            if (scoreMan.score < scoreMan.parScore)
            {
                end = myGreen;
            }
            else if (scoreMan.score > scoreMan.parScore)
            {
                end = myRed;
            }
            else
            {
                end = Color.white;
            }

            text.color = end;

        }
        else
        {
            text.color = myFaded;
            text.text = "-";
        }
    }


    /// <summary>
    /// Passes straight through to ChangeShotsColor.
    /// </summary>
    void changeColor(Text text)
    {
        ChangeShotsColor(text);
    }

    /// <summary>
    /// Only while the LevelManager's sbShowing flag is set, writes the live shot count into the row
    /// for the given hole and colours it. A hole outside 1–9 changes nothing.
    /// </summary>
    void updateScore(int hole)
    {
        if (levMan.sbShowing)
        {
            if (hole == 1)
            {
                score1Text.text = scoreMan.score.ToString();


                changeColor(score1Text);
            }
            else if (hole == 2)
            {
                score2Text.text = scoreMan.score.ToString();

                changeColor(score2Text);
            }
            else if (hole == 3)
            {
                score3Text.text = scoreMan.score.ToString();

                changeColor(score3Text);
            }
            else if (hole == 4)
            {
                score4Text.text = scoreMan.score.ToString();

                changeColor(score4Text);
            }
            else if (hole == 5)
            {
                score5Text.text = scoreMan.score.ToString();

                changeColor(score5Text);
            }
            else if (hole == 6)
            {
                score6Text.text = scoreMan.score.ToString();

                changeColor(score6Text);
            }
            else if (hole == 7)
            {
                score7Text.text = scoreMan.score.ToString();

                changeColor(score7Text);
            }
            else if (hole == 8)
            {
                score8Text.text = scoreMan.score.ToString();

                changeColor(score8Text);
            }
            else if (hole == 9)
            {
                score9Text.text = scoreMan.score.ToString();

                changeColor(score9Text);
            }
        }
    }

    /// <summary>
    /// Shows the running score with its sign and colour: +2 appears red as "+2", -1 appears green
    /// as "-1", and 0 appears white as "par". Before any shot has been counted, currentTotalShots
    /// is 0 and a faded "-" is shown.
    /// </summary>
    void formatLiveScore()
    {
        if (currentTotalShots != 0)
        {
            if (liveScore > 0)
            {
                liveScoreText.text = "+" + liveScore.ToString();
                liveScoreText.color = myRed;
            }
            else if (liveScore < 0)
            {
                liveScoreText.text = liveScore.ToString();
                liveScoreText.color = myGreen;
            }
            else
            {
                liveScoreText.text = "par";
                liveScoreText.color = Color.white;
            }
        }
        else
        {
            liveScoreText.text = "-";
            liveScoreText.color = myFaded;
        }
    }


    // Update is called once per frame
    void Update () {
        // Runs every frame, so all values follow the ScoreManager as shots are taken.
        updateScore(currentHole);

        // Each branch adds the saved scores of the earlier holes to the live count, and subtracts
        // their pars plus scoreMan.parScore. On hole 3 with scores 4 and 3, a live count of 5 and
        // pars 4, 4 and 4, this gives 12 - 12 = 0. The level and par labels of holes reached so
        // far are set to white.
        if (currentHole == 1)
        {
            currentTotalShots = scoreMan.score;
            liveScore = currentTotalShots - scoreMan.parScore;
            level1Text.color = Color.white;

            par1Text.color = Color.white;
            score1Text.text = scoreMan.score.ToString();
            ChangeShotsColor(score1Text);
        }
        else if (currentHole == 2)
        {
            currentTotalShots = score1 + scoreMan.score;
            liveScore = currentTotalShots - (par1 + scoreMan.parScore);
            level1Text.color = Color.white;
            level2Text.color = Color.white;

            par1Text.color = Color.white;
            par2Text.color = Color.white;
            score2Text.text = scoreMan.score.ToString();
            ChangeShotsColor(score2Text);
        }
        else if (currentHole == 3)
        {
            currentTotalShots = score1 + score2 + scoreMan.score;
            liveScore = score1 + score2 + scoreMan.score - (par1 + par2 + scoreMan.parScore);
            level1Text.color = Color.white;
            level2Text.color = Color.white;
            level3Text.color = Color.white;

            par1Text.color = Color.white;
            par2Text.color = Color.white;
            par3Text.color = Color.white;
            score3Text.text = scoreMan.score.ToString();
            ChangeShotsColor(score3Text);
        }
        else if (currentHole == 4)
        {
            currentTotalShots = score1 + score2 + score3 + scoreMan.score;
            liveScore = currentTotalShots - (par1 + par2 + par3 + scoreMan.parScore);
            level1Text.color = Color.white;
            level2Text.color = Color.white;
            level3Text.color = Color.white;
            level4Text.color = Color.white;

            par1Text.color = Color.white;
            par2Text.color = Color.white;
            par3Text.color = Color.white;
            par4Text.color = Color.white;
            score4Text.text = scoreMan.score.ToString();
            ChangeShotsColor(score4Text);
        }
        else if (currentHole == 5)
        {
            currentTotalShots = score1 + score2 + score3 + score4 + scoreMan.score;
            liveScore = currentTotalShots - (par1 + par2 + par3 + par4 + scoreMan.parScore);
            level1Text.color = Color.white;
            level2Text.color = Color.white;
            level3Text.color = Color.white;
            level4Text.color = Color.white;
            level5Text.color = Color.white;

            par1Text.color = Color.white;
            par2Text.color = Color.white;
            par3Text.color = Color.white;
            par4Text.color = Color.white;
            par5Text.color = Color.white;
            score5Text.text = scoreMan.score.ToString();
            ChangeShotsColor(score5Text);
        }
        else if (currentHole == 6)
        {
            currentTotalShots = score1 + score2 + score3 + score4 + score5 + scoreMan.score;
            liveScore = currentTotalShots - (par1 + par2 + par3 + par4 + par5 + scoreMan.parScore);
            level1Text.color = Color.white;
            level2Text.color = Color.white;
            level3Text.color = Color.white;
            level4Text.color = Color.white;
            level5Text.color = Color.white;
            level6Text.color = Color.white;

            par1Text.color = Color.white;
            par2Text.color = Color.white;
            par3Text.color = Color.white;
            par4Text.color = Color.white;
            par5Text.color = Color.white;
            par5Text.color = Color.white;
            par6Text.color = Color.white;
            score6Text.text = scoreMan.score.ToString();
            ChangeShotsColor(score6Text);
        }
        else if (currentHole == 7)
        {
            currentTotalShots = score1 + score2 + score3 + score4 + score5 + score6 + scoreMan.score;
            liveScore = currentTotalShots - (par1 + par2 + par3 + par4 + par5 + par6 + scoreMan.parScore);
            level1Text.color = Color.white;
            level2Text.color = Color.white;
            level3Text.color = Color.white;
            level4Text.color = Color.white;
            level5Text.color = Color.white;
            level6Text.color = Color.white;
            level7Text.color = Color.white;

            par1Text.color = Color.white;
            par2Text.color = Color.white;
            par3Text.color = Color.white;
            par4Text.color = Color.white;
            par5Text.color = Color.white;
            par5Text.color = Color.white;
            par6Text.color = Color.white;
            par7Text.color = Color.white;

            score7Text.text = scoreMan.score.ToString();
            ChangeShotsColor(score7Text);
        }
        else if (currentHole == 8)
        {
            currentTotalShots = score1 + score2 + score3 + score4 + score5 + score6 + score7 + scoreMan.score;
            liveScore = currentTotalShots - (par1 + par2 + par3 + par4 + par5 + par6 + par7 + scoreMan.parScore);
            level1Text.color = Color.white;
            level2Text.color = Color.white;
            level3Text.color = Color.white;
            level4Text.color = Color.white;
            level5Text.color = Color.white;
            level6Text.color = Color.white;
            level7Text.color = Color.white;
            level8Text.color = Color.white;

            par1Text.color = Color.white;
            par2Text.color = Color.white;
            par3Text.color = Color.white;
            par4Text.color = Color.white;
            par5Text.color = Color.white;
            par5Text.color = Color.white;
            par6Text.color = Color.white;
            par7Text.color = Color.white;
            par8Text.color = Color.white;
            score8Text.text = scoreMan.score.ToString();
            ChangeShotsColor(score8Text);
        }
        else if (currentHole == 9)
        {
            currentTotalShots = score1 + score2 + score3 + score4 + score5 + score6 + score7 + score8 + scoreMan.score;
            liveScore = currentTotalShots - (par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + scoreMan.parScore);
            level1Text.color = Color.white;
            level2Text.color = Color.white;
            level3Text.color = Color.white;
            level4Text.color = Color.white;
            level5Text.color = Color.white;
            level6Text.color = Color.white;
            level7Text.color = Color.white;
            level8Text.color = Color.white;
            level9Text.color = Color.white;

            par1Text.color = Color.white;
            par2Text.color = Color.white;
            par3Text.color = Color.white;
            par4Text.color = Color.white;
            par5Text.color = Color.white;
            par5Text.color = Color.white;
            par6Text.color = Color.white;
            par7Text.color = Color.white;
            par8Text.color = Color.white;
            par9Text.color = Color.white;
            score9Text.text = scoreMan.score.ToString();
            ChangeShotsColor(score9Text);

            // Only on the last hole, once the level is complete. sbDone ensures the best-score
            // check and the total colouring happen on one frame only, for example 34 shots against
            // a totalPar of 36 turns the total green.
            if (levMan.levelComplete && !sbDone)
            {
                UpdateSavedScores();
                changePlayedColor(shotsTotalText, currentTotalShots, totalPar);
                sbDone = true;
            }
        }


        // This runs after the branch, so the live label uses the totals computed on this frame.
        formatLiveScore();


        shotsTotalText.text = currentTotalShots.ToString();

    }

    /// <summary>
    /// A result counts as a new best only when it is strictly lower than the saved best, so an
    /// equal score saves nothing. When no best is saved yet, any finished round becomes the best.
    /// </summary>
    void UpdateSavedScores()
    {
        if (ObscuredPrefs.HasKey("bestScorePref"))
        {
            int bs = ObscuredPrefs.GetInt("bestScorePref");

            if (liveScore < bs)
            {
                SaveAwardUnlock();
            }
        }
        else
        {
            SaveAwardUnlock();
        }
    }

    /// <summary>
    /// Shows the new best with the same sign rules as Start, marks it in gold and updates the star.
    /// It then saves the best, calls the unlock and theme managers, and starts the celebration,
    /// which checks the gold target again itself.
    /// </summary>
    void SaveAwardUnlock()
    {
        if(liveScore > 0)
        {
            bestNum.text = "+" + liveScore.ToString();
        }
        else if (liveScore < 0)
        {
            bestNum.text = liveScore.ToString();
        }
        else
        {
            bestNum.text = "par";
        }
        bestText.text = "new best!";
        bestText.color = myGold;
        AwardCoin(liveScore);
        SaveBestScore();
        um.UnlockCourses();

        tm.maxTheme = tm.GetMaxThemes();

        StartCoroutine(CelebrateStar());
    }

    /// <summary>
    /// Writes the result twice: under a per-course key, for example "bestScore2" for a scene named
    /// "2-x", and under the shared "bestScorePref" that Start and UpdateSavedScores read.
    /// </summary>
    void SaveBestScore()
    {
        var scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        string[] str = sceneName.Split('-');
        string bestKey = "bestScore" + str[0];

        ObscuredPrefs.SetInt(bestKey, liveScore);

        ObscuredPrefs.SetInt("bestScorePref", liveScore);
    }


    /// <summary>
    /// Runs only when the new result reaches the gold target and the star was not already awarded.
    /// If the scene-name prefix is not an integer, TryParse leaves courseNum at 0, and AchMaster
    /// receives 0.
    /// </summary>
    IEnumerator CelebrateStar()
    {
        if (liveScore <= goldTarget && !alreadyAwarded)
        {
            var scene = SceneManager.GetActiveScene();
            string sceneName = scene.name;
            string[] str = sceneName.Split('-');
            int courseNum;
            int.TryParse(str[0], out courseNum);
            gpgMan.AchMaster(courseNum);

            // Set before the animation starts, so that any later call skips the achievement and
            // the particles.
            alreadyAwarded = true;

            // Both axes scale the full star to 1.5 over 0.6 seconds with ping-pong looping,
            // starting after 1.3 seconds. The coroutine then waits 1.5 seconds before spawning
            // particles.
            LeanTween.scaleX(starFull.gameObject, 1.5f, 0.6f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong(0).setDelay(1.3f);
            LeanTween.scaleY(starFull.gameObject, 1.5f, 0.6f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong(0).setDelay(1.3f);
            yield return new WaitForSeconds(1.5f);
            // Up to 15 particles spawn, each after a random wait of 0.2–1.2 seconds. The integer
            // Random.Range excludes its upper bound, so positions range from -10 to 9 on x and y.
            // Any pass made while levelComplete is false spawns nothing and does not wait.
            for (int a = 0; a < 15; a++)
            {
                if (levMan.levelComplete)
                {
                    yield return new WaitForSeconds(Random.Range(0.2f, 1.2f));

                    var tp = new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), 0);
                    Instantiate(tarPar, tp, transform.rotation);
                }
            }

        }

    }
}
