// Stand-in for the Unity engine (UnityEngine): value types and the static services the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// deltaTime here is fixed at 0.02, whereas in Unity it is the last frame's duration.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	// The device: a vibration is printed.
	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("vibrate"); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		// The prefab the scene registered for the path, a data file under Resources as text,
		// or else a blank placeholder (missing art and sound).
		public static Object Load(string path, Type type)
		{
			GameObject prefab;
			if(Host.s_Prefabs.TryGetValue(path, out prefab)) return prefab;
			string name = Path.GetFileName(path);
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*") : new string[0];
			if(files.Length > 0) return new TextAsset { name = name, text = File.ReadAllText(files[0]) };
			if(type == typeof(AudioClip)) return new AudioClip { name = name };
			// For an unknown path, Unity's Resources.Load gives null. This stub returns a blank
			// object instead.
			GameObject blank = new GameObject(name);
			Host.RegisterPrefab(path, blank);
			return blank;
		}
	}

	// Kept in memory for the life of the process.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return s_Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue) { return HasKey(key) ? (int)s_Values[key] : defaultValue; }
		public static string GetString(string key, string defaultValue) { return HasKey(key) ? (string)s_Values[key] : defaultValue; }
		public static void SetInt(string key, int value) { s_Values[key] = value; }
		public static void SetString(string key, string value) { s_Values[key] = value; }
		public static void DeleteAll() { s_Values.Clear(); }
		public static void Save() { }
	}
}
