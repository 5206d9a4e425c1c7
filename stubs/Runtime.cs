// Stand-in for Unity's runtime statics (Application, Time, Input, PlayerPrefs, Debug) and the small
// value types the scripts use (Vector2, Vector3, Color, Color32, enums).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum RuntimePlatform { Android, LinuxPlayer }

	/// <summary>
	/// Only Escape exists here, unlike Unity's full KeyCode set.
	/// </summary>
	public enum KeyCode { Escape }

	public enum TextAnchor { LowerCenter }

	public static class Application
	{
		/// <summary>
		/// Writable here, read-only in Unity.
		/// </summary>
		public static RuntimePlatform platform;
		public static int loadedLevel { get; internal set; }
		public static int levelCount { get; internal set; }

		public static void LoadLevel(int index)
		{
			Engine.levelToLoad = index;
		}
	}

	public static class Time
	{
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		internal static double clock;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keyDown == key;
		}
	}

	// Kept in memory while the process runs. A key holds one value; read as another type it gives
	// the default.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue)
		{
			return values.GetValueOrDefault(key) is int value ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return values.GetValueOrDefault(key) is float value ? value : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}
}
