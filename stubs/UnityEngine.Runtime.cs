// Stand-in for the Unity engine's runtime services: Time, Input, Screen, Application, Debug,
// PlayerPrefs (kept in a file) and SceneManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }

        // 0 stops deltaTime, invokes and WaitForSeconds.
        public static float timeScale = 1f;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal sealed class State
        {
            internal Vector3 mouse;
            internal bool mouseDown, mouseUp;
            internal readonly List<Touch> touches = new List<Touch>();
            internal readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
            internal readonly List<string> clicks = new List<string>();
        }

        static State current = new State();
        internal static State next = new State();

        internal static List<string> clicks { get { return current.clicks; } }

        internal static void BeginFrame()
        {
            current = next;
            next = new State { mouse = current.mouse };
        }

        /// <summary>
        /// Only button 0 can ever read as pressed in this stub, while Unity also reports the right
        /// (1) and middle (2) buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && current.mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && current.mouseUp; }
        public static Vector3 mousePosition { get { return current.mouse; } }
        public static bool GetKeyDown(KeyCode key) { return current.keys.Contains(key); }
        public static int touchCount { get { return current.touches.Count; } }
        public static Touch GetTouch(int index) { return current.touches[index]; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 in this stub, whereas Unity's Screen gives the real window or
        /// display size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        IPhonePlayer,
        LinuxPlayer
    }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer in this stub, while Unity reports the platform the player actually
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        // Ends the run: the host stops after this frame.
        public static void Quit()
        {
            PlayerPrefs.Save();
            Host.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            // Only logs the address here; Unity opens it with the system's browser or handler.
            Debug.Log("OpenURL " + url);
        }

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    // Values kept by key, each with the type it was written as; a key read as another type, or
    // missing, gives the default. They are kept in a file (the user's config folder unless the
    // host names another), written at the end of each frame that changed them.
    public static class PlayerPrefs
    {
        static string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "runner", "prefs.txt");
        static Dictionary<string, object> values;
        static bool changed;

        internal static void Use(string file)
        {
            path = file;
            values = null;
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null) Load();
                return values;
            }
        }

        static void Load()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]), text = Unescape(parts[2]);
                if (parts[0] == "i") values[key] = int.Parse(text, CultureInfo.InvariantCulture);
                else if (parts[0] == "f") values[key] = float.Parse(text, CultureInfo.InvariantCulture);
                else values[key] = text;
            }
        }

        public static void Save()
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
                string value = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                text.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(value)).Append('\n');
            }
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
            File.WriteAllText(path, text.ToString());
            changed = false;
        }

        internal static void SaveIfChanged()
        {
            if (changed) Save();
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
        }

        static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    i++;
                    b.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]);
                }
                else b.Append(s[i]);
            }
            return b.ToString();
        }

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            changed = true;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is loaded at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            if (!Engine.scenes.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been registered.");
                return;
            }
            Engine.pendingScene = sceneName;
        }
    }
}
