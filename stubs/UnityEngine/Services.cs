// Stand-in for the Unity engine's static services (not the engine itself): time, log, saved
// settings in memory (the host keeps them in a file between runs), quality, audio, resources,
// and what a device would do, printed as a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.now;
        public static float timeScale { get; set; } = 1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Engine.Device("OpenURL " + url); }

        public static void Quit()
        {
            Engine.Device("Quit");
            Engine.QuitRequested = true;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>The art is not part of the project: every path gives a blank placeholder object.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            // The type argument is ignored, and a path with nothing behind it still gives the
            // cached placeholder, where Unity returns null when no asset of that type is at the
            // path.
            if (!loaded.TryGetValue(path, out Object asset))
                loaded[path] = asset = new GameObject(path, false);
            return asset;
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }

        /// <summary>For the host: one "key TAB int|string TAB value" a line; no file is a first run.</summary>
        public static void Load(string path)
        {
            if (File.Exists(path))
                foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t', 3)))
                    values[f[0]] = f[1] == "int" ? int.Parse(f[2]) : (object)f[2];
        }

        public static void Save(string path)
        {
            File.WriteAllLines(path, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }
    }

    public static class QualitySettings
    {
        static int level;
        public static int GetQualityLevel() { return level; }
        /// <summary>
        /// Only the index is kept in this stub: unlike Unity, no quality settings are applied, and
        /// applyExpensiveChanges has no effect.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = index; }
    }

    public static class AudioListener
    {
        /// <summary>
        /// Only a stored flag in this stub, whereas in Unity setting it pauses playing audio.
        /// </summary>
        public static bool pause { get; set; }
    }

    /// <summary>The Android Java bridge: an Intent keeps its action, type and extras; starting an activity is a device line.</summary>
    public class AndroidJavaObject
    {
        readonly string className;
        public string action, type;
        public readonly SortedDictionary<string, object> extras = new SortedDictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "setAction": action = (string)args[0]; break;
                case "setType": type = (string)args[0]; break;
                case "putExtra": extras[(string)args[0]] = args[1]; break;
                case "startActivity": Engine.Device("startActivity " + args[0]); break;
                // Any other method name throws NotSupportedException in this stub, whereas Unity's
                // bridge calls the named Java method.
                default: throw new NotSupportedException(className + "." + methodName);
            }
        }

        /// <summary>The Intent setters return the Intent itself.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)this;
        }

        public T GetStatic<T>(string fieldName)
        {
            switch (className + "." + fieldName)
            {
                case "android.content.Intent.ACTION_SEND": return (T)(object)"android.intent.action.SEND";
                case "android.content.Intent.EXTRA_SUBJECT": return (T)(object)"android.intent.extra.SUBJECT";
                case "android.content.Intent.EXTRA_TEXT": return (T)(object)"android.intent.extra.TEXT";
                case "com.unity3d.player.UnityPlayer.currentActivity": return (T)(object)new AndroidJavaObject("android.app.Activity");
                default: throw new NotSupportedException(className + "." + fieldName);
            }
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (className + "." + methodName != "android.content.Intent.createChooser")
                throw new NotSupportedException(className + "." + methodName);
            AndroidJavaObject chooser = new AndroidJavaObject(className) { action = "android.intent.action.CHOOSER" };
            chooser.extras["android.intent.extra.INTENT"] = args[0];
            chooser.extras["android.intent.extra.TITLE"] = args[1];
            return (T)(object)chooser;
        }

        public override string ToString()
        {
            List<string> parts = new List<string> { "action=" + action };
            if (type != null)
                parts.Add("type=" + type);
            foreach (var extra in extras)
                parts.Add(extra.Key + "=" + extra.Value);
            return "Intent(" + string.Join(", ", parts) + ")";
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
