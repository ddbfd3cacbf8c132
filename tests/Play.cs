// Drives the host's scenes in-process, as the host does: a new world started in 0-main, then commands.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share one static world, which is why parallel test runs are disabled.
/// </summary>
public static class Play
{
    public static void Start(params string[] commands)
    {
        Saved(() => { }, commands);
    }

    // A new world with what a player had saved before the game starts.
    public static void Saved(System.Action save, params string[] commands)
    {
        // Game output goes nowhere in tests.
        Engine.Out = TextWriter.Null;
        Game.NewWorld();
        // save runs after the statics are cleared and before 0-main loads, so the game starts from
        // what it wrote.
        save();
        Game.Open();
        Run(commands);
    }

    public static void Run(params string[] commands)
    {
        foreach (var command in commands)
        {
            Game.Run(command);
        }
    }

    public static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    public static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<Text>().text;
    }

    public static int Logged(string start)
    {
        return Engine.Lines.Count(line => line.StartsWith(start));
    }

    // From 0-main to hole 1 of a course in classic (1) or speedrun (2) mode.
    public static void Course(string mode, int course)
    {
        Run("wait 1.2", "click Canvas/play", "click Canvas/" + mode, "click Content/NewCoursePanel" + course);
    }

    // One shot, released by the ball's tee.
    public static void Shot()
    {
        Run("drag 600 400 300 250");
    }
}
