// Stand-in for Unity's static services: Time, Debug, PlayerPrefs, Application, Input, Screen, SystemInfo, settings, Resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, unscaledTime, fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
        public static int frameCount;
    }

    public static class Debug
    {
        /// <summary>
        /// Unlike Unity, which writes to its own log with the calling object and stack trace, this
        /// stub only prints the message to the console, and LogError prints exactly as Log does.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
        public static void LogException(Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
    }

    // Typed as in Unity; Save writes them to File (when set) so settings survive between runs.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        static string file;
        public static string File
        {
            get { return file; }
            set
            {
                file = value; prefs.Clear();
                if (file == null || !System.IO.File.Exists(file)) return;
                foreach (string line in System.IO.File.ReadAllLines(file))
                {
                    string[] p = line.Split('\t');
                    if (p.Length < 3) continue;
                    string v = string.Join("\t", p.Skip(2));
                    prefs[p[1]] = p[0] == "int" ? int.Parse(v) : p[0] == "float" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                }
            }
        }
        public static IEnumerable<KeyValuePair<string, object>> All { get { return prefs.OrderBy(p => p.Key, StringComparer.Ordinal); } }
        static void Set(string key, object v) { prefs[key] = v; }
        static T Get<T>(string key, T d) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : d; }
        public static void SetInt(string key, int v) { Set(key, v); }
        public static void SetFloat(string key, float v) { Set(key, v); }
        public static void SetString(string key, string v) { Set(key, v); }
        public static int GetInt(string key, int d = 0) { return Get(key, d); }
        public static float GetFloat(string key, float d = 0) { return Get(key, d); }
        public static string GetString(string key, string d = "") { return Get(key, d); }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { prefs.Remove(key); }
        public static void DeleteAll() { prefs.Clear(); }
        public static void Save()
        {
            if (file == null) return;
            System.IO.File.WriteAllLines(file, All.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + p.Key + "\t" +
                (p.Value is float ? ((float)p.Value).ToString("R", CultureInfo.InvariantCulture) : p.Value.ToString())));
        }
    }

    public static class Application
    {
        public static int loadedLevel;
        public static void LoadLevel(int level) { Engine.pendingLevel = level; }
    }

    public static class Input
    {
        internal static HashSet<string> down = new HashSet<string>();
        public static void Press(string key) { down.Add(key); }
        public static bool GetKeyDown(string key) { return down.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed values here, whereas Unity reports the current window's size.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    public static class SystemInfo
    {
        public static int processorCount = Environment.ProcessorCount;
        public static int systemMemorySize = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
        /// <summary>
        /// Always 0 here; Unity reports the graphics card's memory in megabytes.
        /// </summary>
        public static int graphicsMemorySize = 0;
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int l) { level = l; }
        public static int GetQualityLevel() { return level; }
    }

    public static class RenderSettings
    {
        public static float fogStartDistance, fogEndDistance;
        public static Color fogColor, ambientSkyColor, ambientEquatorColor, ambientGroundColor;
    }

    public static class Gizmos
    {
        public static Color color;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static void Register(string name, Object asset) { assets[name] = asset; }
        /// <summary>
        /// Unity loads any asset type from Resources folders; this stub gives only registered
        /// objects, or text files read from disk as TextAsset, and null for every other type.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            Object o;
            if (assets.TryGetValue(path, out o)) return o as T;
            if (typeof(T) != typeof(TextAsset)) return null;
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            string f = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
            return f == null ? null : new TextAsset { name = path, text = System.IO.File.ReadAllText(f) } as T;
        }
        public static Object Load(string path) { return Load<Object>(path); }
    }
}

namespace UnityEngine.SceneManagement
{
}
