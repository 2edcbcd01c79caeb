// Stand-in for the Unity engine (UnityEngine): time, input, screen, saved settings, the
// application, scene loading and the sign-in / leaderboard service. Not the engine; see README.md.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Engine-driven replacements: deltaTime is a fixed 1/60 second scaled by timeScale and the
    /// screen is always 1920 by 1080, where Unity measures the real frame and display; OpenURL, the
    /// leaderboard and score reports only print to the console.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get { return 1 / 60f * timeScale; } }
        public static float time { get { return (float)Engine.now; } }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool multiTouchEnabled = true;
        public static Vector3 mousePosition { get { return Engine.mousePosition; } }
        public static bool GetKeyDown(KeyCode key) { return Engine.KeyDown(key); }
        /// <summary>
        /// Only the left button (0) is tracked; any other button always reads false, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
    }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();
        public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
        public static void Quit() { Engine.Quit = true; }
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets() { }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    /// <summary>Sign-in and leaderboard service stand-in: signing in always succeeds.</summary>
    public static class Social
    {
        public class LocalUser
        {
            public bool authenticated { get; internal set; }
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        public static LocalUser localUser { get; } = new LocalUser();

        public static void ShowLeaderboardUI() { Console.WriteLine("leaderboard"); }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine("score " + score + " to " + board);
            callback(true);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get { return Engine.SceneName(buildIndex); } }
        public int buildIndex { get; internal set; }
    }

    /// <summary>A load takes place at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(sceneBuildIndex); }
        public static void LoadScene(string sceneName) { Engine.LoadScene(Engine.SceneIndex(sceneName)); }
        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.activeScene }; }
    }
}

namespace UnityEngine
{
    /// <summary>Marks a field the editor does not show; nothing to do here.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
