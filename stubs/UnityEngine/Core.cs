// A stand-in for the Unity engine: Time, PlayerPrefs, Input, Application, QualitySettings,
// Debug and SceneManager, plain, with only what src/ calls plus the host's side of each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        /// Stand-in host API: the real seconds one frame (and one fixed step) lasts.
        public static float frameSeconds = 0.02f;
        public static float timeScale = 1f;
        public static float deltaTime { get { return frameSeconds * timeScale; } }
        public static float fixedDeltaTime { get { return frameSeconds * timeScale; } }
    }

    /// Kept in memory; Save() writes them to the file that PELRINIX_PREFS names (a file in the
    /// system's temp folder when unset); read back from it at first use after a start.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        /// The file the prefs live in.
        static string FilePath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PELRINIX_PREFS");
                return string.IsNullOrEmpty(p) ? Path.Combine(Path.GetTempPath(), "pelrinix-playerprefs.txt") : p;
            }
        }

        /// Stand-in host API: forgets what is in memory, as a restart of the program does.
        public static void Reload() { prefs = null; }

        static Dictionary<string, object> All
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return prefs;
                foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    string key = Uri.UnescapeDataString(p[1]);
                    if (p[0] == "i") prefs[key] = int.Parse(p[2], CultureInfo.InvariantCulture);
                    else if (p[0] == "f") prefs[key] = float.Parse(p[2], CultureInfo.InvariantCulture);
                }
                return prefs;
            }
        }

        public static void SetInt(string key, int value) { All[key] = value; }
        public static void SetFloat(string key, float value) { All[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return All.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return All.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static bool HasKey(string key) { return All.ContainsKey(key); }
        public static void DeleteAll() { All.Clear(); }

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var pair in All)
                sb.Append(pair.Value is int ? "i" : "f").Append('\t').Append(Uri.EscapeDataString(pair.Key)).Append('\t')
                  .Append(Convert.ToString(pair.Value, CultureInfo.InvariantCulture)).Append('\n');
            string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
            Directory.CreateDirectory(dir);
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }
    }

    public enum KeyCode
    {
        None, DownArrow, LeftArrow, RightArrow, M,
        Keypad1, Keypad2, Keypad4, Keypad5, Keypad7, Keypad8, Keypad9,
        JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5
    }

    /// Answers what the host pressed: a key pressed is down for the frame that follows the press
    /// and held until released; a release is seen as up for the frame that follows it.
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

        /// Stand-in host API.
        public static void Press(KeyCode key) { if (held.Add(key)) down.Add(key); }
        /// Stand-in host API.
        public static void Release(KeyCode key) { if (held.Remove(key)) up.Add(key); }
        /// Stand-in host API.
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        /// Lets go of every key and axis (a new scene).
        internal static void Clear() { held.Clear(); down.Clear(); up.Clear(); axes.Clear(); }

        internal static void EndFrame() { down.Clear(); up.Clear(); }
    }

    public enum SystemLanguage { English, Russian, Ukrainian, Belarusian }

    public static class Application
    {
        /// The host may set it; English by default.
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        /// A built game, not the editor.
        public static bool isEditor { get { return false; } }
        /// Stand-in host API: the last link asked for, and whether Quit was asked.
        public static string openedURL;
        public static bool quitRequested;

        public static void OpenURL(string url) { openedURL = url; Console.WriteLine("[engine] OpenURL " + url); }
        public static void Quit() { quitRequested = true; Console.WriteLine("[engine] Quit"); }
    }

    public static class QualitySettings
    {
        static int level = 5;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// Stand-in host API: the scene last asked for (-1 before any); the host builds it.
        public static int requestedScene = -1;
        public static void LoadScene(int sceneBuildIndex) { requestedScene = sceneBuildIndex; }
    }
}
