// Scene and prefab data: the objects the game's scripts look up, their components, inspector values and button bindings.
using System;
using System.Collections.Generic;
using System.Linq;
using CompleteProject;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Builds the game's scenes and prefabs in code. Register sets the script execution order and maps
/// each scene name and prefab path to a builder delegate. The builders create GameObjects with
/// their components, set inspector fields, and bind button listeners. The helpers stack on each
/// other: Go makes an object and optionally parents it, Ui adds a RectTransform, Label adds a Text,
/// and Button adds an Image, a Button and one onClick listener. Every listener looks up its
/// controller with FindObjectOfType when clicked, not when built, so it reaches whichever instance
/// exists at that moment. Of the shown builders, only MainMenu creates the manager objects in Kept.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Shared by the scene registration and the main menu's theme button, so the two cannot drift
    /// apart.
    /// </summary>
    public const string ThemeScreen = "0-themes";

    public static void Register()
    {
        // Unity's Script Execution Order: the start-up flag "splash" is read before RestartSetter renames the scene,
        // and the hole's number is known before the scoreboards read it.
        Engine.SetExecutionOrder(typeof(MySceneManager), typeof(StartupGPG), typeof(RestartSetter), typeof(RestartManager),
            typeof(ScoreManager), typeof(ScoreboardController), typeof(ScoreboardTimedController), typeof(ScoreboardManager));

        // Each call pairs a scene name with the builder that fills it.
        Engine.RegisterScene("0-main", MainMenu);
        Engine.RegisterScene("0-modes", Modes);
        Engine.RegisterScene("0-courses", Courses);
        Engine.RegisterScene("0-settings", Settings);
        Engine.RegisterScene("0-credits", Credits);
        Engine.RegisterScene("0-gpg", Gpg);
        Engine.RegisterScene("0-dev", Dev);
        Engine.RegisterScene("0-adverts", Adverts);
        Engine.RegisterScene(ThemeScreen, Themes);
        // Registers 99 hole scenes, "1-1" through "11-9", named course then hole.
        for (int course = 1; course <= 11; course++)
        {
            for (int hole = 1; hole <= 9; hole++)
            {
                // The copies matter because a lambda captures a for-loop variable itself, not its
                // value. Without them every hole builder would see the final values, 12 and 10,
                // once the loops end.
                int c = course, h = hole;
                Engine.RegisterScene(c + "-" + h, () => Hole(c, h));
            }
        }

        // The prefab path doubles as the object's name.
        Engine.RegisterPrefab("MenuBall", () => Go("MenuBall", null, typeof(SpriteRenderer), typeof(TrailRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(MenuBall)));
        // A foreach variable is fresh on each pass, so each lambda keeps its own particle name.
        foreach (var particle in new[] { "TargetParticle", "RespawnParticle", "DebrisParticle", "KillParticle" })
        {
            Engine.RegisterPrefab(particle, () => Go(particle, null, typeof(ParticleSystem)));
        }
        for (int i = 0; i <= 9; i++)
        {
            // The prefab is registered under "Splatters/Splatter0" to "Splatters/Splatter9", but
            // the object it builds is named without the folder.
            string name = "Splatter" + i;
            Engine.RegisterPrefab("Splatters/" + name, () => Go(name, null, typeof(SpriteRenderer)));
        }
        Engine.RegisterPrefab("MainMenuButtons/RestartButton", () =>
        {
            // The Restart button leads to the adverts screen, and its RestartText label is a child
            // of the button.
            var b = Button("RestartButton", null, () => Find<MenuController>().LoadScene("0-adverts"));
            Label("RestartText", b);
            return b;
        });
        Engine.RegisterPrefab("YesQuit", () => Button("YesQuit", null, () => Find<QuitController>().Quit()));
        Engine.RegisterPrefab("ReplayButton", () =>
        {
            // The Replay button spends a restart through whichever RestartManager exists when
            // clicked.
            var b = Button("ReplayButton", null, () => Find<RestartManager>().SpendRestart());
            Ui("ReplayIcon", b, typeof(Image));
            return b;
        });
        Engine.RegisterPrefab("CourseSelect", () => Button("CourseSelect", null, () => Find<MenuController>().LoadScene("0-courses")));
        // The MainMenuButton component sits on the button itself, and the listener finds it by
        // type.
        Engine.RegisterPrefab("HomeButton", () => Button("HomeButton", null, () => Find<MainMenuButton>().LoadMainMenu(), typeof(MainMenuButton)));
        Engine.RegisterPrefab("ScoreboardButton", () => Button("ScoreboardButton", null, () => Find<ScoreboardManager>().PlayerToggleScoreboard()));
        Engine.RegisterPrefab("NextButton", () => Button("NextButton", null, () => Find<LevelManager>().LoadNextHole()));
        // The numbers 1, 2 and 3 select the classic, timed and practice layouts in HoleCanvas.
        Engine.RegisterPrefab("Canvases/CanvasClassic", () => HoleCanvas(1));
        Engine.RegisterPrefab("Canvases/CanvasTimed", () => HoleCanvas(2));
        Engine.RegisterPrefab("Canvases/CanvasPractice", () => HoleCanvas(3));
        // Classic and timed share the same controller set, except that timed adds TimeManager.
        // Practice gets only ScoreManager, RestartSetter and LauncherRestarter.
        Engine.RegisterPrefab("Controllers/ControllersClassic", () => Go("ControllersClassic", null, typeof(ScoreManager), typeof(ScoreboardManager),
            typeof(CourseController), typeof(MenuController), typeof(RestartSetter), typeof(LauncherRestarter)));
        Engine.RegisterPrefab("Controllers/ControllersTimed", () => Go("ControllersTimed", null, typeof(ScoreManager), typeof(TimeManager), typeof(ScoreboardManager),
            typeof(CourseController), typeof(MenuController), typeof(RestartSetter), typeof(LauncherRestarter)));
        Engine.RegisterPrefab("Controllers/ControllersPractice", () => Go("ControllersPractice", null, typeof(ScoreManager), typeof(RestartSetter), typeof(LauncherRestarter)));
    }

    /// <summary>
    /// Returns the first object of type T found, or null. A null makes the listener throw when
    /// called, and UnityEvent.Invoke reports it without stopping the other listeners.
    /// </summary>
    static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    /// <summary>
    /// The components go straight to the GameObject constructor. worldPositionStays false keeps the
    /// new object's local position at zero, so it sits exactly on its parent.
    /// </summary>
    static GameObject Go(string name, GameObject parent, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        return go;
    }

    static GameObject Ui(string name, GameObject parent, params Type[] components)
    {
        // RectTransform is put first in the component list that reaches Go.
        return Go(name, parent, components.Prepend(typeof(RectTransform)).ToArray());
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        // The text defaults to empty when no text is given.
        var label = Ui(name, parent, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Button(string name, GameObject parent, UnityAction onClick, params Type[] components)
    {
        // The two Prepends give the order Image, Button, then any extras. Ui then puts
        // RectTransform in front of them all.
        var b = Ui(name, parent, components.Prepend(typeof(Button)).Prepend(typeof(Image)).ToArray());
        // Each button built here gets exactly one listener.
        b.GetComponent<Button>().onClick.AddListener(onClick);
        return b;
    }

    static GameObject MainCamera(Color background, params Type[] components)
    {
        var go = Go("Main Camera", null, components.Prepend(typeof(Camera)).ToArray());
        // The MainCamera tag is what Unity's Camera.main looks for, which MainMenu relies on
        // below.
        go.tag = "MainCamera";
        // The camera sits at z -10 and is orthographic with size 10, so it shows 10 units above
        // and below its centre.
        go.transform.position = new Vector3(0, 0, -10);
        var cam = go.GetComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 10;
        cam.backgroundColor = background;
        return go;
    }

    // A menu screen: camera, canvas and the menu's controllers.
    static GameObject Menu(params Type[] controllers)
    {
        // The colour channels are given as byte values over 255.
        MainCamera(new Color(135f / 255f, 169f / 255f, 203f / 255f, 1f));
        var canvas = Ui("Canvas", null, typeof(Canvas));
        // Every menu's Controllers object carries MenuController, followed by the screen's own
        // controllers.
        Go("Controllers", null, controllers.Prepend(typeof(MenuController)).ToArray());
        return canvas;
    }

    static void Kept()
    {
        // These manager objects are created only when the main menu is built.
        Go("MySceneManager", null, typeof(MySceneManager));
        Go("SoundManager", null, typeof(SoundManager));
        Go("MusicManager", null, typeof(AudioSource), typeof(MusicManager));
        Go("UnlockManager", null, typeof(UnlockManager));
        Go("ThemeManager", null, typeof(ThemeManager), typeof(ThemeData));
        var gpg = Go("GPGManager", null, typeof(GPGManager), typeof(StartupGPG));
        // GPGManager is switched off while StartupGPG on the same object stays enabled.
        gpg.GetComponent<GPGManager>().enabled = false;
        Go("GameTimeManager", null, typeof(GameTimeManager));
        Go("GradientManager", null, typeof(GradientManager));
        // The practice scene list starts empty, not null.
        Go("PracticeManager", null, typeof(PracticeManager)).GetComponent<PracticeManager>().scenes = new List<string>();
        var rm = Go("RestartManager", null, typeof(RestartManager)).GetComponent<RestartManager>();
        // RestartManager's inspector values are set right after it is created.
        rm.startingAmount = 30;
        rm.rewardAmount = 10;
        rm.gameMaxAllowed = 3;
    }

    static void MainMenu()
    {
        Kept();
        var canvas = Menu(typeof(RestartSetter));
        Button("play", canvas, () => Find<MenuController>().LoadScene("0-modes"));
        Button("settings", canvas, () => Find<MenuController>().LoadScene("0-settings"));
        Button("theme", canvas, () => Find<MenuController>().LoadScene(ThemeScreen));
        var quit = Button("QuitButton", canvas, () => Find<QuitController>().QuitMenu(), typeof(QuitController));
        Ui("qIcon", quit, typeof(Image));
        // StartTextFade is added to the label's object once the label exists.
        Label("StartText", canvas, "mini golf").gameObject.AddComponent<StartTextFade>();
        var spinner = Ui("Spinner", canvas, typeof(IconSpinner));
        // The spinner's Icon child is assigned to myIcon.
        spinner.GetComponent<IconSpinner>().myIcon = Ui("Icon", spinner, typeof(Image));
        // The disc and StartBox colliders sit at (12, -6) and (-12, -6), the same places a hole
        // puts its target and player.
        Go("disc", null, typeof(CircleCollider2D)).transform.position = new Vector3(12, -6, 0);
        Go("StartBox", null, typeof(BoxCollider2D)).transform.position = new Vector3(-12, -6, 0);
        Go("MenuBallController", null, typeof(MenuBallController));
        // This works only because MainCamera above tagged the camera; PerlinShake is then added to
        // it.
        Camera.main.gameObject.AddComponent<PerlinShake>();
    }

    static void Modes()
    {
        var canvas = Menu(typeof(RestartSetter));
        Button("classic", canvas, () => Find<MenuController>().ClassicMode());
        Button("speedrun", canvas, () => Find<MenuController>().SpeedrunMode());
        Button("practice", canvas, () => Find<MenuController>().PracticeMode());
    }

    static void Courses()
    {
        var canvas = Menu(typeof(CourseController), typeof(CourseSelectController), typeof(RestartSetter));
        // The CourseSelectController that Menu just created is found here, so its fields are
        // filled in before any frame runs.
        var select = Find<CourseSelectController>();
        select.gameScoreText = Label("GameScore", canvas);
        select.infoText = Label("Info", canvas);
        // gso is the object of the GameScore label, not a separate object.
        select.gso = select.gameScoreText.gameObject;
        var content = Ui("Content", canvas);
        for (int i = 1; i <= 11; i++)
        {
            // Builds 11 course panels, "NewCoursePanel1" to "NewCoursePanel11", each with the same
            // set of named text and image children.
            var panel = Ui("NewCoursePanel" + i, content, typeof(Image), typeof(Button));
            foreach (var text in new[] { "title", "parText", "parNum", "bestText", "bestNum", "lockedNum" })
            {
                Label(text, panel);
            }
            foreach (var image in new[] { "coin", "empty", "locked", "blackbg", "grad", "sky" })
            {
                Ui(image, panel, typeof(Image));
            }
        }
    }

    static void Settings()
    {
        var canvas = Menu(typeof(RestartSetter), typeof(ResetButtonController));
        // Button returns the button's object, so each icon becomes a child of its button.
        Ui("sndIcon", Button("sound", canvas, () => Find<MuteButtonController>().MuteAudio(), typeof(MuteButtonController)), typeof(Image));
        Ui("musIcon", Button("music", canvas, () => Find<MusicMuteButtonController>().MuteMusic(), typeof(MusicMuteButtonController)), typeof(Image));
        Ui("qckIcon", Button("quickResets", canvas, () => Find<QuickResetsController>().ToggleQuickResets(), typeof(QuickResetsController)), typeof(Image));
        Button("Reset", canvas, () => Find<ResetButtonController>().RequestReset());
        Button("YesReset", canvas, () => Find<ResetButtonController>().ConfirmReset());
        Button("NoReset", canvas, () => Find<ResetButtonController>().CancelReset());
        Label("resetText", canvas, "reset progress");
        Button("credits", canvas, () => Find<MenuController>().LoadScene("0-credits"));
        Button("gpg", canvas, () => Find<MenuController>().LoadScene("0-gpg"));
        Button("dev", canvas, () => Find<MenuController>().LoadScene("0-dev"));
    }

    static void Credits()
    {
        // Credits uses MakeRestartButton instead of the RestartSetter that the other screens get.
        var canvas = Menu(typeof(MakeRestartButton));
        Label("CreditsText", canvas, "made by mitara").gameObject.AddComponent<EnableObject>();
    }

    static void Gpg()
    {
        var canvas = Menu(typeof(RestartSetter));
        Ui("achIcon", Button("achievements", canvas, () => Find<GPGManager>().ShowAchievements()), typeof(Image), typeof(IconColor));
        Ui("lbIcon", Button("leaderboards", canvas, () => Find<GPGManager>().ShowLeaderboards()), typeof(Image), typeof(IconColor));
    }

    static void Dev()
    {
        // The dev screen's canvas is left empty, with only its controllers and
        // OriginalSoundManager.
        Menu(typeof(RestartSetter), typeof(RestartScene));
        Go("OriginalSoundManager", null, typeof(OriginalSoundManager));
    }

    static void Adverts()
    {
        var canvas = Menu(typeof(RestartSetter), typeof(Purchaser));
        Label("RestartText", Ui("BigRestart", canvas, typeof(Image)));
        Label("AdMsg", canvas, "Get the full game");
        Button("buy", canvas, () => Find<Purchaser>().BuyNonConsumable());
        Button("restore", canvas, () => Find<Purchaser>().RestorePurchases());
        // The reward coroutine runs on the RestartManager found at click time. Both lookups return
        // the same type.
        Button("reward", canvas, () => Find<RestartManager>().StartCoroutine(Find<RestartManager>().AnimateReward()));
    }

    static void Themes()
    {
        var canvas = Menu(typeof(RestartSetter), typeof(ThemeController));
        // Each sprite image is nested under an empty container named for its part.
        Ui("PatternSprite", Ui("Pattern", canvas), typeof(Image));
        Ui("ColorSprite", Ui("Color", canvas), typeof(Image));
        Ui("TrailSprite", Ui("Trail", canvas), typeof(Image));
        Ui("SplashSprite", Ui("Splash", canvas), typeof(Image));
        foreach (var piece in new[] { "Theme", "Pattern", "Ball", "Trail", "Splash" })
        {
            // Each piece's method is found by name, so "Theme" calls IncreaseTheme and
            // DecreaseTheme. Exceptions thrown inside come wrapped in TargetInvocationException,
            // which UnityEvent.Invoke unwraps before reporting.
            Button(piece + "Up", canvas, () => typeof(ThemeController).GetMethod("Increase" + piece).Invoke(Find<ThemeController>(), null));
            Button(piece + "Down", canvas, () => typeof(ThemeController).GetMethod("Decrease" + piece).Invoke(Find<ThemeController>(), null));
        }
    }

    // Hole H of course C: LevelManager brings in the canvas and controllers of the game mode.
    static void Hole(int course, int hole)
    {
        // Hole cameras use a black background and carry BlurOptimized and PerlinShake.
        MainCamera(Color.black, typeof(BlurOptimized), typeof(PerlinShake));
        Go("Gradient", null, typeof(SpriteRenderer)).tag = "Gradient";
        Go("ground", null, typeof(BoxCollider2D)).transform.position = new Vector3(0, -9, 0);
        // The player starts at (-12, -6), above the ground collider at y -9.
        var player = Go("Player", null, typeof(SpriteRenderer), typeof(TrailRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(PlayerController));
        player.transform.position = new Vector3(-12, -6, 0);
        // The target material is opaque white, and the faded one is white at 0.4 alpha.
        player.GetComponent<PlayerController>().targetMaterial = new Material(Color.white);
        player.GetComponent<PlayerController>().fadedMaterial = new Material(new Color(1f, 1f, 1f, 0.4f));
        var target = Go("Target", null);
        target.transform.position = new Vector3(12, -6, 0);
        // The disc is a child of Target with local position zero, so its world position is (12,
        // -6). Its HitTarget component starts disabled.
        Go("disc", target, typeof(CircleCollider2D), typeof(HitTarget)).GetComponent<HitTarget>().enabled = false;
        // Only the first hole of each course gets a tip, with the label as a child of the Tip
        // object.
        if (hole == 1)
        {
            var tip = Go("Tip", null, typeof(TipManager));
            tip.GetComponent<TipManager>().tip = Label("tipText", tip, "drag back and let go").gameObject;
        }
        // Holes 2, 5 and 8 get a crate at (0, -7), holes 3, 6 and 9 get spikes at (0, -8), and
        // holes 1, 4 and 7 get neither.
        if (hole % 3 == 2)
        {
            Go("crate", null, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(CrateController)).transform.position = new Vector3(0, -7, 0);
        }
        if (hole % 3 == 0)
        {
            Go("spikes", null, typeof(BoxCollider2D)).transform.position = new Vector3(0, -8, 0);
        }
        // LevelManager is the last object created.
        Go("LevelManager", null, typeof(LevelManager));
    }

    // The canvas of a hole for game mode 1 (classic), 2 (speedrun) or 3 (practice).
    static GameObject HoleCanvas(int mode)
    {
        // The object is named "CanvasMode1" to "CanvasMode3", not after the prefab path.
        var canvas = Ui("CanvasMode" + mode, null, typeof(Canvas));
        Ui("LevelUI", canvas, typeof(LevelGUIController));
        Ui("ResultUI", canvas, typeof(Text), typeof(Shadow), typeof(ResultController));
        // PauseController sits on the pause button itself.
        var pause = Button("PauseButton", canvas, () => Find<PauseController>().PauseMenu(), typeof(PauseController));
        Ui("pIcon", pause, typeof(Image));
        Button("mIcon", canvas, () => Find<MuteController>().MuteAudio(), typeof(MuteController));
        var restart = Ui("IngameRestartButton", canvas);
        Ui("rIcon", restart, typeof(Image));
        // The clickable child spends a restart, and RestartText sits beside it under the same
        // parent.
        Button("Clickable", restart, () => Find<RestartManager>().SpendRestart());
        Label("RestartText", restart);
        // Practice returns here, so it has no scoreboard and no TotalRestartText. Its right-hand
        // arrow and "next" button both load the next practice level.
        if (mode == 3)
        {
            Ui("rIconRight", restart, typeof(Image));
            Button("ClickableRight", restart, () => Find<PracticeManager>().LoadNextPracticeLevel());
            Label("ShotsUI", canvas, "0");
            Label("ParUI", canvas);
            Label("PerfectsUI", canvas);
            Ui("pracIcon", Button("PracticeSpeedButton", canvas, () => Find<GameTimeManager>().ChangePracticeTime()), typeof(Image));
            Button("next", Ui("PracticeButtons", canvas, typeof(PracticeGUIController)), () => Find<PracticeManager>().LoadNextPracticeLevel());
            return canvas;
        }
        Label("TotalRestartText", restart);
        // Mode 1 gets ScoreboardController, and the timed mode gets ScoreboardTimedController.
        var board = Ui("Scoreboard", canvas, typeof(GameGUIController), mode == 1 ? typeof(ScoreboardController) : typeof(ScoreboardTimedController));
        foreach (var text in new[] { "title", "bestText", "bestNum", "playsNum", "liveScore" })
        {
            Label(text, board);
        }
        if (mode == 1)
        {
            Label("ShotsUI", canvas, "0");
            Label("ParUI", canvas);
            foreach (var text in new[] { "goldNum", "totalPar", "totalShots" })
            {
                Label(text, board);
            }
            Ui("starEmpty", board, typeof(Image));
            Ui("starFull", board, typeof(Image));
            // Nine rows per column: "level3" shows "3", and "par3" and "shots3" start empty.
            for (int i = 1; i <= 9; i++)
            {
                Label("level" + i, board, i.ToString());
                Label("par" + i, board);
                Label("shots" + i, board);
            }
        }
        else
        {
            // Timed mode shows a timer and the time and best rows instead of par and shots.
            Label("TimerUI", canvas);
            Label("totalBest", board);
            for (int i = 1; i <= 9; i++)
            {
                Label("time" + i, board);
                Label("best" + i, board);
            }
        }
        // Panel3 holds the four end-of-hole buttons.
        var panel = Ui("Panel3", board);
        Button("nextBtn", panel, () => Find<LevelManager>().LoadNextHole());
        Button("okBtn", panel, () => Find<ScoreboardManager>().HideAndContinue());
        Button("coursesBtn", panel, () => Find<MenuController>().LoadScene("0-courses"));
        Button("restartBtn", panel, () =>
        {
            // The course comes from the active scene name: "3-7" splits into "3", so LoadCourse3
            // is called on MenuController through reflection.
            string course = SceneManager.GetActiveScene().name.Split('-')[0];
            typeof(MenuController).GetMethod("LoadCourse" + course).Invoke(Find<MenuController>(), null);
        });
        return canvas;
    }
}
