/*
 * Keeps one persistent object that signs the player in to Google Play Games and pushes progress
 * stored in ObscuredPrefs to it. On start it attempts sign-in and, when the current scene is the
 * splash scene, reports course unlocks and master achievements. ShowAchievements and
 * ShowLeaderboards each authenticate again, push achievements or scores, and then open the
 * matching platform UI. Per-course best scores are summed into one total leaderboard, and
 * per-course best times each go to their own leaderboard. The result of every report is ignored.
 */
using UnityEngine;
using GooglePlayGames;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SocialPlatforms;

public class GPGManager : MonoBehaviour {

    /// <summary>
    /// Both references are looked up once in Start, in whichever scene is loaded then, and are used
    /// later inside the sign-in callbacks.
    /// </summary>
    MySceneManager msm;
    UnlockManager ul;

    /// <summary>
    /// Singleton reference, claimed by the first GPGManager whose Start runs.
    /// </summary>
    public static GPGManager instance = null;

    void Start () {
        // A later duplicate destroys itself and returns early, so it neither persists nor starts a
        // second sign-in.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }
        // Keeps the manager, and the object that instance points to, alive across scene loads.
        DontDestroyOnLoad(gameObject);

        msm = FindObjectOfType<MySceneManager>();
        ul = FindObjectOfType<UnlockManager>();
        SignInUser();
    }

    public void PostScore(int score, string leaderboard)
    {
        // The success flag is discarded, so a failed post is not retried here;
        // PostAllScoresAndTimes is the path that sends the stored values again.
        Social.ReportScore(score, leaderboard, success =>
        {
        });
    }

    public void ShowAchievements()
    {
        //Authenticate
        PlayGamesPlatform.DebugLogEnabled = false;
        // Activate makes the Play Games platform the active Social platform, so the Social calls
        // below go to it.
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
            // If authentication fails, nothing is reported and no UI is opened.
            if (success)
            {
                //Unlock Main Achievements
                ul.UnlockCourses(); //check to make sure all courses are unlocked.
                // Unlocks and master checks are sent before the achievements UI is requested.
                CheckForMasterAchs();

                //Show Achievements UI
                Social.ShowAchievementsUI();
            }
        });
    }

    public void ShowLeaderboards()
    {
        //Authenticate
        PlayGamesPlatform.DebugLogEnabled = false;
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                //Post Scores
                PostAllScoresAndTimes();

                //Show Leaderboards UI
                Social.ShowLeaderboardUI();
            }
        });
    }

    /// <summary>
    /// Reports a course's master achievement when that course's best score exists and is at or
    /// below its threshold. For example, a bestScore9 of -15 qualifies because -15 &lt;= -14, while
    /// -13 does not. A missing key skips the course, and achievements already earned are reported
    /// again on each call.
    /// </summary>
    void CheckForMasterAchs()
    {
        //Unlock Master Achievements
        if (ObscuredPrefs.HasKey("bestScore1") && ObscuredPrefs.GetInt("bestScore1") <= -10) {
            AchMaster(1);
        }
        if (ObscuredPrefs.HasKey("bestScore2") && ObscuredPrefs.GetInt("bestScore2") <= -11) {
            AchMaster(2);
        }
        if (ObscuredPrefs.HasKey("bestScore3") && ObscuredPrefs.GetInt("bestScore3") <= -12) {
            AchMaster(3);
        }
        if (ObscuredPrefs.HasKey("bestScore4") && ObscuredPrefs.GetInt("bestScore4") <= -11) {
            AchMaster(4);
        }
        if (ObscuredPrefs.HasKey("bestScore5") && ObscuredPrefs.GetInt("bestScore5") <= -13) {
            AchMaster(5);
        }
        if (ObscuredPrefs.HasKey("bestScore6") && ObscuredPrefs.GetInt("bestScore6") <= -11) {
            AchMaster(6);
        }
        if (ObscuredPrefs.HasKey("bestScore7") && ObscuredPrefs.GetInt("bestScore7") <= -11) {
            AchMaster(7);
        }
        if (ObscuredPrefs.HasKey("bestScore8") && ObscuredPrefs.GetInt("bestScore8") <= -12) {
            AchMaster(8);
        }
        if (ObscuredPrefs.HasKey("bestScore9") && ObscuredPrefs.GetInt("bestScore9") <= -14) {
            AchMaster(9);
        }
        if (ObscuredPrefs.HasKey("bestScore10") && ObscuredPrefs.GetInt("bestScore10") <= -13) {
            AchMaster(10);
        }
        if (ObscuredPrefs.HasKey("bestScore11") && ObscuredPrefs.GetInt("bestScore11") <= -13) {
            AchMaster(11);
        }
    }

    /// <summary>
    /// Maps course numbers 2 through 11 to their unlock achievement id and reports each at 100
    /// percent progress, which completes it; course 1 has no entry here.
    /// </summary>
    public void AchUnlockCourse(int i)
    {
        string course = string.Empty;
        if (i == 2) {
            course = "ACHIEVEMENT_ID_COURSE_2_UNLOCKED";
        } else if (i == 3) {
            course = "ACHIEVEMENT_ID_COURSE_3_UNLOCKED";
        } else if (i == 4) {
            course = "ACHIEVEMENT_ID_COURSE_4_UNLOCKED";
        } else if (i == 5) {
            course = "ACHIEVEMENT_ID_COURSE_5_UNLOCKED";
        } else if (i == 6) {
            course = "ACHIEVEMENT_ID_COURSE_6_UNLOCKED";
        } else if (i == 7) {
            course = "ACHIEVEMENT_ID_COURSE_7_UNLOCKED";
        } else if (i == 8) {
            course = "ACHIEVEMENT_ID_COURSE_8_UNLOCKED";
        } else if (i == 9) {
            course = "ACHIEVEMENT_ID_COURSE_9_UNLOCKED";
        } else if (i == 10) {
            course = "ACHIEVEMENT_ID_COURSE_10_UNLOCKED";
        } else if (i == 11) {
            course = "ACHIEVEMENT_ID_COURSE_11_UNLOCKED";
        }
        Social.ReportProgress(course, 100.0, success => { });
    }

    /// <summary>
    /// Uses the same mapping pattern as AchUnlockCourse, but for master achievements, and covers
    /// courses 1 through 11.
    /// </summary>
    public void AchMaster(int i)
    {
        string course = string.Empty;
        if (i == 1) {
            course = "ACHIEVEMENT_ID_COURSE_1_MASTER";
        } else if (i == 2) {
            course = "ACHIEVEMENT_ID_COURSE_2_MASTER";
        } else if (i == 3) {
            course = "ACHIEVEMENT_ID_COURSE_3_MASTER";
        } else if (i == 4) {
            course = "ACHIEVEMENT_ID_COURSE_4_MASTER";
        } else if (i == 5) {
            course = "ACHIEVEMENT_ID_COURSE_5_MASTER";
        } else if (i == 6) {
            course = "ACHIEVEMENT_ID_COURSE_6_MASTER";
        } else if (i == 7) {
            course = "ACHIEVEMENT_ID_COURSE_7_MASTER";
        } else if (i == 8) {
            course = "ACHIEVEMENT_ID_COURSE_8_MASTER";
        } else if (i == 9) {
            course = "ACHIEVEMENT_ID_COURSE_9_MASTER";
        } else if (i == 10) {
            course = "ACHIEVEMENT_ID_COURSE_10_MASTER";
        } else if (i == 11) {
            course = "ACHIEVEMENT_ID_COURSE_11_MASTER";
        }
        Social.ReportProgress(course, 100.0, success => { });
    }

