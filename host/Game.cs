// The host's command loop: starts a world at 0-main and runs a player's commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game from text commands. Start builds a fresh world and loads 0-main. After that, each
/// input line goes through Run, which drops anything after '#', splits the rest on whitespace and
/// hands the first word and its arguments to Command. The handlers look objects up by
/// GameObject.Find path and print "nothing at" when a lookup fails. Input commands (click, drag,
/// key, collide, trigger) then advance a fixed number of frames so the game's scripts react before
/// the next line. Bad numbers and missing arguments end up as printed messages in Run, and every
/// output line goes through Print to Engine.Out.
/// </summary>
public static class Game
{
    /// <summary>
    /// Every number is parsed and formatted culture-independently, so "0.5" reads the same whatever
    /// the machine's locale.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    // A new world, the game started in 0-main and its first frames run.
    public static void Start()
    {
        NewWorld();
        Open();
    }

    // An empty world with the scenes registered: what was saved is gone, the game's static references too
    // (as Unity's domain reload on entering play mode does).
    public static void NewWorld()
    {
        // Collects every static field, public or not, of every type in the assembly that holds
        // MySceneManager.
        foreach (var field in typeof(MySceneManager).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
        {
            // Only mutable reference-type statics are cleared. Constants, readonly fields, value
            // types and strings keep their values across NewWorld, so a static int counter is not
            // reset here.
            if (!field.IsLiteral && !field.IsInitOnly && !field.FieldType.IsValueType && field.FieldType != typeof(string))
            {
                // The target is null because the field is static.
                field.SetValue(null, null);
            }
        }
        Engine.Reset();
        Scenes.Register();
    }

    // The game starts in 0-main.
    public static void Open()
    {
        // LoadScene only passes the name to Engine.RequestScene. The scene is applied at the end
        // of a frame, so it does not exist until a step has run.
        SceneManager.LoadScene("0-main");
        Engine.Step();
        Engine.Step();
    }

    static void Print(string line)
    {
        Engine.Out.WriteLine(line);
    }

    static void Frames(int n)
    {
        // Stops early once the game asks to quit. Zero or a negative count runs no frame.
        for (int i = 0; i < n && !Engine.QuitRequested; i++)
        {
            Engine.Step();
        }
    }

    static float Num(string s)
    {
        // A malformed number throws FormatException, which Run catches and reports.
        return float.Parse(s, Inv);
    }

    // Runs one command; false once the game has quit or `quit` was given.
    public static bool Run(string line)
    {
        // Everything from the first '#' on is a comment.
        int hash = line.IndexOf('#');
        // The null separator splits on any whitespace and RemoveEmptyEntries drops the gaps. For
        // example, "click  play # go" becomes ["click", "play"].
        var words = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            // A blank or comment-only line does nothing and keeps the loop going unless a quit is
            // pending.
            return !Engine.QuitRequested;
        }
        try
        {
            Command(words[0], words.Skip(1).ToArray());
        }
        catch (Exception e) when (e is FormatException || e is OverflowException)
        {
            // The offending line is printed and the loop carries on. Exceptions of other types are
            // not caught here.
            Print("bad number in: " + line.Trim());
        }
        catch (IndexOutOfRangeException)
        {
            // This comes from reading args[n] past the end, for example "drag 1 2 3" asking for a
            // fourth number.
            Print("missing argument in: " + line.Trim());
        }
        // "quit" ends the loop even if it has extra words after it.
        return words[0] != "quit" && !Engine.QuitRequested;
    }

    static void Command(string name, string[] args)
    {
        switch (name)
        {
            case "frames":
                // frames N runs exactly N steps, or fewer if the game quits first.
                Frames(int.Parse(args[0], Inv));
                break;
            case "wait":
                // Seconds are converted to frames and rounded up, so a wait never falls short: a
                // duration worth 2.5 frames runs 3.
                Frames((int)Math.Ceiling(Num(args[0]) / Engine.FrameTime));
                break;
            case "click":
                // Object has already printed "nothing at" on a miss, so only an existing object
                // without a Button gets the second message.
                var clicked = Object(args[0]);
                var button = clicked?.GetComponent<Button>();
                if (button == null)
                {
                    if (clicked != null)
                    {
                        Print("no button at " + args[0]);
                    }
                    return;
                }
                // The listeners are called directly, with no pointer events. Two frames follow so
                // their effects appear.
                button.onClick.Invoke();
                Frames(2);
                break;
            case "drag":
                // The arguments are x1 y1 x2 y2, and z is left at 0.
                Drag(new Vector3(Num(args[0]), Num(args[1])), new Vector3(Num(args[2]), Num(args[3])));
                break;
            case "key":
                // Names are case-sensitive, such as Escape. A numeric string also parses, because
                // Enum.TryParse accepts numbers.
                if (!Enum.TryParse(args[0], out KeyCode key))
                {
                    Print("unknown key " + args[0]);
                    return;
                }
                Engine.Key(key);
                Frames(2);
                break;
            case "collide":
            case "trigger":
                // Both commands share one handler, and the command name picks which message is
                // sent.
                Contact(name == "trigger", args);
                break;
            case "show":
                // The arguments are joined back with single spaces so names containing spaces
                // work, as in "show Main Camera".
                Show(args.Length > 0 ? string.Join(" ", args) : null);
                break;
            case "prefs":
                // With an argument only that exact key is printed. Ordinal sorting keeps the
                // output order the same from run to run.
                foreach (var pref in ObscuredPrefs.All.Where(p => args.Length == 0 || p.Key == args[0]).OrderBy(p => p.Key, StringComparer.Ordinal))
                {
                    Print(pref.Key + " = " + Format(pref.Value));
                }
                break;
            case "quit":
                break;
            default:
                Print("unknown command " + name);
                break;
        }
    }

