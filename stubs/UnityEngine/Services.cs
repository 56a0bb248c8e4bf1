// Stand-in for Unity's static services: Time, Screen, Input, PlayerPrefs, Debug, Application
// and WWW. Logs, opened URLs and page calls are printed on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Host.now; } }
        /// <summary>
        /// The Host sets this to its fixed step times timeScale each frame, rather than measuring
        /// real time as Unity does.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1024 by 768 in this stub; Unity reports the real screen or window
        /// size.
        /// </summary>
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
    }

    public enum KeyCode
    {
        None,
        C
    }

    public static class Input
    {
        public static float GetAxis(string axisName)
        {
            return Host.Axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Host.KeysDown.Contains(key);
        }
    }

    /// <summary>Saved by Save to the file that the PLAYERPREFS setting names (playerprefs.txt by default), read at the first use.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> prefs;

        private static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
        }

        private static Dictionary<string, int> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, int>();
                if (File.Exists(FilePath))
                    foreach (string[] kv in File.ReadAllLines(FilePath).Select(l => l.Split('=')).Where(kv => kv.Length == 2))
                        prefs[kv[0]] = int.Parse(kv[1]);
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Prefs.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Prefs.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer,
        WebGLPlayer
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>The page that a web build runs on.</summary>
        public static string absoluteURL { get; set; } = "";

        /// <summary>
        /// This stub always reports WebGLPlayer; Unity reports the platform that the build runs on.
        /// </summary>
        public static RuntimePlatform platform { get; } = RuntimePlatform.WebGLPlayer;

        /// <summary>Loads the scene at the end of the frame, as Unity does.</summary>
        public static void LoadLevel(int index)
        {
            Host.RequestLevel(index);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        public static void ExternalCall(string functionName, params object[] args)
        {
            Console.WriteLine("ExternalCall: " + functionName + "(" + string.Join(", ", args) + ")");
        }
    }

    public static class WWW
    {
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }
}
