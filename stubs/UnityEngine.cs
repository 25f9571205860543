// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only the members that the game's
// scripts call, each doing what Unity does with it, and Player, the player loop that the host (the
// example and the tests) drives to build a level and to step a frame with given touches.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Carried out at the end of the frame.
		/// </summary>
		public static void Destroy (Object o) {
			Player.destroying.Add ((GameObject)o);
		}

		public static void DontDestroyOnLoad (Object o) {
			((GameObject)o).kept = true;
		}

		/// <summary>
		/// Clones a GameObject with its components at the given place; the clone wakes at once.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var clone = new GameObject (source.name + "(Clone)");
			clone.transform.position = position;
			foreach (var c in source.components) {
				var copy = (Component)c.MemberwiseClone ();
				copy.gameObject = clone;
				var behaviour = copy as MonoBehaviour;
				if (behaviour != null) {
					behaviour.awake = behaviour.started = false;
				}
				clone.components.Add (copy);
			}
			Player.Wake ();
			return clone;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;
		public readonly Transform transform = new Transform ();

		public GameObject (string name) {
			this.name = name;
			transform.gameObject = this;
			Player.scene.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			var live = Player.Live ();
			active = value;
			Player.Wake (live);
			Player.Disabled (live);
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T ();
			c.gameObject = this;
			components.Add (c);
			Player.Wake ();
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// The first object active in the hierarchy with that name, or null.
		/// </summary>
		public static GameObject Find (string name) {
			return Player.scene.FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}

		internal bool Kept () {
			return kept || (transform.parent != null && transform.parent.gameObject.Kept ());
		}

		internal bool Under (GameObject root) {
			return this == root || (transform.parent != null && transform.parent.gameObject.Under (root));
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	/// <summary>
	/// Only a parent (a child is active only while its parents are) and a position.
	/// </summary>
	public class Transform : Component {
		public Transform parent;
		public Vector3 position;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	/// <summary>
	/// Sends its events by name to the behaviours of its object, each a set time after the object
	/// becomes active, as an animation clip's events are sent.
	/// </summary>
	public class Animator : Component {
		readonly List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>> ();
		float clock;
		int next;

		public void AddEvent (float time, string functionName) {
			events.Add (new KeyValuePair<float, string> (time, functionName));
			events.Sort ((a, b) => a.Key.CompareTo (b.Key));
		}

		internal void Play (float deltaTime) {
			if (!gameObject.activeInHierarchy) {
				clock = 0;
				next = 0;
				return;
			}
			clock += deltaTime;
			for (; next < events.Count && events[next].Key <= clock; next++) {
				foreach (var b in gameObject.components.OfType<MonoBehaviour> ().ToList ()) {
					Player.Send (b, events[next].Value);
				}
			}
		}
	}

	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2 (1, 1);
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public bool loop;
		public AudioClip clip;
		public float volume = 1;

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class Camera {
		public static readonly Camera main = new Camera ();

		/// <summary>
		/// Screen and world coordinates are the same here.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position;
		}
	}

	public static class Physics2D {
		/// <summary>
		/// The enabled collider of an active object whose box holds the point; of several, the newest
		/// (drawn on top).
		/// </summary>
		public static Collider2D OverlapPoint (Vector2 point) {
			Collider2D hit = null;
			foreach (var go in Player.scene.Where (go => go.activeInHierarchy)) {
				foreach (var c in go.components.OfType<Collider2D> ()) {
					var at = go.transform.position;
					if (c.enabled && System.Math.Abs (point.x - at.x) * 2 <= c.size.x && System.Math.Abs (point.y - at.y) * 2 <= c.size.y) {
						hit = c;
					}
				}
			}
			return hit;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// The touches of the current frame, given by the host.
	/// </summary>
	public static class Input {
		internal static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) {
			return touches[index];
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application {
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// The game is an Android game.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>
		/// Carried out at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index) {
			Player.loading = index;
		}
	}

	public static class AndroidJNI {
		public static void AttachCurrentThread () {
		}
	}

	/// <summary>
	/// Kept in memory; "" and 0 when unset.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static string GetString (string key) {
			object value;
			return values.TryGetValue (key, out value) && value is string ? (string)value : "";
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}

		public static int GetInt (string key) {
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static float value { get { return (float)random.NextDouble (); } }

		public static void InitState (int seed) {
			random = new System.Random (seed);
		}

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion ();
	}

	/// <summary>
	/// The player loop, as Unity runs it: Awake when an object is created or first becomes active,
	/// OnEnable after it and each time it becomes active again, Start before a behaviour's first
	/// Update, Update each frame, OnDisable when one is deactivated or destroyed; Destroy and
	/// LoadLevel at the end of the frame.
	/// </summary>
	public static class Player {
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<GameObject> destroying = new List<GameObject> ();
		internal static int loading = -1;
		static System.Action<int> levels;
		static bool building;
		static readonly HashSet<string> logged = new HashSet<string> ();

		/// <summary>
		/// The objects of the running level and those kept across levels, oldest first.
		/// </summary>
		public static IReadOnlyList<GameObject> Scene { get { return scene; } }

		/// <summary>
		/// Starts the game at level 0; build creates the objects of the level it is given.
		/// </summary>
		public static void Start (System.Action<int> build) {
			levels = build;
			Load (0);
		}

		/// <summary>
		/// An object outside every level, as Unity's assets are: it can be cloned, and it never wakes.
		/// </summary>
		public static GameObject Asset (string name) {
			var go = new GameObject (name);
			scene.Remove (go);
			return go;
		}

		public static void Step (float deltaTime, params Touch[] touches) {
			Time.deltaTime = deltaTime;
			Input.touches = touches;
			foreach (var b in Live ()) {
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					Send (b, "Start");
				}
			}
			foreach (var b in Live ()) {
				if (b.started && b.gameObject.activeInHierarchy) {
					Send (b, "Update");
				}
			}
			foreach (var animator in scene.ToList ().SelectMany (go => go.components.OfType<Animator> ())) {
				animator.Play (deltaTime);
			}
			DestroyNow ();
			if (loading >= 0) {
				Load (loading);
			}
		}

		static void Load (int level) {
			loading = -1;
			destroying.AddRange (scene.Where (go => !go.Kept ()));
			DestroyNow ();
			Application.loadedLevel = level;
			building = true;
			levels (level);
			building = false;
			Wake ();
		}

		static void DestroyNow () {
			var live = Live ();
			foreach (var go in scene.Where (go => destroying.Any (go.Under))) {
				go.destroyed = true;
			}
			destroying.Clear ();
			scene.RemoveAll (go => go.destroyed);
			Disabled (live);
		}

		internal static List<MonoBehaviour> Live () {
			return scene.Where (go => go.activeInHierarchy).SelectMany (go => go.components.OfType<MonoBehaviour> ()).Where (b => b.awake && b.enabled).ToList ();
		}

		/// <summary>
		/// Awake for each behaviour that is active for the first time, then OnEnable for each that was
		/// not live before (live: as it was before the change, by default as it is now).
		/// </summary>
		internal static void Wake (List<MonoBehaviour> live = null) {
			if (building) {
				return;
			}
			live = live ?? Live ();
			foreach (var go in scene.ToList ()) {
				foreach (var b in go.components.OfType<MonoBehaviour> ().ToList ()) {
					if (!b.awake && go.activeInHierarchy) {
						b.awake = true;
						Send (b, "Awake");
					}
				}
			}
			foreach (var b in Live ().Except (live)) {
				Send (b, "OnEnable");
			}
		}

		internal static void Disabled (List<MonoBehaviour> live) {
			foreach (var b in live.Where (b => !b.gameObject.activeInHierarchy)) {
				Send (b, "OnDisable");
			}
		}

		internal static void Send (Component c, string method) {
			var m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (m == null) {
				return;
			}
			try {
				m.Invoke (c, null);
			} catch (TargetInvocationException e) {
				Log (e.InnerException);
			}
		}

		/// <summary>
		/// Writes an exception as Unity's console shows it, collapsed: each distinct one once.
		/// </summary>
		public static void Log (System.Exception e) {
			var text = e.GetType ().Name + ": " + e.Message + "\n  " + e.StackTrace.Split ('\n')[0].Trim ();
			if (logged.Add (text)) {
				System.Console.WriteLine (text);
			}
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}
}