    /// <summary>
    /// Returns null after printing "nothing at"; callers rely on that message already being
    /// printed.
    /// </summary>
    static GameObject Object(string path)
    {
        var go = GameObject.Find(path);
        if (go == null)
        {
            Print("nothing at " + path);
        }
        return go;
    }

    // Mouse down at the start, held while moving over ten frames, up at the end.
    static void Drag(Vector3 from, Vector3 to)
    {
        // The three flags run true/true/false on the first frame, false/true/false while moving,
        // false/false/true on release, then all false.
        Engine.Mouse(from, true, true, false);
        Frames(1);
        for (int i = 1; i <= 10; i++)
        {
            // i/10 moves a tenth of the way per frame, so i=1 is 10% along and i=10 lands exactly
            // on the end point.
            Engine.Mouse(Vector3.Lerp(from, to, i / 10f), false, true, false);
            Frames(1);
        }
        Engine.Mouse(to, false, false, true);
        Frames(1);
        // This last all-false state is set without a frame after it, so it takes effect in
        // whatever frames the next command runs.
        Engine.Mouse(to, false, false, false);
    }

    static void Contact(bool trigger, string[] args)
    {
        // Both lookups run before the check, so two missing names give two "nothing at" lines.
        var target = Object(args[0]);
        var other = Object(args[1]);
        if (target == null || other == null)
        {
            return;
        }
        if (trigger)
        {
            // If the other object has no Collider2D, the message carries null.
            target.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
        }
        else
        {
            // The optional third argument is the relative speed, defaulting to 5. It becomes an
            // upward velocity (0, speed) with one contact at the target's own position and normal
            // up.
            var speed = args.Length > 2 ? Num(args[2]) : 5f;
            var point = (Vector2)target.transform.position;
            target.SendMessage("OnCollisionEnter2D", new Collision2D(other, new Vector2(0, speed), new[] { new ContactPoint2D(point, Vector2.up) }));
        }
        Frames(1);
    }

    /// <summary>
    /// Climbs to the root, prefixing each parent's name: a button named "play" under "Canvas" gives
    /// "Canvas/play".
    /// </summary>
    static string Path(GameObject go)
    {
        var t = go.transform;
        var path = go.name;
        while (t.parent != null)
        {
            t = t.parent;
            path = t.gameObject.name + "/" + path;
        }
        return path;
    }

    static string Format(object value)
    {
        // Floats get at most three decimals, so 0.5 prints "0.5" and 1.23456 prints "1.235". Other
        // values use ToString.
        return value is float f ? f.ToString("0.###", Inv) : value.ToString();
    }

    // The scene and every shown text, or one object's state.
    static void Show(string path)
    {
        if (path == null)
        {
            // Without a path, prints the scene name and then every Text with non-empty content, in
            // FindObjectsOfType order.
            Print("scene " + SceneManager.GetActiveScene().name);
            foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
            {
                if (!string.IsNullOrEmpty(text.text))
                {
                    Print(Path(text.gameObject) + ": " + text.text);
                }
            }
            return;
        }
        var go = Object(path);
        if (go == null)
        {
            return;
        }
        Print(Path(go) + " at " + go.transform.position + " scale " + go.transform.localScale);
        foreach (var c in go.GetComponents<Component>())
        {
            // Only Behaviours can be marked disabled. Other components, such as Transform, never
            // show the marker.
            var state = c is Behaviour b && !b.enabled ? " (disabled)" : "";
            if (c is Text t)
            {
                state += " \"" + t.text + "\" " + t.color;
            }
            else if (c is Image i)
            {
                // The sprite name is shown only when a sprite is set; the colour is always shown.
                state += " " + (i.sprite != null ? i.sprite.name + " " : "") + i.color;
            }
            else if (c is SpriteRenderer s)
            {
                state += " " + (s.sprite != null ? s.sprite.name + " " : "") + s.color;
            }
            else if (c is Camera cam)
            {
                state += " " + cam.backgroundColor;
            }
            else if (c is AudioSource audio)
            {
                // Volume is printed with up to two decimals.
                state += (audio.isPlaying ? " playing" : " stopped") + " volume " + audio.volume.ToString("0.##", Inv);
            }
            else if (c is Rigidbody2D body)
            {
                state += " velocity " + body.velocity;
            }
            Print("  " + c.GetType().Name + state);
        }
    }
}
