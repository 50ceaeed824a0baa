// Stand-in for the Unity engine, written for this project: its small value types and placeholders.
// Not Unity: only what the scripts and their host call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 right => new Vector2 (1, 0);
		public static Vector2 up => new Vector2 (0, 1);
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2 (a.x - b.x, a.y - b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public static Vector2 operator * (float d, Vector2 a) => a * d;
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion ();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color green => new Color (0, 1, 0);
		public static Color red => new Color (1, 0, 0);

		/// <summary>
		/// Unity's Color.Lerp interpolates alpha too; this stub builds its result with the
		/// three-argument constructor, so the returned alpha is always 1 whatever the alpha of from
		/// and to.
		/// </summary>
		public static Color Lerp (Color from, Color to, float t)
		{
			t = Math.Clamp (t, 0, 1);
			return new Color (from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Collision2D
	{
	}

	public class GUIStyle
	{
	}

	/// <summary>A blank placeholder: no pixels are kept or drawn.</summary>
	public class Texture2D : Object
	{
	}
}
