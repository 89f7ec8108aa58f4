// Stand-in for Unity's engine and for the phone it runs on (not Unity itself): application folders,
// PlayerPrefs kept in a file, keys, the log, and AndroidJavaClass, through which the game reaches its
// native plug-in. The phone answers string queries only from a table that a test or the host fills;
// it never reports a purchase or a reward by itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        static string Home(string name) { return Path.Combine(Path.GetTempPath(), "wjutils-game", name); }
        public static string persistentDataPath { get; set; } = Home("persistent");
        public static string temporaryCachePath { get; set; } = Home("cache");
        public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string identifier { get; set; } = "com.example.wjutils";
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_values;
        static string s_file;

        static Dictionary<string, string> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (s_file != file)
                {
                    s_file = file;
                    s_values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
                }
                return s_values;
            }
        }

        static void Set(string key, string value) { Values[key] = value; Save(); }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static int GetInt(string key, int defaultValue = 0) { string v; return Values.TryGetValue(key, out v) ? int.Parse(v) : defaultValue; }
        public static void SetString(string key, string value) { Set(key, value); }
        public static string GetString(string key, string defaultValue = "") { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void Save()
        {
            string json = JsonSerializer.Serialize(Values);
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(s_file, json);
        }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }
        // Stand-in only: the host presses or releases a key for the frames that follow.
        public static void SetKeyDown(KeyCode key, bool down) { if (down) s_down.Add(key); else s_down.Remove(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("warning: " + message); }
    }

    /// <summary>
    /// The phone. Each static call is recorded in Calls and handed to OnCall; a call that returns a
    /// string answers from Answers, keyed by its first argument (the action code), or null.
    /// </summary>
    public class AndroidJavaClass : IDisposable
    {
        public static readonly List<string> Calls = new List<string>();
        public static readonly Dictionary<string, string> Answers = new Dictionary<string, string>();
        public static Action<string> OnCall;
        readonly string mClassName;

        public AndroidJavaClass(string className) { mClassName = className; }

        public void CallStatic(string methodName, params object[] args)
        {
            string call = mClassName + "." + methodName + "(" + string.Join(", ", args) + ")";
            Calls.Add(call);
            if (OnCall != null) OnCall(call);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            CallStatic(methodName, args);
            string answer;
            Answers.TryGetValue(args.Length > 0 ? Convert.ToString(args[0]) : "", out answer);
            return (T)(object)answer;
        }

        public void Dispose() { }
    }
}
