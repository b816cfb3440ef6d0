// Stand-in for Unity's UnityEngine value types and static services that the scripts call:
// Vector2/Vector3, Quaternion, Color, Mathf, Random, Time, Debug, PlayerPrefs (kept in a file),
// Application, Input, Camera and LayerMask.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            var m = d.magnitude;
            return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 left { get { return new Vector2(-1, 0); } }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color green { get { return new Color(0, 1, 0, 1); } }
    }

    public static class Mathf
    {
        public static int Max(int a, int b) { return Math.Max(a, b); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        // The top is excluded; an empty range gives its bottom.
        public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    // Keys and values are kept in a file, a line each, so progress survives a restart.
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void Open(string file)
        {
            path = file;
            ints = File.Exists(file)
                ? File.ReadAllLines(file).Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }
        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        public static int GetInt(string key) { return ints.TryGetValue(key, out var v) ? v : 0; }
        public static void SetInt(string key, int value)
        {
            ints[key] = value;
            // The whole file is rewritten on every SetInt, where Unity writes its prefs to disk on
            // PlayerPrefs.Save or at quit.
            if (path != null) File.WriteAllLines(path, ints.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum SystemLanguage { English, Vietnamese }

    public static class Application
    {
        internal static bool quitting;
        public static bool isQuitting { get { return quitting; } }
        /// <summary>
        /// This only sets the flag that Engine.Reset clears and nothing stops, unlike Unity, whose
        /// Quit closes the player.
        /// </summary>
        public static void Quit() { quitting = true; }
        public static SystemLanguage systemLanguage
        {
            // The language is read from the LANG environment variable, with "vi" giving Vietnamese
            // and anything else English, where Unity asks the operating system.
            get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("vi") ? SystemLanguage.Vietnamese : SystemLanguage.English; }
        }
    }

    // Screen and world coordinates are the same units here.
    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public class Camera
    {
        public static Camera main = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", "", "", "", "", "", "", "", "Enemy1", "Enemy2", "Enemy3", "Enemy4", "Enemy5", "Player1", "Player2", "Player3", "Player4", "Player5" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
    }
}
