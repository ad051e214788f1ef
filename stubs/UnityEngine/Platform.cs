// Stand-in for the parts of Unity that reach the device: PlayerPrefs, Application, Debug, Random,
// JsonUtility and AudioSource. Nothing is shown or heard: what would be is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    // Values live in memory; Save writes them to a file that the next start reads back. The
    // environment variable UNITY_PLAYERPREFS names another file (the tests use one of their own).
    public static class PlayerPrefs
    {
        static readonly string file = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityStandIn", "playerprefs.json");
        static readonly Dictionary<string, string> values = File.Exists(file)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
            : new Dictionary<string, string>();

        public static void SetInt(string key, int value) { values[key] = value.ToString(); }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { int v; return values.ContainsKey(key) && int.TryParse(values[key], out v) ? v : 0; }
        public static string GetString(string key) { return values.ContainsKey(key) ? values[key] : string.Empty; }
        public static void DeleteAll() { values.Clear(); }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllText(file, JsonSerializer.Serialize(values));
        }
    }

    // Quit never ends the process: the example ends when it sees quitCalled.
    public static class Application
    {
        public static string openedURL;
        public static bool quitCalled;

        public static void OpenURL(string url)
        {
            Console.WriteLine("[Application] open " + url);
            openedURL = url;
        }

        public static void Quit()
        {
            Console.WriteLine("[Application] quit");
            quitCalled = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true }); }
    }

    public class AudioSource : Component
    {
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("[Audio] " + name + " source " + Array.IndexOf(gameObject.GetComponents<AudioSource>(), this) + " plays");
        }

        public void Stop() { isPlaying = false; }
    }

    // Stand-in for the Android Java bridge: each call is printed and kept in calls, and every
    // answer is an object named after the call, which can be called on in turn.
    public class AndroidJavaObject
    {
        public static readonly List<string> calls = new List<string>();
        readonly string javaName;

        public AndroidJavaObject(string className) { javaName = className; }
        public override string ToString() { return javaName; }

        public void Call(string methodName, params object[] args) { Log(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Answer<T>(Log(methodName, args)); }
        public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(Log(methodName, args)); }
        public T GetStatic<T>(string fieldName) { return Answer<T>(Log(fieldName, null)); }

        string Log(string member, object[] args)
        {
            string call = javaName + "." + member + (args == null ? "" : "(" + string.Join(", ", args) + ")");
            Console.WriteLine("[Android] " + call);
            calls.Add(call);
            return javaName + "." + member;
        }

        static T Answer<T>(string name) { return (T)(typeof(T) == typeof(string) ? (object)name : new AndroidJavaObject(name)); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
