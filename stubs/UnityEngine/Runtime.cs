// Stand-in for the Unity engine's scripting API (UnityEngine): screen, input, time, saved prefs,
// scene loading, the log and Resources. The few members marked "host member" are not the engine's
// API: through them the host (example/) builds the scenes and runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // The 1280 x 800 layout that the scripts were drawn for.
    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 800; } }
    }

    public static class Input
    {
        static bool held, down, up;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        internal static void Next(Vector3 mouse, bool press)
        {
            mousePosition = mouse;
            down = press && !held;
            up = !press && held;
            held = press;
        }
    }

    public static class Time
    {
        class Timer
        {
            public float due, repeat;
            public MonoBehaviour owner;
            public string method;
            public Action run;
        }

        static List<Timer> timers = new List<Timer>();
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        // The scaled clock: it stands still while timeScale is 0.
        internal static float clock;

        internal static void Later(float delay, MonoBehaviour owner, Action run, float repeat = -1, string method = null)
        {
            timers.Add(new Timer { due = clock + delay, repeat = repeat, owner = owner, run = run, method = method });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            timers.RemoveAll(t => t.owner == owner && t.method == method);
        }

        internal static void Reset()
        {
            timers.Clear();
            timeScale = 1;
            clock = 0;
        }

        internal static void Advance(float seconds)
        {
            deltaTime = seconds * timeScale;
            clock += deltaTime;
        }

        // Runs what is due; a script's calls wait while it is disabled or inactive, and end with it.
        internal static void RunDue()
        {
            foreach (var t in timers.ToArray())
            {
                if (t.owner != null && t.owner.destroyed)
                    timers.Remove(t);
                else if (t.due <= clock && (t.owner == null || t.owner.Live))
                {
                    if (t.repeat < 0)
                        timers.Remove(t);
                    else
                        t.due += t.repeat;
                    t.run();
                }
            }
        }
    }

    // Kept in memory for one run of the game. A missing key reads 0 or "".
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            object value;
            return prefs.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key)
        {
            object value;
            prefs.TryGetValue(key, out value);
            return value as string ?? "";
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        // Host member: every key with its value, by key.
        public static IEnumerable<KeyValuePair<string, object>> All
        {
            get { return prefs.OrderBy(p => p.Key).ToArray(); }
        }

        internal static void Reset()
        {
            prefs.Clear();
        }
    }

    public static class Application
    {
        static string[] levels = new string[0];
        static Action<string> build;
        static string pending;
        static List<Action> nextFrame = new List<Action>();

        public static string loadedLevelName { get; private set; }

        // Takes effect at the start of the next frame. Scene names match without regard to case.
        public static void LoadLevel(string name)
        {
            var level = levels.FirstOrDefault(l => string.Equals(l, name, StringComparison.OrdinalIgnoreCase));
            if (level == null)
                Debug.LogError("Level '" + name + "' couldn't be loaded");
            else
                pending = level;
        }

        // Host member: clears the engine (objects, timers, prefs, time) and names the scenes that
        // the host builds through build; the first frame then loads the first of them.
        public static void Boot(string[] scenes, Action<string> builder)
        {
            foreach (var g in GameObject.scene.ToArray())
                if (g)
                    g.Kill();
            Time.Reset();
            PlayerPrefs.Reset();
            nextFrame.Clear();
            levels = scenes;
            build = builder;
            pending = scenes[0];
        }

        // Host member: runs one frame of that many seconds, with the mouse at that position and its
        // button held or not.
        public static void Frame(float seconds, Vector3 mouse, bool held)
        {
            if (pending != null)
                Load();
            var answers = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (var answer in answers)
                answer();
            Input.Next(mouse, held);
            Time.Advance(seconds);
            var scripts = GameObject.scene.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();
            foreach (var s in scripts)
                if (s.Live && !s.started)
                {
                    s.started = true;
                    s.Call("Start");
                }
            if (Time.timeScale > 0)
                foreach (var s in scripts)
                    if (s.Live && s.started)
                        s.Call("FixedUpdate");
            foreach (var s in scripts)
                if (s.Live && s.started)
                    s.Call("Update");
            Time.RunDue();
        }

        // What an outside service answers comes on a later frame.
        internal static void NextFrame(Action answer)
        {
            nextFrame.Add(answer);
        }

        static void Load()
        {
            Debug.Log("Scene " + pending);
            foreach (var g in GameObject.scene.ToArray())
                if (g && !g.Kept)
                    g.Kill();
            loadedLevelName = pending;
            pending = null;
            build(loadedLevelName);
        }
    }

    // The engine's log is standard error.
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    // Finds a file of that name in the game's Resources folder beside the build: a .prefab gives a
    // GameObject, a sound file an AudioClip, no file null.
    public static class Resources
    {
        public static Object Load(string path)
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
            if (file == null)
                return null;
            if (file.EndsWith(".prefab"))
                return new GameObject(path, false);
            return new AudioClip { name = path };
        }
    }
}
