// Stand-in for the Unity engine, not the engine: time, input, screen, application, saved prefs and
// the log. The host sets input and the screen size; scripts read them as they would on a phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1f;
        internal static void Reset() { deltaTime = 0; time = 0; timeScale = 1f; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int tapCount;
        public float deltaTime;
    }

    public enum KeyCode { None, Space, Escape, Joystick1Button1 }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static Touch[] current = new Touch[0];
        public static Vector3 mousePosition;

        internal static void Reset()
        {
            axes.Clear(); held.Clear(); down.Clear(); up.Clear();
            current = new Touch[0]; mousePosition = Vector3.zero;
        }
        internal static void EndFrame() { down.Clear(); up.Clear(); current = new Touch[0]; }

        /// <summary>Host: sets an axis ("Horizontal", "Vertical") until it is set again.</summary>
        public static void SetAxis(string axis, float value) { axes[axis] = value; }
        /// <summary>Host: presses a button, key name or "mouse0"; its Down form is true for the coming frame.</summary>
        public static void Press(string name) { if (held.Add(name)) down.Add(name); }
        /// <summary>Host: releases it; its Up form is true for the coming frame.</summary>
        public static void Release(string name) { if (held.Remove(name)) up.Add(name); }
        /// <summary>Host: the touches of the coming frame.</summary>
        public static void SetTouches(params Touch[] touches) { current = touches; }

        static string Key(KeyCode k) { return k.ToString().ToLowerInvariant(); }

        public static float GetAxis(string axis) { return axes.TryGetValue(axis, out var v) ? v : 0f; }
        public static bool GetButton(string name) { return held.Contains(name); }
        public static bool GetButtonDown(string name) { return down.Contains(name); }
        public static bool GetButtonUp(string name) { return up.Contains(name); }
        public static bool GetKey(KeyCode key) { return held.Contains(Key(key)); }
        public static bool GetKeyDown(string name) { return down.Contains(name); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(Key(key)); }
        public static bool GetMouseButtonDown(int button) { return down.Contains("mouse" + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains("mouse" + button); }
        public static int touchCount { get { return current.Length; } }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static Touch GetTouch(int index) { return current[index]; }
    }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;
        /// <summary>What the game asked of the phone: Quit() and OpenURL(url) are recorded here.</summary>
        public static bool quitRequested;
        public static string openedURL;
        internal static void Reset() { loadedLevel = 0; loadedLevelName = null; quitRequested = false; openedURL = null; }
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        public static void Quit() { quitRequested = true; }
        public static void OpenURL(string url) { openedURL = url; }
    }

    /// <summary>Saved ints, kept in a plain file of key=value lines that the host names.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        internal static void Open(string path)
        {
            values.Clear();
            file = path;
            if (file == null || !File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file))
            {
                int eq = line.LastIndexOf('=');
                if (eq > 0 && int.TryParse(line.Substring(eq + 1), out var v)) values[line.Substring(0, eq)] = v;
            }
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out var v) ? v : defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogException(Exception e) { Console.Error.WriteLine(e); Engine.Errors.Add(e); }
    }
}
