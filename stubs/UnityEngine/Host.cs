// Stand-in for the Unity engine, written for this project: the player loop that runs a scene frame by
// frame and sends the scripts their messages, the levels, and the renderer's stand-in (Show), which
// lists what the screen shows instead of drawing it. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<(Object obj, double due)> doomed = new List<(Object, double)> ();
		internal static readonly List<string> labels = new List<string> ();
		internal static readonly Dictionary<string, Action> levels = new Dictionary<string, Action> ();
		internal static string pendingLevel;
		internal static double clock;
		static List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
		static GameObject hovered;
		const double Epsilon = 1e-4;

		/// <summary>The scene's objects that are active in the hierarchy.</summary>
		public static IEnumerable<GameObject> Shown => scene.Where (g => g.activeInHierarchy).ToList ();

		public static void Register (string level, Action build) => levels [level] = build;

		/// <summary>Takes an object and its children out of the scene; it serves only as Instantiate's original.</summary>
		public static void Prefab (GameObject g)
		{
			scene.Remove (g);
			foreach (var child in g.transform.children)
				Prefab (child.gameObject);
		}

		public static void Move (float x, float y) => Input.mousePosition = new Vector3 (x, y, 0);
		public static void Press () => Input.down = true;

		public static void Run (float seconds)
		{
			for (var i = 0; i < Math.Round (seconds / 0.02); i++)
				Frame ();
		}

		public static void Frame ()
		{
			var now = scene.ToList ();
			StartAll (now);
			if (Time.timeScale > 0) {
				Send (now, "FixedUpdate");
				Contacts (now);
			}
			Pointer (now);
			// Again, so that scripts woken by this frame's messages so far start before their first Update.
			StartAll (now);
			Send (now, "Update");
			foreach (var r in routines.ToList ())
				if (!r.owner)
					routines.Remove (r);
				else if (r.due <= clock + Epsilon) {
					routines.Remove (r);
					Resume (r.owner, r.routine);
				}
			labels.Clear ();
			Send (now, "OnGUI");
			foreach (var d in doomed.Where (d => d.due <= clock + Epsilon).ToList ()) {
				doomed.Remove (d);
				Kill (d.obj);
			}
			if (pendingLevel != null) {
				foreach (var g in scene.ToList ())
					Kill (g);
				doomed.Clear ();
				touching.Clear ();
				Application.loadedLevelName = pendingLevel;
				pendingLevel = null;
				levels [Application.loadedLevelName] ();
			}
			clock += Time.deltaTime;
			Input.down = false;
		}

		static void StartAll (List<GameObject> now)
		{
			foreach (var g in now.Where (g => g.activeInHierarchy))
				foreach (var s in g.components.OfType<MonoBehaviour> ().Where (s => !s.started).ToList ()) {
					s.started = true;
					if (Call (s, "Start") is IEnumerator e)
						Resume (s, e);
				}
		}

		static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add ((owner, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static void Send (List<GameObject> now, string message)
		{
			foreach (var g in now)
				Send (g, message);
		}

		internal static void Send (GameObject g, string message, params object[] args)
		{
			if (g.activeInHierarchy && scene.Contains (g))
				foreach (var s in g.components.OfType<MonoBehaviour> ().ToList ())
					Call (s, message, args);
		}

		static object Call (MonoBehaviour s, string message, params object[] args)
		{
			var m = s.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				return m?.Invoke (s, args);
			} catch (TargetInvocationException e) {
				// As in Unity, a script's exception is logged and the frame goes on.
				Debug.Log (e.InnerException);
				return null;
			}
		}

		// OnEnable for the scripts of an object and its children that are now active in the hierarchy.
		internal static void Enable (GameObject g)
		{
			if (!g.activeInHierarchy)
				return;
			Send (g, "OnEnable");
			foreach (var child in g.transform.children.ToList ())
				Enable (child.gameObject);
		}

		static void Kill (Object obj)
		{
			if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			} else if (obj is GameObject g && !g.destroyed) {
				foreach (var child in g.transform.children.ToList ())
					Kill (child.gameObject);
				g.destroyed = true;
				g.components.ForEach (part => part.destroyed = true);
				g.transform.parent = null;
				scene.Remove (g);
			}
		}

		internal static bool Meets (Vector2 a, Vector2 sizeA, Vector2 b, Vector2 sizeB) =>
			Math.Abs (a.x - b.x) * 2 <= sizeA.x + sizeB.x && Math.Abs (a.y - b.y) * 2 <= sizeA.y + sizeB.y;

		internal static IEnumerable<Collider2D> Colliders (IEnumerable<GameObject> objects) =>
			objects.Where (g => g.activeInHierarchy).Select (g => g.collider2D).Where (c => c).ToList ();

		static void Contacts (List<GameObject> now)
		{
			var cols = Colliders (now).ToArray ();
			var next = new HashSet<(Collider2D, Collider2D)> ();
			for (var i = 0; i < cols.Length; i++)
				for (var j = i + 1; j < cols.Length; j++) {
					Collider2D a = cols [i], b = cols [j];
					if (!Meets (a.transform.position, a.size, b.transform.position, b.size))
						continue;
					next.Add ((a, b));
					var first = !touching.Contains ((a, b));
					if (a.isTrigger || b.isTrigger) {
						if (first)
							Both (a, b, "OnTriggerEnter2D");
						Both (a, b, "OnTriggerStay2D");
					} else if (first) {
						Send (a.gameObject, "OnCollisionEnter2D", new Collision2D ());
						Send (b.gameObject, "OnCollisionEnter2D", new Collision2D ());
					}
				}
			touching = next;
		}

		static void Both (Collider2D a, Collider2D b, string message)
		{
			Send (a.gameObject, message, b);
			Send (b.gameObject, message, a);
		}

		// The collider under the pointer nearest the camera gets the mouse messages.
		static void Pointer (List<GameObject> now)
		{
			var camera = Camera.main;
			if (camera == null)
				return;
			Vector2 p = camera.ScreenToWorldPoint (Input.mousePosition);
			var hit = Colliders (now).Where (c => Meets (c.transform.position, c.size, p, new Vector2 (0, 0)))
				.OrderBy (c => c.transform.position.z).FirstOrDefault ()?.gameObject;
			if (hit != hovered) {
				if (hovered)
					Send (hovered, "OnMouseExit");
				if (hit)
					Send (hit, "OnMouseEnter");
				hovered = hit;
			}
			if (Input.down && hit)
				Send (hit, "OnMouseDown");
		}

		/// <summary>The renderer's stand-in: each shown object at its screen pixel, its sound, then the labels drawn.</summary>
		public static string Show ()
		{
			var text = new StringBuilder ();
			var camera = Camera.main;
			foreach (var g in Shown) {
				var p = camera.WorldToScreenPoint (g.transform.position);
				text.Append (string.Format (CultureInfo.InvariantCulture, "{0} at {1:0},{2:0}", g.name, p.x, p.y));
				if (g.audio)
					text.Append (string.Format (CultureInfo.InvariantCulture, " sound {0} {1}", g.audio.volume, g.audio.isPlaying ? "playing" : "paused"));
				text.AppendLine ();
			}
			foreach (var label in labels)
				text.AppendLine ("label " + label);
			return text.ToString ();
		}
	}
}
