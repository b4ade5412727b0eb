// Stand-in for the Unity engine's values and services: vectors, colours, time, log, URLs, animator, PlayerPrefs.
using System.Collections.Immutable;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static readonly Vector2 zero = new Vector2(0, 0), one = new Vector2(1, 1), up = new Vector2(0, 1);

		public static Vector2 operator *(Vector2 v, float f)
		{
			return new Vector2(v.x * f, v.y * f);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y);
		}

		/// <summary>
		/// Jumps straight to the target, unlike Unity, which moves part of the way per call by
		/// smoothTime and updates currentVelocity.
		/// </summary>
		public static Vector2 SmoothDamp(Vector2 current, Vector2 target, ref Vector2 currentVelocity, float smoothTime, float maxSpeed, float deltaTime)
		{
			return target;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static readonly Vector3 zero = new Vector3(0, 0);

		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			return target;
		}
	}

	public struct Rect
	{
		public float width, height;
	}

	public struct Color
	{
		public float r, g, b;
		public static readonly Color gray = new Color { r = 0.5f, g = 0.5f, b = 0.5f }, black = new Color();

		public static Color Lerp(Color a, Color b, float t)
		{
			return new Color { r = a.r + (b.r - a.r) * t, g = a.g + (b.g - a.g) * t, b = a.b + (b.b - a.b) * t };
		}
	}

	public static class Time
	{
		/// <summary>
		/// A fixed value here; Unity measures it each frame.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.Error.WriteLine(message);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Prints "open" and the URL to standard output instead of opening a browser as Unity does.
		/// </summary>
		public static void OpenURL(string url)
		{
			System.Console.WriteLine("open " + url);
		}
	}

	public class Animator : Component
	{
		private ImmutableDictionary<string, bool> bools = ImmutableDictionary<string, bool>.Empty;

		public bool GetBool(string name)
		{
			return bools.GetValueOrDefault(name);
		}

		public void SetBool(string name, bool value)
		{
			bools = bools.SetItem(name, value);
		}
	}

	public static class PlayerPrefs
	{
		public static string GetString(string key, string defaultValue)
		{
			string path = Path.GetTempPath() + "PlayerPrefs." + key;
			return File.Exists(path) ? File.ReadAllText(path) : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			File.WriteAllText(Path.GetTempPath() + "PlayerPrefs." + key, value);
		}
	}

	public class HeaderAttribute : System.Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class ContextMenuAttribute : System.Attribute
	{
		public ContextMenuAttribute(string itemName)
		{
		}
	}
}
