// Stand-in for Unity's static services: Input (set by the host), Time, Screen, Application,
// PlayerPrefs (kept in a file the host names), Random (seeded), Debug and GUI.Button.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, LinuxPlayer, IPhonePlayer, Android, WP8Player }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<string, bool> held = new Dictionary<string, bool>();
        static readonly Dictionary<string, int> downFrame = new Dictionary<string, int>(), upFrame = new Dictionary<string, int>();
        static readonly List<KeyValuePair<string, bool>> pendingButtons = new List<KeyValuePair<string, bool>>();
        static readonly List<Touch> touches = new List<Touch>();

        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// An axis that was never set reads 0 here, whereas Unity reports an error for an axis name
        /// that its input settings do not define.
        /// </summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;
        public static bool GetButton(string name) => held.TryGetValue(name, out var v) && v;
        public static bool GetButtonDown(string name) => downFrame.TryGetValue(name, out var f) && f == Engine.frameCount;
        public static bool GetButtonUp(string name) => upFrame.TryGetValue(name, out var f) && f == Engine.frameCount;

        /// <summary>Host: holds an axis at a value.</summary>
        public static void SetAxis(string name, float value) => axes[name] = value;
        /// <summary>Host: presses or releases a virtual button in the next frame.</summary>
        public static void SetButton(string name, bool down) => pendingButtons.Add(new KeyValuePair<string, bool>(name, down));
        /// <summary>Host: sets a touch for the next frame; the delta is measured from its last position.</summary>
        public static void SetTouch(int id, Vector2 position, TouchPhase phase)
        {
            int i = touches.FindIndex(t => t.fingerId == id);
            var delta = i < 0 ? new Vector2(0, 0) : position - touches[i].position;
            var touch = new Touch { fingerId = id, position = position, deltaPosition = delta, phase = phase };
            if (i < 0) touches.Add(touch); else touches[i] = touch;
        }

        internal static void BeginFrame()
        {
            // One change of a button a frame, so a press and its release fall in different frames.
            var done = new HashSet<string>();
            foreach (var p in pendingButtons.ToList())
            {
                if (!done.Add(p.Key)) continue;
                pendingButtons.Remove(p);
                held[p.Key] = p.Value;
                (p.Value ? downFrame : upFrame)[p.Key] = Engine.frameCount;
            }
        }

        internal static void EndFrame()
        {
            touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touches.Count; i++)
                touches[i] = new Touch { fingerId = touches[i].fingerId, position = touches[i].position, phase = TouchPhase.Stationary };
        }

        internal static void Reset()
        {
            axes.Clear(); held.Clear(); downFrame.Clear(); upFrame.Clear(); pendingButtons.Clear(); touches.Clear();
            mousePosition = Vector3.zero; acceleration = Vector3.zero;
        }
    }

    public static class Time
    {
        public static float time => (float)Engine.time;
        /// <summary>
        /// This stub fixes the value at one sixtieth of a second, whereas Unity reports the
        /// measured length of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1024;
        public static int height { get; set; } = 768;
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate { get; set; }
        public static string loadedLevelName => Engine.loadedLevel;
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
    }

    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>(StringComparer.Ordinal);
        static string file;

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;
        /// <summary>
        /// Each SetInt here rewrites the whole file at once, whereas Unity keeps changes in memory
        /// until PlayerPrefs.Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { values[key] = value; Save(); }
        public static IEnumerable<KeyValuePair<string, int>> All => values;

        /// <summary>Host: keeps the values in this file (key=value lines), reading what it holds.</summary>
        public static void Load(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                int eq = line.LastIndexOf('=');
                if (eq > 0 && int.TryParse(line.Substring(eq + 1), out var v)) values[line.Substring(0, eq)] = v;
            }
        }

        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Random
    {
        /// <summary>
        /// Every run starts from seed 0 here, so each run draws the same numbers, whereas Unity
        /// seeds its generator differently at each start.
        /// </summary>
        static System.Random generator = new System.Random(0);
        public static void InitState(int seed) => generator = new System.Random(seed);
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
        /// <summary>
        /// Unity's float Range includes max, but NextDouble stays below 1, so this stub never
        /// returns max itself.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class GUI
    {
        // True in the frame Fire1 is released inside rect; GUI y runs down from the top.
        public static bool Button(Rect rect, string text) =>
            Input.GetButtonUp("Fire1") && rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
    }
}
