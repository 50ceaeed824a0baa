// Stand-in for the Unity engine, written for this project: objects, game objects, components and
// transforms, with Instantiate and Destroy. Not Unity: only what the scripts and their host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive (Object o) => !ReferenceEquals (o, null) && !o.destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b) => Alive (a) ? ReferenceEquals (a, b) : !Alive (b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => Alive (o);
		public override bool Equals (object o) => ReferenceEquals (this, o);
		public override int GetHashCode () => base.GetHashCode ();

		public static Object Instantiate (Object original) => Instantiate (original, ((GameObject)original).transform.position, Quaternion.identity);

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object> ();
			// In this stub only a GameObject can be cloned, and a component given here throws at
			// the cast, unlike Unity, which clones the component's object and returns the copy of
			// that component. All instance fields of each script are copied, private ones
			// included, not only the serialized ones as in Unity.
			var copy = Copy ((GameObject)original, null, map);
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					for (var t = c.GetType (); t != typeof (Component) && t != typeof (MonoBehaviour); t = t.BaseType)
						foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue (pair.Value, Remap (f.GetValue (c), map));
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only OnEnable reaches the clone here. No Awake is sent, unlike Unity, which sends
			// Awake and OnEnable during Instantiate.
			Host.Enable (copy);
			return copy;
		}

		static GameObject Copy (GameObject o, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject (o.name) { tag = o.tag, layer = o.layer, activeSelf = o.activeSelf };
			map [o] = g;
			map [o.transform] = g.transform;
			g.transform.parent = parent;
			g.transform.localPosition = o.transform.localPosition;
			g.transform.localScale = o.transform.localScale;
			foreach (var c in o.components.Where (c => !(c is Transform)))
				map [c] = g.Add ((Component)Activator.CreateInstance (c.GetType (), true));
			foreach (var child in o.transform.children)
				Copy (child.gameObject, g.transform, map);
			return g;
		}

		// References into the original's hierarchy point at the clone's counterparts; arrays and lists are new.
		static object Remap (object v, Dictionary<Object, Object> map)
		{
			if (v is Object o && map.TryGetValue (o, out var mapped))
				return mapped;
			if (v is Array a) {
				var n = (Array)a.Clone ();
				for (var i = 0; i < a.Length; i++)
					n.SetValue (Remap (a.GetValue (i), map), i);
				return n;
			}
			if (v is IList l && v.GetType ().IsGenericType) {
				var n = (IList)Activator.CreateInstance (v.GetType ());
				foreach (var e in l)
					n.Add (Remap (e, map));
				return n;
			}
			return v;
		}

		public static void Destroy (Object obj) => Destroy (obj, 0f);

		public static void Destroy (Object obj, float t)
		{
			if (obj)
				Host.doomed.Add ((obj, Host.clock + t));
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = (Transform)Add (new Transform ());
			Host.scene.Add (this);
		}

		internal Component Add (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component, new() => (T)Add (new T ());
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public bool CompareTag (string tag) => this.tag == tag;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		// Unity 4's active: set is SetActive, get is active in the hierarchy.
		public bool active { get => activeInHierarchy; set => SetActive (value); }

		public void SetActive (bool value)
		{
			var was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Host.Enable (this);
		}

		public AudioSource audio => GetComponent<AudioSource> ();
		public Camera camera => GetComponent<Camera> ();
		public Collider2D collider2D => GetComponent<Collider2D> ();
		public GUITexture guiTexture => GetComponent<GUITexture> ();

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) => Host.Shown.Where (g => g.CompareTag (tag)).ToArray ();
		public static GameObject FindWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public bool CompareTag (string tag) => gameObject.CompareTag (tag);
		public AudioSource audio => gameObject.audio;
		public Camera camera => gameObject.camera;
		public Collider2D collider2D => gameObject.collider2D;
		public GUITexture guiTexture => gameObject.guiTexture;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	// Position is world: the parent's position plus localPosition; rotation and scale are kept, not applied.
	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public void Translate (Vector3 v) => localPosition += v;
	}
}
