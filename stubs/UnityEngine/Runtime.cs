// Stand-in for Unity 4's Time, Input, Application, PlayerPrefs (kept in a file), Debug,
// Resources and RenderSettings. Input holds what the host sets for the coming frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, timeScale = 1f;
    }

    public enum KeyCode { Escape, F }
    public enum TouchPhase { Moved, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly HashSet<int> mouseButtons = new HashSet<int>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly List<Touch> touches = new List<Touch>();

        /// <summary>
        /// GetKeyDown makes the same check as GetKey, so it stays true for every frame the host
        /// lists the key, while Unity's is true only in the frame the key went down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetMouseButton(int button) { return mouseButtons.Contains(button); }
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        internal static void Clear()
        {
            keys.Clear();
            mouseButtons.Clear();
            axes.Clear();
            touches.Clear();
        }
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string loadedLevelName { get; internal set; }

        /// <summary>Loads the level at the end of the frame.</summary>
        public static void LoadLevel(string name) { Host.pendingLevel = name; }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Host.quit = true;
        }
    }

    public static class PlayerPrefs
    {
        static string path = "PlayerPrefs.txt";
        static Dictionary<string, string> data;

        /// <summary>Host API: reads the prefs kept in the given file, where Save writes them.</summary>
        public static void Load(string file)
        {
            path = Path.GetFullPath(file);
            data = new Dictionary<string, string>();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    int tab = line.IndexOf('\t');
                    data[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
        }

        static Dictionary<string, string> Data
        {
            get
            {
                if (data == null)
                    Load(path);
                return data;
            }
        }

        public static void SetString(string key, string value) { Data[key] = value; }
        public static string GetString(string key) { string v; return Data.TryGetValue(key, out v) ? v : ""; }
        public static void DeleteAll() { Data.Clear(); }
        public static void Save() { File.WriteAllLines(path, Data.Select(p => p.Key + "\t" + p.Value)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Resources
    {
        /// <summary>
        /// Does nothing in this stub, while Unity unloads the assets nothing references and returns
        /// an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class RenderSettings
    {
        public static bool fog;
    }
}
