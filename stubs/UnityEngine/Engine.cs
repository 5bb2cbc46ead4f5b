// Stand-in for the Unity engine: the player loop and scenes (Engine, the host's side), time,
// player prefs, application, screen, input, audio and the device calls the scripts make.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>What the Unity player does around the scripts; the host (example, tests) drives it.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(double due, Object obj)> timedDestroys = new List<(double, Object)>();
        internal static double time;
        internal static long frameCount;
        internal static int? levelToLoad;
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static readonly List<Vector2> pendingTouches = new List<Vector2>();
        internal static List<Vector2> touches = new List<Vector2>();
        internal static Vector2? pendingClick, click;

        /// <summary>Builds scene n's objects, as the scene file would.</summary>
        public static Action<int> sceneLoader;
        /// <summary>The controls of the last OnGUI pass.</summary>
        public static List<(string kind, Rect rect, string text, GUIStyle style)> drawn = new List<(string, Rect, string, GUIStyle)>();

        public static void LoadScene(int n)
        {
            levelToLoad = null;
            timedDestroys.Clear();
            foreach (var go in scene.ToList()) if (go != null) go.DestroyTree();
            Application.loadedLevel = n;
            if (sceneLoader != null) sceneLoader(n);
        }

        public static void Click(Vector2 guiPoint) { pendingClick = guiPoint; }
        public static void Touch(Vector2 screenPoint) { pendingTouches.Add(screenPoint); }
        public static void Hold(KeyCode key) { held.Add(key); pressed.Add(key); }
        public static void Release(KeyCode key) { held.Remove(key); pressed.Remove(key); }

        /// <summary>One frame of the player loop, seconds of real time long.</summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            down.Clear(); down.UnionWith(pressed); pressed.Clear();
            touches = new List<Vector2>(pendingTouches); pendingTouches.Clear();

            foreach (var mb in Behaviours(false)) if (!mb.awoken) { mb.awoken = true; mb.Call("Awake", null); }
            foreach (var mb in Behaviours(true)) if (!mb.started) { mb.started = true; mb.Call("Start", null); }
            foreach (var mb in Behaviours(true)) mb.Call("Update", null);
            foreach (var mb in Behaviours(false)) mb.RunDue();
            foreach (var mb in Behaviours(true)) mb.Call("LateUpdate", null);
            drawn = new List<(string, Rect, string, GUIStyle)>();
            click = pendingClick; pendingClick = null;
            foreach (var mb in Behaviours(true)) mb.Call("OnGUI", null);
            click = null;
            foreach (var d in timedDestroys.Where(d => d.due <= time).ToList()) { timedDestroys.Remove(d); Object.Destroy(d.obj); }
            if (levelToLoad.HasValue) LoadScene(levelToLoad.Value);
        }

        /// <summary>The MonoBehaviours on active objects, each checked again as the phase reaches it.</summary>
        static IEnumerable<MonoBehaviour> Behaviours(bool enabledOnly)
        {
            return scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
                .Where(mb => mb != null && mb.gameObject.activeInHierarchy && (!enabledOnly || mb.enabled));
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Engine.time; } }
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) { Engine.levelToLoad = index; }
        public static void Quit() { Console.WriteLine("Application.Quit"); }
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void Save() { }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Screen
    {
        public static int width, height;
    }

    public enum KeyCode { Escape = 27, H = 104 }

    public enum TouchPhase { Began = 0 }

    /// <summary>A touch from Engine.Touch lasts one frame, a tap, so its phase is Began.</summary>
    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return Engine.held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Engine.down.Contains(key); }
        public static int touchCount { get { return Engine.touches.Count; } }
        public static Touch GetTouch(int index) { return new Touch { position = Engine.touches[index] }; }
    }

    public enum AndroidActivityIndicatorStyle { InversedLarge = 1 }

    public static class Handheld
    {
        static AndroidActivityIndicatorStyle style;
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value) { style = value; }
        public static void StartActivityIndicator() { Console.WriteLine("Handheld.StartActivityIndicator " + style); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale) { Console.WriteLine("AudioSource.PlayOneShot " + (clip == null ? "null" : clip.name)); }
    }
}
