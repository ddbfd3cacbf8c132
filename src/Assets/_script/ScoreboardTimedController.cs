/*
 * Runs the speedrun scoreboard for a course of nine holes. Start finds every label by name and
 * fills in the course title, play count and best course time. It also shows the per-hole best
 * times and the times of holes already finished, the ones before ScoreManager.currentHole, each
 * coloured against its best. Hole times and bests are saved as float seconds, but every total is
 * summed in rounded int hundredths. Start keeps the finished holes' sum in playedTimeInts, and
 * AddUpLevelTimes, using TimeManager.levelTime, adds the current hole to it for the live total.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The speedrun scoreboard: the time counterpart of ScoreboardController.
public class ScoreboardTimedController : MonoBehaviour {
    GameGUIController scoreboard;
    ScoreManager scoreMan;
    TimeManager timMan;

    public Color myRed = new Color(255f / 255f, 130f / 255f, 130f / 255f);
    public Color myGreen = new Color(130f / 255f, 255f / 255f, 130f / 255f);

    public bool sbDone;

    public Text time1Text;
    public Text time2Text;
    public Text time3Text;
    public Text time4Text;
    public Text time5Text;
    public Text time6Text;
    public Text time7Text;
    public Text time8Text;
    public Text time9Text;

    public Text best1Text;
    public Text best2Text;
    public Text best3Text;
    public Text best4Text;
    public Text best5Text;
    public Text best6Text;
    public Text best7Text;
    public Text best8Text;
    public Text best9Text;

    public float best1;
    public float best2;
    public float best3;
    public float best4;
    public float best5;
    public float best6;
    public float best7;
    public float best8;
    public float best9;

    public Text liveScoreText;
    public Text bestText;
    public Text bestNum;
    public Text playsNum;
    Text courseTitle;
    Text totalBestText;

    public GameObject okB;
    public GameObject nextB;
    public GameObject coursesB;
    public GameObject restartB;

    /// <summary>
    /// The run's total in hundredths: finished holes only, and after AddUpLevelTimes the current
    /// hole as well.
    /// </summary>
    public int currentTotalTimeInts;
    /// <summary>
    /// Summed once in Start and never changed afterwards, so repeated AddUpLevelTimes calls replace
    /// the current hole's share instead of adding it twice.
    /// </summary>
    int playedTimeInts;

    void Start()
    {
        scoreboard = FindObjectOfType<GameGUIController>();
        scoreMan = FindObjectOfType<ScoreManager>();
        timMan = FindObjectOfType<TimeManager>();

        // GameObject.Find returns null for a missing or inactive object, so each named object must
        // be active when Start runs, or GetComponent throws.
        time1Text = GameObject.Find("time1").GetComponent<Text>();
        time2Text = GameObject.Find("time2").GetComponent<Text>();
        time3Text = GameObject.Find("time3").GetComponent<Text>();
        time4Text = GameObject.Find("time4").GetComponent<Text>();
        time5Text = GameObject.Find("time5").GetComponent<Text>();
        time6Text = GameObject.Find("time6").GetComponent<Text>();
        time7Text = GameObject.Find("time7").GetComponent<Text>();
        time8Text = GameObject.Find("time8").GetComponent<Text>();
        time9Text = GameObject.Find("time9").GetComponent<Text>();
        best1Text = GameObject.Find("best1").GetComponent<Text>();
        best2Text = GameObject.Find("best2").GetComponent<Text>();
        best3Text = GameObject.Find("best3").GetComponent<Text>();
        best4Text = GameObject.Find("best4").GetComponent<Text>();
        best5Text = GameObject.Find("best5").GetComponent<Text>();
        best6Text = GameObject.Find("best6").GetComponent<Text>();
        best7Text = GameObject.Find("best7").GetComponent<Text>();
        best8Text = GameObject.Find("best8").GetComponent<Text>();
        best9Text = GameObject.Find("best9").GetComponent<Text>();

        liveScoreText = GameObject.Find("liveScore").GetComponent<Text>();
        bestText = GameObject.Find("bestText").GetComponent<Text>();
        bestNum = GameObject.Find("bestNum").GetComponent<Text>();
        playsNum = GameObject.Find("playsNum").GetComponent<Text>();
        totalBestText = GameObject.Find("totalBest").GetComponent<Text>();

        courseTitle = GameObject.Find("title").GetComponent<Text>();
        courseTitle.text = ObscuredPrefs.GetString("courseTitlePref");

        // The part before the first dash names the play counter: a scene named 3-… reads
        // playsCourse3Pref, and a name without a dash uses the whole name.
        string[] str = SceneManager.GetActiveScene().name.Split('-');
        string playKey = "playsCourse" + str[0] + "Pref";
        if (ObscuredPrefs.HasKey(playKey))
        {
            // N0 adds the culture's group separators, for example 1,234. With no key saved, the
            // label keeps whatever text the scene gave it.
            playsNum.text = ObscuredPrefs.GetInt(playKey).ToString("N0");
        }

        if (ObscuredPrefs.HasKey("bestCourseTimePref"))
        {
            // The course best is stored as int hundredths, unlike the per-hole bests, which are
            // float seconds.
            bestNum.text = timMan.IntHundrethsToString(ObscuredPrefs.GetInt("bestCourseTimePref"));
        }
        else
        {
            bestNum.text = "-";
        }

        sbDone = false;

        okB = GameObject.Find("Canvas/Scoreboard/Panel3/okBtn");
        nextB = GameObject.Find("Canvas/Scoreboard/Panel3/nextBtn");
        coursesB = GameObject.Find("Canvas/Scoreboard/Panel3/coursesBtn");
        restartB = GameObject.Find("Canvas/Scoreboard/Panel3/restartBtn");
        // Hole 9 is the last, so it offers courses and restart instead of next.
        nextB.SetActive(scoreMan.currentHole != 9);
        coursesB.SetActive(scoreMan.currentHole == 9);
        restartB.SetActive(scoreMan.currentHole == 9);

        // A hole with no saved best reads 0; it shows as '-' below but still counts as 0 in
        // AddUpRecordTimes.
        best1 = ObscuredPrefs.GetFloat("bestTime1Pref");
        best2 = ObscuredPrefs.GetFloat("bestTime2Pref");
        best3 = ObscuredPrefs.GetFloat("bestTime3Pref");
        best4 = ObscuredPrefs.GetFloat("bestTime4Pref");
        best5 = ObscuredPrefs.GetFloat("bestTime5Pref");
        best6 = ObscuredPrefs.GetFloat("bestTime6Pref");
        best7 = ObscuredPrefs.GetFloat("bestTime7Pref");
        best8 = ObscuredPrefs.GetFloat("bestTime8Pref");
        best9 = ObscuredPrefs.GetFloat("bestTime9Pref");

        // Hole n maps to index n-1. The floats are copied into bests, so later changes to
        // best1..best9 do not reach this array.
        Text[] bestTexts = { best1Text, best2Text, best3Text, best4Text, best5Text, best6Text, best7Text, best8Text, best9Text };
        float[] bests = { best1, best2, best3, best4, best5, best6, best7, best8, best9 };
        Text[] timeTexts = TimeTexts();
        playedTimeInts = 0;
        for (int hole = 1; hole <= 9; hole++)
        {
            bestTexts[hole - 1].text = bests[hole - 1] > 0 ? timMan.FloatTimeToString(bests[hole - 1]) : "-";
            // Only holes before currentHole are finished: on hole 4, holes 1 to 3 are read from
            // time1Pref..time3Pref, shown, coloured and summed.
            if (hole < scoreMan.currentHole)
            {
                float time = ObscuredPrefs.GetFloat("time" + hole + "Pref");
                timeTexts[hole - 1].text = timMan.FloatTimeToString(time);
                changePlayedColor(timeTexts[hole - 1], time, bests[hole - 1]);
                // Summing rounded hundredths keeps the total equal to the sum of the shown times:
                // 1.004 s twice gives 100 + 100 = 200, where 2.008 s would round to 201.
                playedTimeInts += timMan.FloatTimeToHundreths(time);
            }
        }
        AddUpRecordTimes();

        currentTotalTimeInts = playedTimeInts;
        liveScoreText.text = timMan.IntHundrethsToString(currentTotalTimeInts);

        scoreboard.GetComponent<RectTransform>().localPosition = new Vector2(0, -2200);
    }

    Text[] TimeTexts()
    {
        return new Text[] { time1Text, time2Text, time3Text, time4Text, time5Text, time6Text, time7Text, time8Text, time9Text };
    }

    // This hole's time, and the running total of the course.
    public void AddUpLevelTimes()
    {
        // currentHole is 1-based, so hole 9 writes time9Text.
        TimeTexts()[scoreMan.currentHole - 1].text = timMan.FloatTimeToString(timMan.levelTime);
        // With 4250 hundredths already finished and levelTime 12.34 s, the total shown is 4250 +
        // 1234 = 5484.
        currentTotalTimeInts = playedTimeInts + timMan.FloatTimeToHundreths(timMan.levelTime);
        liveScoreText.text = timMan.IntHundrethsToString(currentTotalTimeInts);
    }

    // The total of the best hole times, added up as shown.
    public void AddUpRecordTimes()
    {
        int total = 0;
        foreach (float best in new float[] { best1, best2, best3, best4, best5, best6, best7, best8, best9 })
        {
            total += timMan.FloatTimeToHundreths(best);
        }
        totalBestText.text = timMan.IntHundrethsToString(total);
    }

    public void changePlayedColor(Text timeText, float time, float best)
    {
        // Comparing hundredths makes times that show the same count as a tie in white. With no
        // saved best (0), any time is larger and shows red.
        int t = timMan.FloatTimeToHundreths(time);
        int b = timMan.FloatTimeToHundreths(best);
        if (t < b)
        {
            timeText.color = myGreen;
        }
        else if (t > b)
        {
            timeText.color = myRed;
        }
        else
        {
            timeText.color = Color.white;
        }
    }
}
