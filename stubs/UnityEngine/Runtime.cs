// A stand-in for the Unity engine: scenes, resources, saved preferences, input, time, logging.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// LoadScene only stores the name in Host.pendingScene, unlike Unity, which loads the scene
    /// itself.
    /// </summary>
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object =>
            Host.resources.TryGetValue(path, out Object stored) ? stored as T : null;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary while the process runs, unlike Unity, which saves
        /// them to disk.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public enum KeyCode { None, A, B, D, K, L, S, T, W, Y, LeftShift }

    public static class Input
    {
        internal static readonly HashSet<string> pressed = new HashSet<string>(), held = new HashSet<string>();
        internal static int mouseButtonDown = -1;

        static string Name(KeyCode key) => key == KeyCode.LeftShift ? "left shift" : key.ToString().ToLowerInvariant();

        public static bool GetKeyDown(string name) => pressed.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
        public static bool GetKey(string name) => pressed.Contains(name) || held.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(Name(key));
        public static bool GetMouseButtonDown(int button) => mouseButtonDown == button;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Does nothing here, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        public static void Quit() => Host.quit = true;
    }

    public static class Screen
    {
        public static bool fullScreen { get; set; } = true;
    }
}
