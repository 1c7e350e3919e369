// Stand-in for the Unity engine's services that the scripts call: Application, Time, Input,
// Debug, PlayerPrefs (kept in memory for the run), Resources (text assets from the Resources
// folder beside the program), Screen and the coroutine waits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
    public enum SystemLanguage {
        Chinese, Danish, English, French, German, Italian, Japanese, Korean, Norwegian, Polish,
        Portuguese, Russian, Spanish, Turkish, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application {
        public static string loadedLevelName { get; internal set; }

        /// <summary>
        /// The new level is built at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name) {
            Engine.levelToLoad = name;
        }

        public static void Quit() {
            Engine.quitRequested = true;
        }

        /// <summary>
        /// The language of the process's UI culture (LANG); Unknown where it names none.
        /// </summary>
        public static SystemLanguage systemLanguage {
            get {
                string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                SystemLanguage language;
                if (code == "iv" || !Enum.TryParse(new CultureInfo(code).EnglishName, out language)) {
                    return SystemLanguage.Unknown;
                }
                return language;
            }
        }
    }

    public static class Time {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode {
        Escape
    }

    public static class Input {
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>
        /// Where the finger is, in screen pixels; the host moves it.
        /// </summary>
        public static Vector3 mousePosition;

        /// <summary>
        /// The host presses a key: GetKeyDown is true for it during the next frame.
        /// </summary>
        public static void PressKey(KeyCode key) {
            pressed.Add(key);
        }

        internal static void BeginFrame() {
            down = pressed;
            pressed = new HashSet<KeyCode>();
        }

        public static bool GetKeyDown(KeyCode key) {
            return down.Contains(key);
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }

        public static void LogError(object message) {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class PlayerPrefs {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) {
            object v;
            return values.TryGetValue(key, out v) && v is int ? (int) v : 0;
        }

        public static void SetInt(string key, int value) {
            values[key] = value;
        }

        public static float GetFloat(string key) {
            object v;
            return values.TryGetValue(key, out v) && v is float ? (float) v : 0;
        }

        public static void SetFloat(string key, float value) {
            values[key] = value;
        }
    }

    public class TextAsset : Object {
        public string text;
    }

    public static class Resources {
        /// <summary>
        /// The folder the assets are read from: src/Resources as copied beside the program.
        /// </summary>
        public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>
        /// A text asset by its path without extension, or null when there is none.
        /// </summary>
        public static Object Load(string path) {
            string dir = Path.Combine(folder, Path.GetDirectoryName(path));
            if (!Directory.Exists(dir)) {
                return null;
            }
            foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*")) {
                TextAsset asset = new TextAsset();
                asset.name = Path.GetFileName(path);
                asset.text = File.ReadAllText(file);
                return asset;
            }
            return null;
        }

        public static Object Load(string path, Type systemTypeInstance) {
            return Load(path);
        }
    }

    public static class SleepTimeout {
        public const int NeverSleep = -1;
    }

    public static class Screen {
        public static int sleepTimeout;
    }

    public class WaitForSeconds {
        internal float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public class WaitForFixedUpdate {
    }
}
