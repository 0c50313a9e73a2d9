// Stand-in for the Unity engine's runtime services that src/ calls: time, keyboard input, saved
// preferences, logging, animator and audio components, and the device calls (Application,
// Handheld, AndroidJavaClass), which only keep and print what was asked.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        internal static double time, realtime;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public enum KeyCode { A, D, W, G, T, Space, LeftShift, LeftControl, Escape, Menu, Home }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>
        /// A name that is not a KeyCode here gives false; Unity throws an ArgumentException for an
        /// unknown key name.
        /// </summary>
        public static bool GetKeyDown(string name) => Enum.TryParse(name, true, out KeyCode key) && GetKeyDown(key);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory for the process only; Unity's PlayerPrefs keep them on disk
        /// between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static readonly List<string> openedURLs = new List<string>();
        public static bool quitRequested;
        public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("[device] open " + url); }
        public static void Quit() { quitRequested = true; Debug.Log("[device] quit"); }
    }

    public static class Handheld
    {
        public static int vibrations;
        public static void Vibrate() { vibrations++; Debug.Log("[device] vibrate"); }
    }

    public class AndroidJavaObject
    {
        public static readonly List<string> calls = new List<string>();
        readonly string name;
        public AndroidJavaObject(string className) { name = className; }
        public T GetStatic<T>(string fieldName)
        {
            Ask(fieldName);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name + "." + fieldName) : default;
        }
        public T Call<T>(string methodName, params object[] args) { Ask(methodName + "(" + string.Join(", ", args) + ")"); return default; }
        void Ask(string what) { calls.Add(name + "." + what); Debug.Log("[device] " + name + "." + what); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class Animator : Behaviour
    {
        [NonSerialized] public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        [NonSerialized] public readonly List<string> triggers = new List<string>();
        /// <summary>
        /// Any name is stored here; Unity sets only parameters the controller defines and warns
        /// otherwise.
        /// </summary>
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;
        [NonSerialized] public int plays;
        public void Play() => plays++;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour { }
}
