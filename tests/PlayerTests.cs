// One test for each thing a player does in the game, played through the host's scenes.
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    static Color Background(string path)
    {
        return GameObject.Find(path).GetComponent<Image>().color;
    }

    [Fact]
    public void StartTheGame()
    {
        // The best of -10 is written before Game.Open, so start-up already sees it, and it is what
        // brings unlockedPref to 4 below.
        Play.Saved(() => ObscuredPrefs.SetInt("bestScore1", -10));
        // Exactly one SoundManager must exist once 0-main is open; a second copy makes
        // Assert.Single fail.
        Assert.Single(Object.FindObjectsOfType<SoundManager>());
        Assert.False(ObscuredPrefs.GetBool("isMutedPref") || ObscuredPrefs.GetBool("musicIsMutedPref"));
        // The save set neither mute key, so opening the game must write both with false.
        Assert.True(ObscuredPrefs.HasKey("isMutedPref") && ObscuredPrefs.HasKey("musicIsMutedPref"));
        Assert.Equal(4, ObscuredPrefs.GetInt("unlockedPref"));
        Assert.True(Object.FindObjectOfType<MusicManager>().auMenu.isPlaying);
        // Nothing about signing in is logged at open; after the 1.1 second wait and a visit to
        // settings, exactly one line is.
        Assert.Equal(0, Play.Logged("signed in"));

        Play.Run("wait 1.1", "click Canvas/settings", "key Escape");
        Assert.Equal(1, Play.Logged("signed in"));
        Assert.Single(Object.FindObjectsOfType<MySceneManager>());
        Assert.Null(Engine.Error);
        // The frame count is larger than Int32.MaxValue (2,147,483,647), and Game.Run must still
        // return true for it.
        Assert.True(Game.Run("frames 99999999999"));
    }

    [Fact]
    public void MainMenu()
    {
        // This first world only records the velocity that one start-box trigger gives ball0 one
        // second later; a fresh world is then started so the rest begins from the same state.
        Play.Start("wait 3", "trigger ball0 StartBox", "frames 1", "wait 1");
        var once = GameObject.Find("ball0").GetComponent<Rigidbody2D>().velocity;
        Play.Start("wait 3");
        var ball = GameObject.Find("ball0");
        Assert.NotNull(GameObject.Find("ball2"));
        Assert.StartsWith("patterns/", ball.GetComponent<SpriteRenderer>().sprite.name);

        // Reaching the start box again before its shot, a ball is still shot once.
        Play.Run("trigger ball0 StartBox", "trigger ball0 StartBox", "wait 1");
        Assert.True(ball.GetComponent<Rigidbody2D>().velocity.magnitude > 0);
        // The same velocity as the single trigger shows that the second trigger added no impulse.
        Assert.Equal(once, ball.GetComponent<Rigidbody2D>().velocity);

        var camera = Camera.main.transform.position;
        var other = GameObject.Find("ball1").GetComponent<Rigidbody2D>();
        // A contact of strength 20 with a disc moves the camera and sets ball1 moving; after one
        // second the camera is back where it was.
        Play.Run("collide ball0 disc 20");
        Assert.NotEqual(camera, Camera.main.transform.position);
        Assert.True(other.velocity.magnitude > 0);
        Play.Run("wait 1");
        Assert.Equal(camera, Camera.main.transform.position);

        var quit = GameObject.Find("Canvas/YesQuit(Clone)").transform;
        float x = quit.position.x;
        Play.Run("click Canvas/QuitButton", "wait 1");
        // The first click slides the confirm button 250 to the right; the precision argument
        // compares to two decimal places.
        Assert.Equal(x + 250, quit.position.x, 2);
        Play.Run("click Canvas/QuitButton");
        // A second click slides it back to its first x, and clicking it then raises
        // Engine.QuitRequested.
        Assert.Equal(x, GameObject.Find("Canvas/YesQuit(Clone)").transform.position.x, 2);
        Play.Run("click Canvas/YesQuit(Clone)");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void MovingBetweenScreens()
    {
        Play.Start("click Canvas/play");
        Assert.Equal("0-modes", Play.Scene);
        Play.Run("click Canvas/classic");
        Assert.Equal("0-courses", Play.Scene);
        // Two Escapes lead back from 0-courses through 0-modes to 0-main, and then settings opens
        // credits.
        Play.Run("key Escape", "key Escape", "click Canvas/settings", "click Canvas/credits");
        Assert.Equal("0-credits", Play.Scene);
        // Each Escape returns to 0-settings, so after the gpg and dev screens the scene is
        // settings again.
        Play.Run("key Escape", "click Canvas/gpg", "key Escape", "click Canvas/dev", "key Escape");
        Assert.Equal("0-settings", Play.Scene);
        Play.Run("key Escape", "click Canvas/theme");
        Assert.Equal(Scenes.ThemeScreen, Play.Scene);
        // Escape leaves the theme screen for settings, then settings for 0-main; the wait lets the
        // quit icon reach full alpha.
        Play.Run("key Escape", "key Escape", "wait 1");
        Assert.Equal("0-main", Play.Scene);
        Assert.Equal(1f, GameObject.Find("Canvas/QuitButton/qIcon").GetComponent<Image>().color.a);

        Play.Course("classic", 1);
        // Inside a hole, Escape pauses the game instead of leaving the scene.
        Play.Run("key Escape");
        Assert.True(Object.FindObjectOfType<PauseController>().isPaused);
    }

    [Fact]
    public void Settings()
    {
        // One click on each of the three buttons turns mute, music mute and quick resets on.
        Play.Start("click Canvas/settings", "click Canvas/sound", "click Canvas/music", "click Canvas/quickResets");
        Assert.True(ObscuredPrefs.GetBool("isMutedPref") && ObscuredPrefs.GetBool("musicIsMutedPref") && ObscuredPrefs.GetBool("quickResetsOn"));
        Assert.Equal("mute_icon", GameObject.Find("Canvas/sound/sndIcon").GetComponent<Image>().sprite.name);
        Assert.Equal("music-stop", GameObject.Find("Canvas/music/musIcon").GetComponent<Image>().sprite.name);
        Assert.Equal("tick", GameObject.Find("Canvas/quickResets/qckIcon").GetComponent<Image>().sprite.name);
        Assert.False(Object.FindObjectOfType<MusicManager>().auMenu.isPlaying);
        // A second click on music turns it back on, and the menu music plays again.
        Play.Run("click Canvas/music");
        Assert.True(Object.FindObjectOfType<MusicManager>().auMenu.isPlaying);

        Play.Run("click Canvas/Reset");
        Assert.Equal("Are you sure?", Play.Text("Canvas/resetText"));
        // Declining restores the button label and removes the confirm button, since
        // GameObject.Find returns null for an object that is absent or inactive.
        Play.Run("click Canvas/NoReset");
        Assert.Equal("reset progress", Play.Text("Canvas/resetText"));
        Assert.Null(GameObject.Find("Canvas/YesReset"));

        // The best is set while settings is open, so the YesReset click is the only thing that can
        // remove it.
        ObscuredPrefs.SetInt("bestScore1", -10);
        Play.Run("click Canvas/Reset", "click Canvas/YesReset");
        Assert.False(ObscuredPrefs.HasKey("bestScore1"));
        // After the reset, restartPref holds 30, the same count Restarts reads as 29 after one
        // restart in a new world.
        Assert.Equal(30, ObscuredPrefs.GetInt("restartPref"));
        Assert.Equal("0-settings", Play.Scene);
    }

    [Fact]
    public void Theme()
    {
        // Two themes are unlocked, and one ThemeUp from the first shows the halves pattern.
        Play.Saved(() => ObscuredPrefs.SetInt("unlockedPref", 2), "click Canvas/theme", "click Canvas/ThemeUp");
        Assert.Equal("patterns/halves", GameObject.Find("Canvas/Pattern/PatternSprite").GetComponent<Image>().sprite.name);
        Play.Run("click Canvas/BallUp");
        // BallUp stores the next ball index, 1, in currentBallPref.
        Assert.Equal(1, ObscuredPrefs.GetInt("currentBallPref"));

        Play.Run("key Escape");
        Play.Course("classic", 1);
        var ball = GameObject.Find("Player").GetComponent<SpriteRenderer>();
        var data = Object.FindObjectOfType<ThemeData>();
        // The ball on the course uses the pattern and the color1 tint that were chosen on the
        // theme screen.
        Assert.Equal("patterns/halves", ball.sprite.name);
        Assert.Equal(data.color1, ball.color);
    }

    [Fact]
    public void CourseSelect()
    {
        Play.Saved(() =>
        {
            ObscuredPrefs.SetInt("bestScore1", -10);
            ObscuredPrefs.SetInt("playsCourse1ClassicPref", 3);
            ObscuredPrefs.SetInt("lastClassic", 3);
            ObscuredPrefs.SetInt("bestCourse2TimePref", 6512);
        }, "click Canvas/play", "click Canvas/classic");
        // Only course 1 has a best, so the total shown is its -10, with the spaces kept in the
        // label.
        Assert.Equal("score    -10", Play.Text("Canvas/GameScore"));
        Assert.Equal("3", Play.Text("NewCoursePanel1/parNum"));
        Assert.Equal("-10", Play.Text("NewCoursePanel1/bestNum"));
        Assert.Equal(Color.white, Background("NewCoursePanel1/coin"));
        Assert.Equal("-14", Play.Text("NewCoursePanel5/lockedNum"));
        Assert.Equal(new Vector2(3500, 0), ((RectTransform)GameObject.Find("Content").transform).anchoredPosition);

        Play.Run("key Escape", "click Canvas/speedrun");
        // 6512 hundredths is 65.12 seconds, which is one minute and 5.12 seconds, hence "1:05.12".
        Assert.Equal("1:05.12", Play.Text("NewCoursePanel2/bestNum"));
        Play.Run("click Content/NewCoursePanel2");
        // Opening course 2 in speedrun loads hole 2-1 and saves the course title and lastSpeedrun.
        Assert.Equal("2-1", Play.Scene);
        Assert.Equal("fairmount", ObscuredPrefs.GetString("courseTitlePref"));
        Assert.Equal(2, ObscuredPrefs.GetInt("lastSpeedrun"));
    }

    [Fact]
    public void PlayAHole()
    {
        Play.Start();
        Play.Course("classic", 1);
        // This drag moves only 20 across and 10 down from the press point, unlike the 300 by 150
        // of Play.Shot, and it must not count as a shot.
        Play.Run("drag 600 400 580 390");
        Assert.Equal("0", Play.Text("Canvas/ShotsUI"));
        Play.Shot();
        Assert.Equal("1", Play.Text("Canvas/ShotsUI"));
        // The shot is counted both on screen and in score1Pref.
        Assert.Equal(1, ObscuredPrefs.GetInt("score1Pref"));
        Play.Run("wait 2");
        // Two seconds after the shot the ball has left and been put back once, logging one respawn
        // sound.
        Assert.Equal(1, Play.Logged("sound ana_respawn"));
        // A press released on the next frame draws no new line, so it shoots nothing.
        Engine.Mouse(new Vector3(600, 400), true, true, false);
        Play.Run("frames 1");
        Engine.Mouse(new Vector3(600, 400), false, false, true);
        Play.Run("frames 1");
        Assert.Equal("1", Play.Text("Canvas/ShotsUI"));

        // Hitting spikes and then the ground at strength 15 does not end the hole.
        Play.Run("collide Player spikes", "collide Player ground 15");
        Play.Shot();
        Play.Run("collide Target/disc Player 12", "wait 0.3");
        // Two shots on hole 1 give PAR, matching the hole 1 cases in
        // ClassicResultComparesShotsWithPar.
        Assert.Equal("PAR", Play.Text("Canvas/ResultUI"));
        Play.Run("wait 1.5");
        // After 1.5 seconds more, the scoreboard has slid in to y -20 and shows the result in
        // lower case.
        Assert.Equal(-20f, GameObject.Find("Canvas/Scoreboard").transform.localPosition.y, 1);
        Assert.Equal("par", Play.Text("Canvas/Scoreboard/liveScore"));
        Assert.Null(Engine.Error);
    }

    [Fact]
    public void PlayACourse()
    {
        Play.Start();
        Play.Course("classic", 1);
        for (int hole = 1; hole <= 9; hole++)
        {
            Play.Shot();
            // One shot and then a disc contact finishes each hole; the 1.5 second wait lets the
            // scoreboard with its next button come in.
            Play.Run("collide Target/disc Player 12", "wait 1.5");
            if (hole < 9)
            {
                Play.Run("click Canvas/Scoreboard/Panel3/nextBtn");
                // The next button loads 1-2 up to 1-9, and both the saved hole and
                // ScoreManager.currentHole follow it.
                Assert.Equal("1-" + (hole + 1), Play.Scene);
                Assert.Equal(hole + 1, ObscuredPrefs.GetInt("currentHolePref"));
                Assert.Equal(hole + 1, Object.FindObjectOfType<ScoreManager>().currentHole);
            }
        }
        Play.Run("wait 2");
        // The nine one-shot holes give a course total of -10, which is saved as the first best.
        Assert.Equal(-10, ObscuredPrefs.GetInt("bestScore1"));
        Assert.Equal("new best!", Play.Text("Canvas/Scoreboard/bestText"));
        Assert.Equal(Color.white, Object.FindObjectOfType<ScoreboardController>().starFull.color);
        // A best of -10 leaves four courses unlocked, as in StartTheGame, and the theme limit
        // follows the same count.
        Assert.Equal(4, ObscuredPrefs.GetInt("unlockedPref"));
        Assert.Equal(4, Object.FindObjectOfType<ThemeManager>().maxTheme);
        Assert.True(Social.Achievements.ContainsKey("ACHIEVEMENT_ID_COURSE_1_MASTER"));
        // Finishing the course counts one play.
        Assert.Equal(1, ObscuredPrefs.GetInt("playsCourse1ClassicPref"));
        Assert.Equal(1, Play.Logged("sound ana_complete"));
        Assert.NotNull(GameObject.Find("Canvas/Scoreboard/Panel3/coursesBtn"));
    }

    [Fact]
    public void Speedrun()
    {
        Play.Start();
        Play.Course("speedrun", 1);
        Play.Run("wait 2");
        var timer = Object.FindObjectOfType<TimeManager>();
        // After a two second wait the level timer reads 2 to one decimal place.
        Assert.Equal(2f, timer.levelTime, 1);
        // Restarting a hole not yet finished keeps a best of the same hole number from another course.
        ObscuredPrefs.SetFloat("bestTime1Pref", 5f);
        Play.Run("click Canvas/IngameRestartButton/Clickable");
        Assert.Equal(5f, ObscuredPrefs.GetFloat("bestTime1Pref"));
        // A restart writes no course-specific best for hole 1.
        Assert.False(ObscuredPrefs.HasKey("bestTime1-1Pref"));
        for (int hole = 1; hole <= 9; hole++)
        {
            // Each hole is held for one second before the disc contact, so each hole time is at
            // least about one second.
            Play.Run("wait 1", "collide Target/disc Player 12", "wait 1.5");
            if (hole < 9)
            {
                Play.Run("click Canvas/Scoreboard/Panel3/nextBtn");
            }
        }
        float time = ObscuredPrefs.GetFloat("time9Pref");
        // With no earlier best, the time of hole 9 becomes the best for course 1 hole 9.
        Assert.Equal(time, ObscuredPrefs.GetFloat("bestTime1-9Pref"));
        Assert.Equal(timer.FloatTimeToString(time), Play.Text("Canvas/Scoreboard/best9"));
        int total = ObscuredPrefs.GetInt("bestCourse1TimePref");
        // Nine holes of at least one second each give over 900 hundredths in total.
        Assert.True(total > 900);
        Assert.Equal(timer.IntHundrethsToString(total), Play.Text("Canvas/Scoreboard/bestNum"));
        Assert.Equal("new best!", Play.Text("Canvas/Scoreboard/bestText"));
        Play.Run("click Canvas/Scoreboard/Panel3/coursesBtn");
        // Course select formats the same total with its own formatter, and the two must agree.
        Assert.Equal(CourseSelectController.HundsToString(total), Play.Text("NewCoursePanel1/bestNum"));
        Assert.Equal("1", Play.Text("NewCoursePanel1/parNum"));
    }

    [Fact]
    public void Practice()
    {
        Play.Saved(() => ObscuredPrefs.SetInt("unlockedPref", 2), "click Canvas/play", "click Canvas/practice");
        var first = Play.Scene;
        // With two courses unlocked, practice picks a hole of course 1 or 2.
        Assert.Matches("^[12]-[1-9]$", first);
        // Practice starts at a time scale of 1/3, compared to two decimal places.
        Assert.Equal(1f / 3, Time.timeScale, 2);
        Play.Shot();
        Play.Run("collide Target/disc Player 12", "wait 2");
        // A hole finished in one shot counts as one perfect.
        Assert.Equal("1", Play.Text("Canvas/PerfectsUI"));
        Assert.Equal(-300f, GameObject.Find("Canvas/PracticeButtons").transform.localPosition.y, 1);

        // The speed button switches to full speed and saves the speed setting as 2.
        Play.Run("click Canvas/PracticeSpeedButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(2, ObscuredPrefs.GetInt("practiceSpeedPref"));
        Play.Run("click Canvas/PracticeButtons/next");
        var second = Play.Scene;
        Assert.NotEqual(first, second);
        // Both next and the right restart button load a different hole, and the full speed is
        // kept.
        Play.Run("click Canvas/IngameRestartButton/ClickableRight");
        Assert.NotEqual(second, Play.Scene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Pause()
    {
        Play.Start();
        Play.Course("classic", 1);
        var blur = Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>();
        float home = GameObject.Find("Canvas/HomeButton(Clone)").transform.position.x;
        // Pausing turns on the blur, stops time and slides the home button 250 to the right.
        Play.Run("click Canvas/PauseButton", "wait 1");
        Assert.True(blur.enabled);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(home + 250, GameObject.Find("Canvas/HomeButton(Clone)").transform.position.x, 1);
        Assert.NotNull(GameObject.Find("Canvas/ScoreboardButton(Clone)"));
        // Unpausing turns each of these back.
        Play.Run("click Canvas/PauseButton");
        Assert.False(blur.enabled);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(home, GameObject.Find("Canvas/HomeButton(Clone)").transform.position.x, 1);

        // Escape pauses again; the scoreboard button brings the board to y -20, and ok sends it to
        // -1200 and ends the pause.
        Play.Run("key Escape", "click Canvas/ScoreboardButton(Clone)", "wait 1");
        Assert.Equal(-20f, GameObject.Find("Canvas/Scoreboard").transform.localPosition.y, 1);
        Play.Run("click Canvas/Scoreboard/Panel3/okBtn");
        Assert.Equal(-1200f, GameObject.Find("Canvas/Scoreboard").transform.localPosition.y, 1);
        Assert.False(Object.FindObjectOfType<PauseController>().isPaused);
    }

    [Fact]
    public void Restarts()
    {
        Play.Start();
        Play.Course("classic", 1);
        Play.Shot();
        // A restart after a shot clears the shot count and the hole score and puts the Player back
        // on the tee.
        Play.Run("click Canvas/IngameRestartButton/Clickable");
        Assert.Equal("0", Play.Text("Canvas/ShotsUI"));
        Assert.Equal(0, ObscuredPrefs.GetInt("score1Pref"));
        Assert.Equal(new Vector3(-12, -6, 0), GameObject.Find("Player").transform.position);
        // The restart spends one of the 30 restarts a new world starts with.
        Assert.Equal(29, ObscuredPrefs.GetInt("restartPref"));
        Assert.Equal("02", Play.Text("Canvas/IngameRestartButton/RestartText"));
        Assert.Equal("29", Play.Text("Canvas/IngameRestartButton/TotalRestartText"));

        Play.Run("key Escape", "click Canvas/HomeButton(Clone)");
        Assert.Equal("29", Play.Text("RestartButton/RestartText"));
        // Claiming the reward adds 10 restarts, 29 to 39, shown on the big restart display.
        Play.Run("click Canvas/RestartButton", "click Canvas/reward", "wait 2");
        Assert.Equal(39, ObscuredPrefs.GetInt("restartPref"));
        Assert.Equal("39", Play.Text("Canvas/BigRestart/RestartText"));
    }

    [Fact]
    public void BuyingTheFullGame()
    {
        Play.Start("click Canvas/RestartButton", "click Canvas/buy");
        // Without an approved purchase, buying logs one failure and leaves hasBoughtGame at 0.
        Assert.Equal(1, Play.Logged("OnPurchaseFailed"));
        Assert.Equal(0, ObscuredPrefs.GetInt("hasBoughtGame"));
        Play.Run("click Canvas/restore");
        // Restoring is logged once as unsupported on Android.
        Assert.Equal(1, Play.Logged("RestorePurchases FAIL. Not supported on this platform. Current = Android"));

        // Only the next purchase is approved, so the second buy succeeds.
        UnityPurchasing.ApproveNextPurchaseForTest();
        Play.Run("click Canvas/buy");
        Assert.Equal(1, ObscuredPrefs.GetInt("hasBoughtGame"));
        Assert.Equal("You got the full game!", Play.Text("AdMsg"));
        Play.Run("key Escape");
        Assert.Equal("0-main", Play.Scene);
        // Once the game is bought, 0-main has no restart button.
        Assert.Null(GameObject.Find("RestartButton"));
    }

    [Fact]
    public void GooglePlayGames()
    {
        Play.Saved(() =>
        {
            ObscuredPrefs.SetInt("bestScore1", -10);
            ObscuredPrefs.SetInt("bestCourse1TimePref", 4321);
        }, "wait 1.2", "click Canvas/settings", "click Canvas/gpg", "click Canvas/achievements");
        // A best of -10 earns the course 1 master achievement and unlocks up to course 4, but not
        // course 5.
        Assert.Equal(100, Social.Achievements["ACHIEVEMENT_ID_COURSE_1_MASTER"]);
        Assert.Equal(100, Social.Achievements["ACHIEVEMENT_ID_COURSE_4_UNLOCKED"]);
        Assert.False(Social.Achievements.ContainsKey("ACHIEVEMENT_ID_COURSE_5_UNLOCKED"));
        Play.Run("click Canvas/leaderboards");
        Assert.Equal(-10, Social.Scores["LEADERBOARD_ID_TOTAL_SCORE"]);
        // The saved course time of 4321 hundredths is reported to the leaderboard as 43210, ten
        // times the saved value, and logged once.
        Assert.Equal(43210, Social.Scores["LEADERBOARD_ID_COURSE_1"]);
        Assert.Equal(1, Play.Logged("leaderboards: LEADERBOARD_ID_COURSE_1 43210"));
    }

    [Fact]
    public void CourseColours()
    {
        // A best of -6 unlocks course 3, which is why its panel opens below; RuleTests gets 3
        // courses from -4 and -2, which sum to -6.
        Play.Saved(() => ObscuredPrefs.SetInt("bestScore1", -6), "click Canvas/play", "click Canvas/classic");
        var colours = Object.FindObjectOfType<GradientManager>();
        Assert.Equal(colours.cam3, Background("NewCoursePanel3/sky"));
        Assert.Equal(colours.grad3, Background("NewCoursePanel3/grad"));
        Play.Run("click Content/NewCoursePanel3");
        Assert.Equal("3-1", Play.Scene);
        // Course 3's sky and gradient colours on the panel are the same as in its first hole.
        Assert.Equal(colours.cam3, Camera.main.backgroundColor);
        Assert.Equal(colours.grad3, GameObject.FindGameObjectWithTag("Gradient").GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void DeveloperKeys()
    {
        Play.Start();
        Play.Course("classic", 1);
        Play.Shot();
        // R reloads the current hole, and the Player is back on the tee.
        Play.Run("key R");
        Assert.Equal("1-1", Play.Scene);
        Assert.Equal(new Vector3(-12, -6, 0), GameObject.Find("Player").transform.position);
        // T stops time, and a second T starts it again.
        Play.Run("key T");
        Assert.Equal(0f, Time.timeScale);
        Play.Run("key T");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Sounds()
    {
        Play.Start();
        Play.Course("classic", 1);
        Play.Shot();
        Play.Run("wait 2");
        Play.Shot();
        Play.Shot();
        Play.Run("collide Target/disc Player 12", "wait 3");
        // Each of these sounds must have been logged with its .wav name at least once during the
        // hole.
        foreach (var sound in new[] { "click", "jump", "respawn", "ping", "red" })
        {
            Assert.True(Play.Logged("sound ana_" + sound + ".wav") > 0, sound);
        }
        int heard = Play.Logged("sound");
        // After the mute icon is clicked, neither loading the next hole nor a shot logs any sound.
        Play.Run("click Canvas/mIcon", "click Canvas/Scoreboard/Panel3/nextBtn");
        Play.Shot();
        Assert.Equal(heard, Play.Logged("sound"));
        Assert.Equal("mute_icon", GameObject.Find("Canvas/mIcon").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void SmallScreenPieces()
    {
        Play.Start();
        var start = GameObject.Find("Canvas/StartText").GetComponent<Text>();
        var icon = GameObject.Find("Canvas/Spinner/Icon").transform;
        float alpha = start.color.a;
        var turn = icon.rotation;
        // Within half a second, the start text's alpha and the spinner icon's rotation both
        // change.
        Play.Run("wait 0.5");
        Assert.NotEqual(alpha, start.color.a);
        Assert.NotEqual(turn, icon.rotation);

        Play.Run("click Canvas/settings", "click Canvas/gpg");
        // The achievements icon is tinted with the camera's background colour.
        Assert.Equal(Camera.main.backgroundColor, Background("Canvas/achievements/achIcon"));
        Play.Run("key Escape", "click Canvas/credits");
        Assert.NotNull(GameObject.Find("Canvas/RestartButton(Clone)"));
        var credits = GameObject.Find("Canvas/CreditsText").GetComponent<EnableObject>();
        // disableObject hides the credits text from GameObject.Find, and enableObject makes it
        // findable again.
        credits.disableObject();
        Assert.Null(GameObject.Find("Canvas/CreditsText"));
        credits.enableObject();
        Assert.NotNull(GameObject.Find("Canvas/CreditsText"));

        Play.Run("key Escape", "key Escape");
        Play.Course("classic", 1);
        Assert.NotNull(GameObject.Find("Canvas/LevelUI"));
        Play.Run("key Escape");
        var home = Object.FindObjectOfType<MainMenuButton>();
        // Unpause and Pause set the time scale directly, without a click.
        home.Unpause();
        Assert.Equal(1f, Time.timeScale);
        home.Pause();
        Assert.Equal(0f, Time.timeScale);
        Play.Run("click Canvas/HomeButton(Clone)");
        Assert.Equal("0-main", Play.Scene);
    }
}
