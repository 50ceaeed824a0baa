// Stand-in for the Unity engine, written for this project: its services (time, input, physics,
// saved preferences, levels, logging) and the components that the scripts use. Not Unity: only what
// the scripts and their host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;

		/// <summary>Every frame lasts 0.02 s of real time.</summary>
		public static float deltaTime => 0.02f * timeScale;
	}

	public static class Input
	{
		/// <summary>The pointer in screen pixels, origin bottom left.</summary>
		public static Vector3 mousePosition;
		internal static bool down;

		public static bool GetButtonDown (string buttonName) => buttonName == "Fire1" && down;
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();
		static int seedValue;

		public static int seed {
			get => seedValue;
			set { seedValue = value; generator = new System.Random (value); }
		}

		public static int Range (int min, int max) => generator.Next (min, max);
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	/// <summary>Kept in a text file in the working directory, one key=value a line.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists (FileName)
			? File.ReadAllLines (FileName).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key) => Values.TryGetValue (key, out var value) ? value : 0;

		public static void SetInt (string key, int value)
		{
			if (Values.TryGetValue (key, out var old) && old == value)
				return;
			Values [key] = value;
			File.WriteAllLines (FileName, Values.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>The level that the host registered under that name is built at the end of the frame.</summary>
		public static void LoadLevel (string name)
		{
			if (Host.levels.ContainsKey (name))
				Host.pendingLevel = name;
			else
				Debug.Log ("Level '" + name + "' couldn't be loaded because it has not been registered.");
		}
	}

	public static class LayerMask
	{
		static readonly List<string> names = new List<string> ();

		/// <summary>A name gets the next free layer from 8 the first time it is asked.</summary>
		public static int NameToLayer (string layerName)
		{
			if (!names.Contains (layerName))
				names.Add (layerName);
			return 8 + names.IndexOf (layerName);
		}
	}

	public static class Physics2D
	{
		public static Collider2D OverlapArea (Vector2 pointA, Vector2 pointB, int layerMask, float minDepth) =>
			Host.Colliders (Host.scene).FirstOrDefault (c => (layerMask & 1 << c.gameObject.layer) != 0 && c.transform.position.z >= minDepth
				&& Host.Meets (c.transform.position, c.size, (pointA + pointB) * 0.5f, new Vector2 (Math.Abs (pointA.x - pointB.x), Math.Abs (pointA.y - pointB.y))));
	}

	public static class GUI
	{
		public static void Label (Rect position, string text, GUIStyle style) => Host.labels.Add (text);
	}

	/// <summary>Orthographic, on a screen of 800 by 600 pixels.</summary>
	public class Camera : Component
	{
		const float Width = 800, Height = 600;
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;

		public static Camera main => GameObject.FindGameObjectsWithTag ("MainCamera").Select (g => g.camera).FirstOrDefault (c => c);

		float UnitsPerPixel => 2 * orthographicSize / Height;

		public Vector3 ScreenToWorldPoint (Vector3 p) => transform.position + new Vector3 ((p.x - Width / 2) * UnitsPerPixel, (p.y - Height / 2) * UnitsPerPixel, p.z);

		public Vector3 ViewportToWorldPoint (Vector3 v) => ScreenToWorldPoint (new Vector3 (v.x * Width, v.y * Height, v.z));

		internal Vector3 WorldToScreenPoint (Vector3 w) => new Vector3 ((w.x - transform.position.x) / UnitsPerPixel + Width / 2, (w.y - transform.position.y) / UnitsPerPixel + Height / 2, 0);
	}

	/// <summary>A box centred on its object's position; z is ignored.</summary>
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2 (1, 1);
		public bool isTrigger;
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool isPlaying = true;
		public void Play () => isPlaying = true;
		public void Pause () => isPlaying = false;
	}

	public class SpriteRenderer : Component
	{
		public Color color;
	}

	public class GUITexture : Component
	{
		public Texture2D texture;
	}
}
