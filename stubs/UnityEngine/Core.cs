// Stand-in for Unity's core types: vectors, Mathf, Time, Input, Debug, Application and PlayerPrefs,
// with the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Vector3 operator -(Vector3 v) => new Vector3(-v.x, -v.y, -v.z);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
        public static Vector2 zero => new Vector2(0, 0);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public static class Mathf
    {
        /// <summary>Equal within a millionth of the larger of the two, or of 1 near zero.</summary>
        public static bool Approximately(float a, float b) =>
            Math.Abs(a - b) <= 1e-6f * Math.Max(1f, Math.Max(Math.Abs(a), Math.Abs(b)));
    }

    public enum KeyCode { Escape = 27 }

    public static class Time
    {
        /// <summary>Scaled time moves by each frame's length times this; 0 holds every WaitForSeconds.</summary>
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>The pointer is the left mouse button, as a touch is in Unity; Host sets it for each frame.</summary>
    public static class Input
    {
        internal static bool held, wasHeld;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>The player on a phone, not the editor; there is no browser, so a link is written out.</summary>
    public static class Application
    {
        public static bool isEditor => false;
        public static void Quit() => Host.Quitting = true;
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    /// <summary>Kept as key=value lines in Host.PrefsFile, so saved values survive a restart.</summary>
    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue) => Load().TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            var prefs = Load();
            prefs[key] = value;
            File.WriteAllLines(Host.PrefsFile, prefs.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
        }

        static Dictionary<string, int> Load() => !File.Exists(Host.PrefsFile)
            ? new Dictionary<string, int>()
            : File.ReadAllLines(Host.PrefsFile).Select(line => line.Split('='))
                .ToDictionary(p => p[0], p => int.Parse(p[1], CultureInfo.InvariantCulture));
    }
}
