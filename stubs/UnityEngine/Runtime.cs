// Stand-in for Unity's runtime statics: Time, Screen, Input, KeyCode, Debug, Application, RuntimePlatform, Resources.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        static double scaledTime;
        static double realTime;

        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0f ? 0f : value; }
        }

        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get { return (float)scaledTime; } }
        public static float unscaledTime { get { return (float)realTime; } }
        public static float realtimeSinceStartup { get { return (float)realTime; } }

        internal static void Reset()
        {
            scale = 1f;
            scaledTime = 0.0;
            realTime = 0.0;
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
        }

        internal static void Advance()
        {
            deltaTime = Engine.FrameTime * scale;
            unscaledDeltaTime = Engine.FrameTime;
            scaledTime += deltaTime;
            realTime += Engine.FrameTime;
        }
    }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        Mouse0 = 323, Mouse1, Mouse2,
    }

    // Set by Engine.Mouse / Engine.Key; down and up flags last for one Step.
    public static class Input
    {
        internal static bool mouseDown;
        internal static bool mouseHeld;
        internal static bool mouseUp;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && (mouseHeld || mouseDown);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseUp;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        internal static void EndFrame()
        {
            mouseDown = false;
            mouseUp = false;
            keysDown.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            mouseHeld = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Log(message == null ? "Null" : message.ToString());
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17,
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return Engine.LoadAsset(path);
        }

        // Sprites are missing art: a blank Sprite named after the path, one per path.
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite))
            {
                return (T)(Object)Engine.LoadSprite(path);
            }
            return Engine.LoadAsset(path) as T;
        }
    }
}
