// Stand-in for the Unity engine's host: scenes, the frame loop, coroutines, time, input, screen,
// saved preferences (in memory, or in a file the host names) and logging. No drawing and no sound
// output; the host (example/Play, the tests) registers scene builders, sets the input of a frame
// and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<string, int> indexes = new Dictionary<string, int>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        static readonly List<Routine> routines = new List<Routine>();
        static object pendingLevel;
        internal static double time;
        internal static int frame;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;
        /// <summary>Exceptions thrown by the scripts; each is logged and the frame goes on, as in Unity.</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();
        /// <summary>Input of the next frame: touch 0, keys held, and the GUI point clicked.</summary>
        public static Touch? touch;
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector2? click;

        public static int loadedLevel { get; private set; }
        public static string loadedLevelName { get; private set; }

        class Routine { public MonoBehaviour owner; public IEnumerator body; public double at; public int afterFrame; }

        public static void RegisterScene(int index, string name, Action build) { builders[index] = build; indexes[name] = index; }

        /// <summary>Forgets the scene, prefs, time scale, input and all that was recorded.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); doomed.Clear(); routines.Clear(); exceptions.Clear(); keys.Clear();
            pendingLevel = null; touch = null; click = null; quit = false; time = 0; frame = 0;
            Time.timeScale = 1; Physics.Clear(); GUI.calls.Clear(); PlayerPrefs.KeepIn(null);
            AudioSource.played.Clear(); OpenFeint.calls.Clear(); AdBannerObserver.calls.Clear();
            loadedLevelName = null; Screen.width = 480; Screen.height = 800; Screen.dpi = 240;
        }

        public static List<GameObject> Live() { return objects.FindAll(g => !g.destroyed); }

        internal static void Add(GameObject g, bool awake)
        {
            objects.Add(g);
            if (awake) foreach (MonoBehaviour m in Scripts(g)) Awake(m);
        }

        static List<MonoBehaviour> Scripts(GameObject g)
        {
            var list = new List<MonoBehaviour>();
            foreach (Component c in g.components) if (c is MonoBehaviour m) list.Add(m);
            return list;
        }

        static void Awake(MonoBehaviour m) { if (!m.awoken) { m.awoken = true; Call(m, "Awake"); } }

        internal static bool RequestLevel(object level)
        {
            if (level is string s ? !indexes.ContainsKey(s) : !builders.ContainsKey((int)level))
            {
                Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
                return false;
            }
            pendingLevel = level;
            return true;
        }

        /// <summary>Destroys the old scene, builds the new one, then calls every Awake.</summary>
        public static void LoadLevel(object level)
        {
            if (!RequestLevel(level)) return;
            int index = level is string s ? indexes[s] : (int)level;
            pendingLevel = null;
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); doomed.Clear(); routines.Clear(); Physics.Clear();
            loadedLevel = index;
            foreach (var pair in indexes) if (pair.Value == index) loadedLevelName = pair.Key;
            builders[index]();
            foreach (GameObject g in objects.ToArray()) foreach (MonoBehaviour m in Scripts(g)) Awake(m);
        }

        /// <summary>One frame: Start, Update, FixedUpdate, physics, coroutines, OnGUI, destruction, level load.</summary>
        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            var scripts = new List<MonoBehaviour>();
            foreach (GameObject g in Live()) scripts.AddRange(Scripts(g));
            foreach (MonoBehaviour m in scripts) if (!m.started && !m.Dead) { m.started = true; Call(m, "Start"); }
            foreach (MonoBehaviour m in scripts) if (!m.Dead) Call(m, "Update");
            // FixedUpdate runs here exactly once a frame, after every Update. Unity runs it on its
            // own fixed timestep, zero or more times a frame, before Update.
            foreach (MonoBehaviour m in scripts) if (!m.Dead) Call(m, "FixedUpdate");
            Physics.Step();
            foreach (Routine r in routines.ToArray())
                if (!r.owner.Dead && frame > r.afterFrame && time + 1e-6 >= r.at) { routines.Remove(r); Run(r); }
            // OnGUI runs for the click event (if any), then for the repaint that is recorded.
            if (click.HasValue) foreach (MonoBehaviour m in scripts) if (!m.Dead) Call(m, "OnGUI");
            GUI.calls.Clear();
            click = null;
            foreach (MonoBehaviour m in scripts) if (!m.Dead) { GUI.enabled = true; Call(m, "OnGUI"); }
            foreach (var d in doomed.ToArray())
            {
                if (d.Value > time + 1e-6) continue;
                doomed.Remove(d);
                d.Key.destroyed = true;
                if (d.Key is GameObject g) objects.Remove(g);
            }
            touch = null; keys.Clear();
            if (pendingLevel != null) LoadLevel(pendingLevel);
        }

        internal static void ScheduleDestroy(Object obj, float t) { doomed.Add(new KeyValuePair<Object, double>(obj, time + t)); }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) { Run(new Routine { owner = owner, body = body }); }

        static void Run(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return;
            }
            catch (Exception e) { Fail(e); return; }
            r.at = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
            r.afterFrame = frame;
            routines.Add(r);
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static void Call(MonoBehaviour m, string method, params object[] args)
        {
            string key = m.GetType().FullName + "." + method;
            if (!methods.TryGetValue(key, out MethodInfo info))
                methods[key] = info = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null) return;
            try { info.Invoke(m, info.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Fail(e.InnerException); }
        }

        static void Fail(Exception e) { exceptions.Add(e); Console.Error.WriteLine(e); }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// Each frame is a fixed 0.02 seconds of game time, scaled by timeScale. Unity's deltaTime
        /// is the measured length of the last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f * timeScale; } }
    }

    public static class Application
    {
        public static void LoadLevel(int index) { Engine.RequestLevel(index); }
        public static void LoadLevel(string name) { Engine.RequestLevel(name); }
        public static void Quit() { Engine.quit = true; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { Escape, Menu }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position, deltaPosition;
        public float deltaTime;
    }

    public static class Input
    {
        public static int touchCount { get { return Engine.touch.HasValue ? 1 : 0; } }
        /// <summary>
        /// The index is ignored and the one touch is returned, and with no touch, reading Value
        /// throws InvalidOperationException. Unity returns the touch at the given index.
        /// </summary>
        public static Touch GetTouch(int index) { return Engine.touch.Value; }
        public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// These are plain fields that the host sets, whereas Unity's Screen.width and
        /// Screen.height are read-only.
        /// </summary>
        public static int width = 480, height = 800;
        public static float dpi = 240;
    }

    public static class PlayerPrefs
    {
        /// <summary>The saved values, for the host to print.</summary>
        public static readonly SortedDictionary<string, object> all = new SortedDictionary<string, object>();
        public static int GetInt(string key) { return all.TryGetValue(key, out object v) && v is int i ? i : 0; }
        /// <summary>
        /// Each Set writes every value to the file at once. Unity keeps changes in memory until
        /// PlayerPrefs.Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { all[key] = value; Save(); }
        public static float GetFloat(string key) { return all.TryGetValue(key, out object v) && v is float f ? f : 0f; }
        public static void SetFloat(string key, float value) { all[key] = value; Save(); }

        static string file;

        /// <summary>Keeps the saved values in that file, one "int|float key value" a line, starting
        /// with those it holds; with null, in memory and starting empty.</summary>
        public static void KeepIn(string path)
        {
            file = path;
            all.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (string[] p in File.ReadAllLines(path).Select(line => line.Split(' ')))
                all[p[1]] = p[0] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)int.Parse(p[2]);
        }

        static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, all.Select(p => (p.Value is float ? "float " : "int ") + p.Key + " " + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }

    public static class Debug
    {
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class Resources
    {
        /// <summary>
        /// This does nothing and returns nothing. Unity unloads unused assets and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }
}
