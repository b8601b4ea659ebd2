// Stand-in for the Unity engine's player loop, scene loading, time, input and saved settings
// (UnityEngine). Engine is the host's part: it builds a level through BuildLevel, wires it and
// runs frames as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Call
        {
            public MonoBehaviour script;
            public string method;
            public IEnumerator routine;
            public float due;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<string> levels = new List<string>();
        static readonly List<Call> routines = new List<Call>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool live;
        static string pendingLevel;
        static int frame;

        /// <summary>Builds the objects of the level named, each time a level is loaded.</summary>
        public static Action<string> BuildLevel;

        /// <summary>An empty world: no objects, saved settings, input or sign-in; time running; a desktop platform.</summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            live = false;
            pendingLevel = null;
            Time.time = 0;
            Time.timeScale = 1;
            Application.loadedLevelName = null;
            Application.platform = RuntimePlatform.WindowsPlayer;
            Input.touches.Clear();
            Input.keysDown.Clear();
            PlayerPrefs.DeleteAll();
            Social.localUser.authenticated = false;
            Social.scores.Clear();
            Social.progress.Clear();
        }

        /// <summary>Loads a level at once, as the first scene of a run.</summary>
        public static void Open(string level)
        {
            Application.LoadLevel(level);
            Load();
        }

        /// <summary>Brings the objects built since the last call to life: Awake and OnEnable of the active ones.</summary>
        public static void Wire()
        {
            live = true;
            foreach (GameObject go in objects.ToArray())
                if (!go.wired)
                    Wire(go);
        }

        internal static void Wire(GameObject go)
        {
            go.wired = true;
            if (go.activeSelf)
                foreach (MonoBehaviour b in go.Scripts())
                    Enable(b);
        }

        internal static void Enable(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b)
                Send(b, "OnEnable");
        }

        /// <summary>One frame of the given length in seconds.</summary>
        public static void Frame(float length)
        {
            frame++;
            Time.deltaTime = length * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Live())
                if (!b.started && Ready(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            Each("Update");
            Each("LateUpdate");
            foreach (Call c in invokes.Where(c => c.due <= Time.time).OrderBy(c => c.due).ToList())
            {
                invokes.Remove(c);
                if (c.script)
                    Send(c.script, c.method);
            }
            // Coroutines resume after LateUpdate in this stub, whereas Unity resumes those waiting
            // on null or WaitForSeconds after Update and before LateUpdate.
            foreach (Call c in routines.Where(c => c.due <= Time.time && c.frame < frame).ToList())
            {
                routines.Remove(c);
                Resume(c);
            }
            Each("OnGUI");
            Input.touches.Clear();
            Input.keysDown.Clear();
            if (pendingLevel != null)
                Load();
        }

        /// <summary>Frames of the given length until the seconds have passed.</summary>
        public static void Run(float seconds, float length = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / length); i > 0; i--)
                Frame(length);
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.wired && go.activeSelf)
                    scripts.AddRange(go.Scripts());
            return scripts;
        }

        // Still there and active: an earlier script of the same frame may have destroyed or hidden it.
        static bool Ready(MonoBehaviour b)
        {
            return b && b.gameObject.activeSelf;
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Live())
                if (b.started && Ready(b))
                    Send(b, message);
        }

        internal static void Resume(Call c)
        {
            if (!c.script || !c.script.gameObject.activeSelf || !c.routine.MoveNext())
                return;
            // WaitForSeconds is the only yield this stub reads; any other yielded value resumes
            // the routine on the next frame.
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.due = Time.time + (wait != null ? wait.seconds : 0);
            c.frame = frame;
            routines.Add(c);
        }

        internal static void LoadLevel(string level)
        {
            pendingLevel = level;
            if (!levels.Contains(level))
                levels.Add(level);
        }

        static void Load()
        {
            string level = pendingLevel;
            pendingLevel = null;
            foreach (GameObject go in objects.ToArray())
                Object.Destroy(go);
            invokes.Clear();
            routines.Clear();
            Application.loadedLevelName = level;
            live = false;
            if (BuildLevel != null)
                BuildLevel(level);
            Wire();
        }

        /// <summary>Calls the script's method of that name, private or public; false where it has none.</summary>
        internal static bool Send(MonoBehaviour b, string name, object value = null)
        {
            MethodInfo m;
            if (!methods.TryGetValue((b.GetType(), name), out m))
                methods[(b.GetType(), name)] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return false;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                // A script's exception is rethrown and ends the whole run, whereas Unity logs it
                // and goes on with the other scripts and frames.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time;
    }

    public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform;
        public static string loadedLevelName;
        /// <summary>
        /// The index is the order in which levels were first loaded in this run, not the
        /// build-settings index that Unity gives.
        /// </summary>
        public static int loadedLevel { get { return Engine.levels.IndexOf(loadedLevelName); } }
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
        /// <summary>
        /// Only levels already loaded can be reached by number; any other index throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static void LoadLevel(int index) { Engine.LoadLevel(Engine.levels[index]); }
        /// <summary>
        /// This is only logged: no browser is opened, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        /// <summary>
        /// This is only logged and the run keeps going, whereas Unity would close the player.
        /// </summary>
        public static void Quit() { Debug.Log("Quit"); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { Escape }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        /// <summary>What the host feeds for the next frame.</summary>
        public static readonly List<Touch> touches = new List<Touch>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    /// <summary>Saved settings, kept in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }
}
