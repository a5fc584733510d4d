// Stand-in for the Unity engine (4.x API), not the engine itself: objects, components, messages,
// game time, input, prefs and scene loads, with only the members that the game's scripts call, and
// Host, the calls that the host's part (example/, tests) drives it with. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject prefab = (GameObject)original, copy = new GameObject (prefab.name + "(Clone)") { tag = prefab.tag };
			copy.transform.position = position;
			foreach (Component c in prefab.components) {
				Component d = c.Copy ();
				d.gameObject = copy;
				copy.components.Add (d);
			}
			foreach (Component c in copy.components.ToList ())
				Host.Send (c, "Awake");
			return copy;
		}

		/// <summary>
		/// Unlike Unity, where Destroy also takes a component and removes only it, this stub casts
		/// to GameObject, so passing a component throws InvalidCastException.
		/// </summary>
		public static void Destroy (Object obj, float t = 0) { Host.doomed.Add (((GameObject)obj, Time.time + t)); }

		public static void DontDestroyOnLoad (Object obj) { ((GameObject)obj).kept = true; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool self = true, kept, destroyed;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add (this);
		}

		public bool active { get { return self; } }

		public bool activeInHierarchy { get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) { self = value; }

		/// <summary>
		/// Unlike Unity, which sends Awake as soon as AddComponent adds a script, this stub sends
		/// none here; Awake comes only from Instantiate or from a scene load.
		/// </summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof (T)); }

		public Component GetComponent (Type type) { return components.FirstOrDefault (type.IsInstanceOfType); }

		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }

		public void BroadcastMessage (string methodName)
		{
			foreach (GameObject o in Host.objects.Where (o => o.IsIn (this)).ToList ())
				foreach (Component c in o.components.ToList ())
					Host.Send (c, methodName);
		}

		internal bool IsIn (GameObject root) { return this == root || (transform.parent != null && transform.parent.gameObject.IsIn (root)); }

		public static GameObject Find (string name) { return Host.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }

		public Component GetComponent (string type) { return gameObject.GetComponent (type); }

		internal Component Copy () { return (Component)MemberwiseClone (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, 0); }

		public void InvokeRepeating (string methodName, float time, float repeatRate) { Host.invokes.Add ((this, methodName, Time.time + time, repeatRate)); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static float dpi = 400;
	}

	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Vector3? tap;
		internal static KeyCode? key;
		public static int touchCount { get { return tap == null ? 0 : 1; } }
		public static Vector3 mousePosition { get { return tap ?? new Vector3 (); } }

		public static Touch GetTouch (int index) { return new Touch { position = new Vector2 (tap.Value.x, tap.Value.y), phase = TouchPhase.Began }; }

		public static bool GetMouseButtonDown (int button) { return button == 0 && tap != null; }

		public static bool GetKeyDown (KeyCode key) { return Input.key == key; }
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static void LoadLevel (string name)
		{
			Host.Print ("Application.LoadLevel(" + name + ")");
			Host.next = name;
		}

		public static void OpenURL (string url) { Host.Print ("Application.OpenURL(" + url + ")"); }

		public static void Quit ()
		{
			Host.Print ("Application.Quit()");
			Host.quit = true;
		}
	}

	public static class Resources
	{
		public static Object Load (string path) { return Host.resources.GetValueOrDefault (path); }
	}

	public static class Debug
	{
		/// <summary>
		/// Unity logs Null for a null message; here ToString throws NullReferenceException.
		/// </summary>
		public static void Log (object message) { Host.Print (message.ToString ()); }
	}

	public static class Random
	{
		internal static System.Random generator;

		public static float Range (float min, float max) { return min + (max - min) * generator.Next (1000001) / 1000000f; }

		public static int Range (int min, int max) { return generator.Next (min, max); }
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		internal static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get { return prefs ??= File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('\t', 2)).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> (); }
		}

		public static string GetString (string key) { return Prefs.GetValueOrDefault (key, ""); }

		public static int GetInt (string key) { return int.TryParse (GetString (key), out int value) ? value : 0; }

		public static void SetInt (string key, int value) { SetString (key, value.ToString ()); }

		public static void SetString (string key, string value)
		{
			Prefs[key] = value;
			File.WriteAllLines (file, Prefs.Select (p => p.Key + "\t" + p.Value));
		}

		public static void DeleteAll ()
		{
			prefs = new Dictionary<string, string> ();
			File.Delete (file);
		}
	}

	/// <summary>
	/// The host's side of the engine: scenes, prefabs as resources, frames, taps and keys.
	/// </summary>
	public static class Host
	{
		public static List<GameObject> objects = new List<GameObject> ();
		public static List<string> log = new List<string> (), labels = new List<string> ();
		public static bool quit;
		internal static string next;
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object> ();
		internal static List<(MonoBehaviour target, string method, float due, float every)> invokes = new ();
		internal static List<(GameObject obj, float due)> doomed = new ();
		static List<(string name, Action build)> scenes = new ();
		static HashSet<(Collider2D, Collider2D)> touching = new ();

		public static void Reset ()
		{
			objects.Clear (); log.Clear (); labels.Clear (); resources.Clear ();
			invokes.Clear (); doomed.Clear (); scenes.Clear (); touching.Clear ();
			next = null;
			quit = false;
			Input.tap = null;
			Input.key = null;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			// Seeded with 1 on each Reset, so every run draws the same numbers, whereas Unity's
			// Random is not reset to a fixed seed.
			Random.generator = new System.Random (1);
			PlayerPrefs.prefs = null;
		}

		public static void AddScene (string name, Action build) { scenes.Add ((name, build)); }

		/// <summary>An object outside the scene, for Instantiate and Resources.Load.</summary>
		public static GameObject Prefab (string name)
		{
			GameObject prefab = new GameObject (name);
			objects.Remove (prefab);
			return prefab;
		}

		public static void AddResource (Object prefab) { resources[prefab.name] = prefab; }

		public static void Start () { Load (scenes[0].name); }

		public static void Tap (float x, float y) { Input.tap = new Vector3 (x, y, 0); }

		public static void Key (KeyCode key) { Input.key = key; }

		public static void Print (string line)
		{
			line = Time.time.ToString ("0.00", CultureInfo.InvariantCulture) + " " + line;
			log.Add (line);
			Console.WriteLine (line);
		}

		public static void Frame (float length)
		{
			Time.deltaTime = length * Time.timeScale;
			Time.time += Time.deltaTime;
			List<GameObject> live = objects.ToList ();
			foreach (Component c in Running (live).Where (c => !c.started)) {
				c.started = true;
				Send (c, "Start");
			}
			foreach (Component c in Running (live))
				Send (c, "Update");
			for (int i = 0; i < invokes.Count; i++) {
				var v = invokes[i];
				if (v.target.gameObject.destroyed)
					invokes.RemoveAt (i--);
				else if (v.due <= Time.time) {
					if (v.every > 0)
						invokes[i] = (v.target, v.method, v.due + v.every, v.every);
					else
						invokes.RemoveAt (i--);
					Send (v.target, v.method);
				}
			}
			// Unlike Unity's 2D physics, bodies here only move by their velocity once a frame,
			// with no gravity and no collision response.
			foreach (Rigidbody2D r in Running (objects.ToList ()).OfType<Rigidbody2D> ()) {
				Vector3 p = r.transform.position;
				r.transform.position = new Vector3 (p.x + r.velocity.x * Time.deltaTime, p.y + r.velocity.y * Time.deltaTime, p.z);
			}
			List<Collider2D> bodies = Running (objects.ToList ()).OfType<Collider2D> ().ToList ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < bodies.Count; i++)
				for (int j = i + 1; j < bodies.Count; j++)
					if (bodies[i].Overlaps (bodies[j]) && now.Add ((bodies[i], bodies[j])) && !touching.Contains ((bodies[i], bodies[j]))) {
						Trigger (bodies[i], bodies[j]);
						Trigger (bodies[j], bodies[i]);
					}
			touching = now;
			labels.Clear ();
			foreach (Component c in Running (objects.ToList ()))
				Send (c, "OnGUI");
			foreach (var d in doomed.Where (d => d.due <= Time.time).ToList ()) {
				doomed.Remove (d);
				Kill (d.obj);
			}
			if (next != null) {
				int index = Load (next);
				foreach (GameObject o in objects.ToList ())
					foreach (Component c in o.components.ToList ())
						Send (c, "OnLevelWasLoaded", index);
			}
			Input.tap = null;
			Input.key = null;
		}

		static int Load (string name)
		{
			next = null;
			foreach (GameObject o in objects.Where (o => !o.kept).ToList ())
				Kill (o);
			int index = scenes.FindIndex (s => s.name == name), first = objects.Count;
			scenes[index].build ();
			foreach (GameObject o in objects.Skip (first).ToList ())
				foreach (Component c in o.components.ToList ())
					Send (c, "Awake");
			return index;
		}

		static void Kill (GameObject obj)
		{
			foreach (GameObject o in objects.Where (o => o.IsIn (obj)).ToList ()) {
				o.destroyed = true;
				objects.Remove (o);
			}
		}

		static void Trigger (Collider2D body, Collider2D other)
		{
			foreach (Component c in body.gameObject.components.ToList ())
				Send (c, "OnTriggerEnter2D", other);
		}

		/// <summary>The components that run: on active objects, and enabled where they can be turned off.</summary>
		internal static IEnumerable<Component> Running (List<GameObject> live)
		{
			foreach (GameObject o in live)
				foreach (Component c in o.components.ToList ())
					if (o.activeInHierarchy && (!(c is Behaviour b) || b.enabled))
						yield return c;
		}

		/// <summary>Calls a message by method name, public or private, as Unity does; an exception is logged.</summary>
		internal static void Send (Component c, string method, params object[] args)
		{
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke (c, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Print (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}
	}
}
