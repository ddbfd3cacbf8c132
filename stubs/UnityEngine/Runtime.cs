// Stand-in for Unity's runtime statics: Time, Screen, Input, KeyCode, Debug, Application, RuntimePlatform, Resources.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        static double scaledTime;

        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0f ? 0f : value; }
        }

        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get { return (float)scaledTime; } }

        internal static void Reset()
        {
            scale = 1f;
            scaledTime = 0.0;
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
        }

        internal static void Advance()
        {
            deltaTime = Engine.FrameTime * scale;
            unscaledDeltaTime = Engine.FrameTime;
            scaledTime += deltaTime;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080, whereas Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public enum KeyCode
    {
        Escape = 27,
        R = 114,
        T = 116,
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
            // Only the left button (0) ever reads as pressed, whereas Unity also tracks the other
            // mouse buttons.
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
        OSXPlayer = 1,
        IPhonePlayer = 8,
        Android = 11,
    }

    public static class Application
    {
        /// <summary>
        /// Always Android, whereas Unity reports the platform that is actually running.
        /// </summary>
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