#region silentSignIn

    //Called at game startup. Attempts silent sign-in.
    public void SignInUser()
    {
        PlayGamesPlatform.DebugLogEnabled = false;
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                // Outside the splash scene, the silent sign-in only authenticates and reports
                // nothing.
                if (msm.sceneName == "splash")
                {
                    //Silently Unlock Main Achievements
                    ul.UnlockCourses();
                    CheckForMasterAchs();
                }
            }
        });
    }

    void SignOutUser()
    {
        PlayGamesPlatform.Instance.SignOut();
    }

    // Post any scores which were set while offline.
    void PostAllScoresAndTimes()
    {
        //Scores
        PostTotalScore();

        //Times
        PostOakParkTime();
        // Each course's time goes to its own leaderboard, and each Post method skips a course that
        // has no stored time.
        PostFairmountTime();
        PostCastlecreekTime();
        PostAbbeyFieldsTime();
        PostGlenhavenTime();
        PostLibertyPeaksTime();
        PostPineGroveTime();
        PostSandyGulfTime();
        PostFoxrockTime();
        PostCrescentBayTime();
        PostMiddletonTime();
    }

#endregion silentSignIn

#region secondaryValidPost
    /*This post will happen most of the time silently and right in the background but can also be triggered manually if we call
     * the leaderboards button directly and clicking will cause us to check that we are logged in and have participated.
     */
    public void PostTotalScore()
    {
        // Sums each stored per-course best score, and missing courses add nothing, so 0 is posted
        // when no key exists. For example, stored scores of -3, 2 and -1 post -2 to the total
        // leaderboard.
        int score = 0;
        if (ObscuredPrefs.HasKey("bestScore1"))
        {
            score += ObscuredPrefs.GetInt("bestScore1");
        }
        if (ObscuredPrefs.HasKey("bestScore2"))
        {
            score += ObscuredPrefs.GetInt("bestScore2");
        }
        if (ObscuredPrefs.HasKey("bestScore3"))
        {
            score += ObscuredPrefs.GetInt("bestScore3");
        }
        if (ObscuredPrefs.HasKey("bestScore4"))
        {
            score += ObscuredPrefs.GetInt("bestScore4");
        }
        if (ObscuredPrefs.HasKey("bestScore5"))
        {
            score += ObscuredPrefs.GetInt("bestScore5");
        }
        if (ObscuredPrefs.HasKey("bestScore6"))
        {
            score += ObscuredPrefs.GetInt("bestScore6");
        }
        if (ObscuredPrefs.HasKey("bestScore7"))
        {
            score += ObscuredPrefs.GetInt("bestScore7");
        }
        if (ObscuredPrefs.HasKey("bestScore8"))
        {
            score += ObscuredPrefs.GetInt("bestScore8");
        }
        if (ObscuredPrefs.HasKey("bestScore9"))
        {
            score += ObscuredPrefs.GetInt("bestScore9");
        }
        if (ObscuredPrefs.HasKey("bestScore10"))
        {
            score += ObscuredPrefs.GetInt("bestScore10");
        }
        if (ObscuredPrefs.HasKey("bestScore11"))
        {
            score += ObscuredPrefs.GetInt("bestScore11");
        }
        PostScore(score, "LEADERBOARD_ID_TOTAL_SCORE");
    }

    public void PostOakParkTime()
    {
        if (ObscuredPrefs.HasKey("bestCourse1TimePref"))
        {
            // The stored time is multiplied by 10 before posting, so 42 is posted as 420; every
            // course below uses the same scaling.
            int score = ObscuredPrefs.GetInt("bestCourse1TimePref") * 10;
            PostScore(score, "LEADERBOARD_ID_COURSE_1");
        }
    }
    public void PostFairmountTime()
    {
        if (ObscuredPrefs.HasKey("bestCourse2TimePref"))
        {
            int score = ObscuredPrefs.GetInt("bestCourse2TimePref") * 10;
            PostScore(score, "LEADERBOARD_ID_COURSE_2");
        }
    }
    public void PostCastlecreekTime()
    {
        if (ObscuredPrefs.HasKey("bestCourse3TimePref"))
        {
            int score = ObscuredPrefs.GetInt("bestCourse3TimePref") * 10;
            PostScore(score, "LEADERBOARD_ID_COURSE_3");
        }
    }
    public void PostAbbeyFieldsTime()
    {
        if (ObscuredPrefs.HasKey("bestCourse4TimePref"))
        {
            int score = ObscuredPrefs.GetInt("bestCourse4TimePref") * 10;
            PostScore(score, "LEADERBOARD_ID_COURSE_4");
        }
    }
    public void PostGlenhavenTime()
    {
        if (ObscuredPrefs.HasKey("bestCourse5TimePref"))
        {
            int score = ObscuredPrefs.GetInt("bestCourse5TimePref") * 10;
            PostScore(score, "LEADERBOARD_ID_COURSE_5");
        }
    }
    public void PostLibertyPeaksTime()
    {
        if (ObscuredPrefs.HasKey("bestCourse6TimePref"))
        {
            int score = ObscuredPrefs.GetInt("bestCourse6TimePref") * 10;
            PostScore(score, "LEADERBOARD_ID_COURSE_6");
        }
    }
    public void PostPineGroveTime()
    {
        if (ObscuredPrefs.HasKey("bestCourse7TimePref"))
        {
            int score = ObscuredPrefs.GetInt("bestCourse7TimePref") * 10;
            PostScore(score, "LEADERBOARD_ID_COURSE_7");
        }
    }
    public void PostSandyGulfTime()
    {
        if (ObscuredPrefs.HasKey("bestCourse8TimePref"))
        {
            int score = ObscuredPrefs.GetInt("bestCourse8TimePref") * 10;
            PostScore(score, "LEADERBOARD_ID_COURSE_8");
        }
    }
    public void PostFoxrockTime()
    {
        if (ObscuredPrefs.HasKey("bestCourse9TimePref"))
        {
            int score = ObscuredPrefs.GetInt("bestCourse9TimePref") * 10;
            PostScore(score, "LEADERBOARD_ID_COURSE_9");
        }
    }
    public void PostCrescentBayTime()
    {
        if (ObscuredPrefs.HasKey("bestCourse10TimePref"))
        {
            int score = ObscuredPrefs.GetInt("bestCourse10TimePref") * 10;
            PostScore(score, "LEADERBOARD_ID_COURSE_10");
        }
    }
    public void PostMiddletonTime()
    {
        if (ObscuredPrefs.HasKey("bestCourse11TimePref"))
        {
            int score = ObscuredPrefs.GetInt("bestCourse11TimePref") * 10;
            PostScore(score, "LEADERBOARD_ID_COURSE_11");
        }
    }
#endregion secondaryValidPost
}
