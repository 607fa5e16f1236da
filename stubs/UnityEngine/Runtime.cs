// Stand-in for the engine's runtime services (Application, scenes, PlayerPrefs, Input, Time, Screen, Debug,
// Resources), read from and recorded for the host; written from the engine's documentation, not its code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum Space { World, Self }
    public enum KeyCode { None, Escape = 27 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        internal static string loadedLevelName { get; set; }
        public static RuntimePlatform platform { get { return Host.Platform; } }
        public static NetworkReachability internetReachability { get { return Host.Reachability; } }
        public static string identifier { get { return "com.example.slimegame"; } }

        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(int index) { Host.RequestScene(index); }
        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(string name) { Host.RequestScene(name); }
        public static void OpenURL(string url) { Host.OpenedUrls.Add(url); }
        public static void Quit() { Host.Quits++; }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> prefs = new Dictionary<string, int>();

        public static int GetInt(string key, int def) { return prefs.TryGetValue(key, out int v) ? v : def; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        /// <summary>
        /// Values live only in this dictionary; Unity's PlayerPrefs also saves them to disk.
        /// </summary>
        public static void SetInt(string key, int value) { prefs[key] = value; }
    }

    public static class Input
    {
        internal static Vector3 mouse;
        internal static bool held, down, up;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static Touch[] touchList = new Touch[0];

        internal static void Clear() { mouse = Vector3.zero; held = down = up = false; keys.Clear(); touchList = new Touch[0]; }
        internal static void EndFrame() { down = up = false; }

        public static Vector3 mousePosition { get { return mouse; } }
        /// <summary>
        /// Only button 0 is ever reported here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int b) { return b == 0 && held; }
        public static bool GetMouseButtonDown(int b) { return b == 0 && down; }
        public static bool GetMouseButtonUp(int b) { return b == 0 && up; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetButtonDown(string n) { return n == "Fire1" && down; }
        public static int touchCount { get { return touchList.Length; } }
        public static Touch[] touches { get { return touchList.ToArray(); } }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        internal static int frameCount;
        /// <summary>
        /// Returns game time, the same as Time.time, here; in Unity it is real time since startup,
        /// unaffected by timeScale.
        /// </summary>
        public static float realtimeSinceStartup { get { return time; } }
    }

    public static class Screen
    {
        public static int width { get { return Host.ScreenWidth; } }
        public static int height { get { return Host.ScreenHeight; } }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Log.Add(Convert.ToString(message)); }
        public static void LogWarning(object message) { Host.Log.Add("Warning: " + message); }
        public static void LogError(object message) { Host.Log.Add("Error: " + message); }
    }

    // Assets loaded by name. There are no asset files here, so each load hands back a named blank placeholder.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            Type t = typeof(T);
            if (t == typeof(AudioClip)) return (T)(object)new AudioClip(path);
            if (t == typeof(Sprite)) return (T)(object)new Sprite(path);
            // This never gives null, unlike Unity's Resources.Load, which returns null when no
            // asset exists at the path.
            GameObject g = Host.Template(path);
            if (t == typeof(GameObject)) return (T)(object)g;
            return (T)(object)g.AddComponent(t);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Host.RequestScene(sceneBuildIndex); }
        public static void LoadScene(string sceneName) { Host.RequestScene(sceneName); }
    }
}
