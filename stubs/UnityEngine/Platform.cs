// Stand-in for the Unity engine: time, input, screen, logging, the application, saved values and
// the Android bridge. No device is used: the host sets the input, and what the device would show
// or do is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>One frame is Host.Step seconds, scaled by timeScale.</summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        public static int frameCount { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public int tapCount;
    }

    public enum KeyCode { Escape }

    /// <summary>What the host set for the current frame.</summary>
    public static class Input
    {
        internal static Touch[] frameTouches = new Touch[0];
        internal static KeyCode[] frameKeys = new KeyCode[0];
        public static int touchCount => frameTouches.Length;
        public static Touch[] touches => frameTouches;
        public static Touch GetTouch(int index) => frameTouches[index];
        public static bool GetKeyDown(KeyCode key) => Array.IndexOf(frameKeys, key) >= 0;
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print("log: " + message);
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        /// <summary>The game's target.</summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string loadedLevelName { get; private set; }
        public static void OpenURL(string url) => Host.Print("open URL " + url);

        /// <summary>Only records and prints the level: no level is built.</summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Host.Print("load level " + name);
        }

        /// <summary>Tells the host to end.</summary>
        public static void Quit()
        {
            Host.quit = true;
            Host.Print("quit");
        }
    }

    /// <summary>Kept for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    /// <summary>No Java runs: a call on an object is printed.</summary>
    public class AndroidJavaObject : System.IDisposable
    {
        protected readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public void Call(string methodName, params object[] args) => Host.Print($"android: {className}.{methodName}({string.Join(", ", args)})");
        /// <summary>No Java reference is held, so there is nothing to release.</summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        /// <summary>A static field of the class, as an object of its own.</summary>
        public FieldType GetStatic<FieldType>(string fieldName) => (FieldType)(object)new AndroidJavaObject(className + "." + fieldName);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
