// The game's rules behind what a player does, one test per rule group.
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
    /// <summary>
    /// Returns the first active object of type T in the loaded scenes, or null when there is none.
    /// </summary>
    static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    [Fact]
    public void ThemeStepsWrapWithinUnlockedThemesAndAreSaved()
    {
        // Three themes are unlocked, so every step wraps between 1 and 3.
        Play.Saved(() => ObscuredPrefs.SetInt("unlockedPref", 3), "wait 1.2", "click Canvas/theme");
        var tm = Find<ThemeManager>();
        Assert.Equal(3, tm.maxTheme);
        // Down from 1 wraps to the last unlocked theme and sets all four pieces.
        Play.Run("click Canvas/ThemeDown");
        Assert.Equal(new[] { 3, 3, 3, 3, 3 }, new[] { tm.currentTheme, tm.currentPatternNum, tm.currentBallNum, tm.currentTrailNum, tm.currentSplashNum });
        // The ball colour follows the theme's color3.
        Assert.Equal(Find<ThemeData>().color3, tm.currentBall);
        // Up from theme 3 wraps to 1, and the theme index is saved.
        Play.Run("click Canvas/ThemeUp");
        Assert.Equal(1, ObscuredPrefs.GetInt("currentThemePref"));
        foreach (var piece in new[] { "Pattern", "Ball", "Trail", "Splash" })
        {
            var pref = "current" + piece + "Pref";
            // For each piece, down from 1 wraps to 3, then up goes to 1 and on to 2, and each
            // value is saved to that piece's pref.
            Play.Run("click Canvas/" + piece + "Down");
            Assert.Equal(3, ObscuredPrefs.GetInt(pref));
            Play.Run("click Canvas/" + piece + "Up");
            Assert.Equal(1, ObscuredPrefs.GetInt(pref));
            Play.Run("click Canvas/" + piece + "Up");
            Assert.Equal(2, ObscuredPrefs.GetInt(pref));
        }
        // Stepping pieces leaves the theme at 1, so the pieces move independently of it.
        Assert.Equal(new[] { 1, 2, 2, 2, 2 }, new[] { tm.currentTheme, tm.currentPatternNum, tm.currentBallNum, tm.currentTrailNum, tm.currentSplashNum });
        Assert.Null(Engine.Error);
    }

    [Theory]
    [InlineData(-4, -2, 3)]
    [InlineData(-1, -1, 1)]
    public void CoursesOpenAtTheSumOfBestScores(int best1, int best2, int unlocked)
    {
        // With -4 and -2 the bests sum to -6 and three courses open; with -1 and -1 they sum to -2
        // and only course 1 is open.
        Play.Saved(() =>
        {
            ObscuredPrefs.SetInt("bestScore1", best1);
            ObscuredPrefs.SetInt("bestScore2", best2);
        }, "wait 1.2");
        Assert.Equal(unlocked, ObscuredPrefs.GetInt("unlockedPref"));
        // One unlock achievement per opened course after the first: for 3 these are COURSE_2 and
        // COURSE_3, for 1 there are none.
        var reported = Enumerable.Range(2, unlocked - 1).Select(i => "ACHIEVEMENT_ID_COURSE_" + i + "_UNLOCKED");
        Assert.Equal(reported, Social.Achievements.Keys.Where(k => k.EndsWith("_UNLOCKED")).OrderBy(k => k));
        Assert.Null(Engine.Error);
    }

    [Theory]
    [InlineData(5999, "59.99")]
    [InlineData(6512, "1:05.12")]
    [InlineData(7234, "1:12.34")]
    public void TimesShowMinutesFromSixtySeconds(int hundredths, string shown)
    {
        Play.Start();
        Play.Course("speedrun", 1);
        var time = Find<TimeManager>();
        // 5999 hundredths is under sixty seconds and shows as 59.99, while 7234 is 72.34 seconds,
        // shown as 1:12.34.
        Assert.Equal(shown, time.IntHundrethsToString(hundredths));
        // The float formatter takes seconds, so it gets the hundredths divided by 100 and must
        // give the same text.
        Assert.Equal(shown, time.FloatTimeToString(hundredths / 100f));
        Assert.Null(Engine.Error);
    }

    [Theory]
    [InlineData(0f, "white")]
    [InlineData(5f, "green")]
    [InlineData(0.5f, "red")]
    public void TimedScoreboardAddsUpHolesAndColoursThemAgainstTheBest(float best, string colour)
    {
        // 0 saves no best: the first time played is the best, so equal.
        Play.Saved(() => { if (best > 0) ObscuredPrefs.SetFloat("bestTime1-1Pref", best); });
        Play.Course("speedrun", 1);
        Play.Run("wait 1", "collide Target/disc Player 12", "wait 1.6", "click Canvas/Scoreboard/Panel3/nextBtn");
        var board = Find<ScoreboardTimedController>();
        // A saved best of 5 is slower than the 1.02 played, so the hole shows green; a best of 0.5
        // is faster, so it shows red.
        var expected = colour == "white" ? Color.white : colour == "green" ? board.myGreen : board.myRed;
        Assert.Equal(expected, board.time1Text.color);
        // Two holes of 1.02 seconds each add up to 2.04 on the live score.
        Assert.Equal("1.02", Play.Text("Canvas/Scoreboard/liveScore"));
        Play.Run("wait 1", "collide Target/disc Player 12");
        Assert.Equal("2.04", Play.Text("Canvas/Scoreboard/liveScore"));
        Assert.Null(Engine.Error);
    }

    [Theory]
    [InlineData(0, 0, "1", 0)]
    [InlineData(5, 1, "0", 2)]
    public void RestartsAreSpentOnlyWhileLeftAndBoughtGamesKeepTheCount(int saved, int bought, string shots, int left)
    {
        // With no restarts saved and the game not bought, the restart does nothing, so the shot
        // stays counted and 0 are left.
        Play.Saved(() =>
        {
            ObscuredPrefs.SetInt("restartPref", saved);
            ObscuredPrefs.SetInt("hasBoughtGame", bought);
        });
        Play.Course("classic", 1);
        Play.Shot();
        Assert.Null(Engine.Error);
        Play.Run("click Canvas/IngameRestartButton/Clickable");
        Assert.Equal(shots, Play.Text("Canvas/ShotsUI"));
        Assert.Equal(left, Find<RestartManager>().currentGameAmount);
        Assert.Equal(left.ToString("00"), Play.Text("Canvas/IngameRestartButton/RestartText"));
        // With 5 saved and the game bought, the restart runs and leaves 2 in this game, but the
        // saved 5 is not spent.
        Assert.Equal(saved, ObscuredPrefs.GetInt("restartPref"));
        Assert.Null(Engine.Error);
    }

    [Theory]
    [InlineData(1, 1, "PERFECT!")]
    [InlineData(1, 2, "PAR")]
    [InlineData(1, 3, "+1")]
    [InlineData(7, 2, "-1")]
    public void ClassicResultComparesShotsWithPar(int hole, int shots, string shown)
    {
        Play.Start();
        Play.Course("classic", 1);
        // Earlier holes are finished by disc contact alone, without shots, to reach the hole under
        // test.
        for (int h = 1; h < hole; h++)
        {
            Play.Run("collide Target/disc Player 12", "wait 1.5", "click Canvas/Scoreboard/Panel3/nextBtn");
        }
        for (int i = 0; i < shots; i++)
        {
            Play.Shot();
            Play.Run("wait 2");
        }
        Play.Run("collide Target/disc Player 12", "wait 0.4");
        // Hole 1 has par 2: one shot shows PERFECT!, two PAR and three +1; on hole 7, two shots
        // give -1, so its par is 3.
        Assert.Equal(shown, Play.Text("Canvas/ResultUI"));
        Assert.Null(Engine.Error);
    }

    [Theory]
    [InlineData(0f, "1.02", "white")]
    [InlineData(5f, "-3.98", "green")]
    [InlineData(0.5f, "+0.52", "red")]
    [InlineData(1.02f, "+0.00", "white")]
    public void SpeedrunResultComparesTheTimeWithTheBest(float best, string shown, string colour)
    {
        // 0 saves no best: the first time shows the time itself.
        Play.Saved(() => { if (best > 0) ObscuredPrefs.SetFloat("bestTime1-1Pref", best); });
        Play.Course("speedrun", 1);
        Play.Run("wait 1", "collide Target/disc Player 12", "wait 0.4");
        // The hole takes 1.02 seconds: against a best of 5 that is 1.02 - 5 = -3.98, against 0.5
        // it is +0.52, and against 1.02 it is +0.00.
        Assert.Equal(shown, Play.Text("Canvas/ResultUI"));
        Assert.Equal(colour, Find<ResultController>().resultCol);
        Assert.Null(Engine.Error);
    }

    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 0)]
    public void OnlyAShotBallIsRespawnedOnLeavingTheScreen(bool shot, int respawns)
    {
        Play.Start();
        Play.Course("classic", 1);
        var ball = Find<PlayerController>();
        var tee = ball.transform.position;
        // A shot ball leaves the screen and is put back on the tee with one respawn sound.
        if (shot)
        {
            Play.Shot();
        }
        else
        {
            // Knocked off without a shot.
            ball.GetComponent<Rigidbody2D>().velocity = new Vector2(-30, 10);
        }
        Play.Run("wait 2");
        Assert.Equal(respawns, Play.Logged("sound ana_respawn.wav"));
        // A ball knocked off without a shot is not put back, so its position differs from the tee.
        Assert.Equal(shot, ball.transform.position == tee);
        Assert.Null(Engine.Error);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void PauseSlidesTheReplayButtonOutUnlessQuickResetsKeepItOut(bool quick)
    {
        Play.Saved(() => ObscuredPrefs.SetBool("quickResetsOn", quick));
        Play.Course("classic", 1);
        var replay = GameObject.Find("Canvas/ReplayButton(Clone)");
        var home = GameObject.Find("Canvas/HomeButton(Clone)");
        var x = replay.transform.position.x;
        Play.Run("click Canvas/PauseButton", "wait 1");
        // Out in line with the other buttons, having slid only when quick resets are off.
        Assert.Equal(home.transform.position.x, replay.transform.position.x, 1);
        Assert.Equal(quick ? 0f : 250f, replay.transform.position.x - x, 1);
        Play.Run("click Canvas/PauseButton", "wait 1");
        // Unity's == treats a destroyed object as null, so the replay button survives unpausing
        // only with quick resets on.
        Assert.Equal(quick, replay != null);
        // Either way exactly one replay button exists afterwards, so when the first is destroyed a
        // new one takes its place.
        Assert.Single(Object.FindObjectsOfType<Button>(), b => b.name == "ReplayButton(Clone)");
        Assert.Null(Engine.Error);
    }

    [Theory]
    [InlineData(-3, "2-1")]
    [InlineData(0, "0-courses")]
    public void LockedCoursesDoNotOpen(int best1, string scene)
    {
        // A best of -3 is enough to open course 2, while 0 leaves the click on course select.
        Play.Saved(() => ObscuredPrefs.SetInt("bestScore1", best1));
        Play.Run("wait 1.2", "click Canvas/play", "click Canvas/classic", "click Content/NewCoursePanel2");
        Assert.Equal(scene, Play.Scene);
        Assert.Null(Engine.Error);
    }
}
