// Stands in for the Unity engine: time, prefs, scenes, input, and the host's frame loop that the example
// program and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// Unity's own part: scenes registered in order, frames run in fixed steps, focus and key presses.
	/// </summary>
	public static class Host {
		public const float Step = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> destroying = new List<GameObject> ();
		internal static List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static int pendingScene = -1;
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();
		static List<(MonoBehaviour owner, IEnumerator routine, double wake)> routines = new List<(MonoBehaviour, IEnumerator, double)> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
		static double scaledTime;

		public static void AddScene (string name, Action build) {
			scenes.Add ((name, build));
		}

		public static void Press (KeyCode key) {
			pressed.Add (key);
		}

		public static void Focus (bool focus) {
			Send ("OnApplicationFocus", focus);
		}

		public static void Run (float seconds) {
			// Every frame lasts exactly Step, unlike Unity, whose frame times vary; 0.1 second
			// runs 5 frames and 3.5 runs 175.
			for (int i = (int)Math.Round (seconds / Step); i > 0; i--) {
				Frame ();
			}
		}

		/// <summary>
		/// Destroys every object and forgets the scenes, for a test to begin anew.
		/// </summary>
		public static void Reset () {
			Clear ();
			scenes.Clear ();
			destroying.Clear ();
			pendingScene = -1;
			Time.timeScale = 1;
		}

		static void Frame () {
			Time.unscaledTime += Step;
			scaledTime += Time.deltaTime;
			down = pressed;
			pressed = new HashSet<KeyCode> ();
			MonoBehaviour[] all = objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ();
			Array.ForEach (all, Refresh);
			foreach (MonoBehaviour behaviour in all.Where (b => b.on && !b.started)) {
				behaviour.started = true;
				behaviour.Send ("Start");
			}
			// FixedUpdate and the physics run once per frame at any positive time scale, whereas
			// in Unity the number of fixed steps per frame follows scaled time.
			if (Time.timeScale > 0) {
				Send ("FixedUpdate");
				Physics ();
			}
			Send ("Update");
			foreach (var entry in routines.ToArray ().Where (r => r.wake <= scaledTime)) {
				routines.Remove (entry);
				Resume (entry.owner, entry.routine);
			}
			destroying.ForEach (Remove);
			destroying.Clear ();
			if (pendingScene >= 0) {
				Clear ();
				Application.loadedLevel = pendingScene;
				pendingScene = -1;
				scenes [Application.loadedLevel].build ();
			}
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add ((owner, routine, scaledTime + (wait == null ? 0 : wait.seconds)));
			}
		}

		/// <summary>
		/// Awakes and enables a behaviour whose object is active, and disables one whose object is not.
		/// </summary>
		internal static void Refresh (MonoBehaviour behaviour) {
			if (behaviour.gameObject.activeInHierarchy && !behaviour.on) {
				if (!behaviour.awake) {
					behaviour.awake = true;
					behaviour.Send ("Awake");
				}
				behaviour.on = true;
				behaviour.Send ("OnEnable");
			} else if (!behaviour.gameObject.activeInHierarchy && behaviour.on) {
				behaviour.on = false;
				behaviour.Send ("OnDisable");
			}
		}

		static void Send (string message, params object[] args) {
			foreach (MonoBehaviour behaviour in Active<MonoBehaviour> ().Where (b => b.on)) {
				behaviour.Send (message, args);
			}
		}

		static T[] Active<T> () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToArray ();
		}

		/// <summary>
		/// Moves the bodies, then tells both objects of each pair of colliders that starts or stops overlapping.
		/// </summary>
		static void Physics () {
			foreach (Rigidbody2D body in Active<Rigidbody2D> ()) {
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
			}
			Collider2D[] colliders = Active<Collider2D> ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					Bounds a = colliders [i].bounds, b = colliders [j].bounds;
					// Any two active boxes that overlap raise trigger messages here, with no
					// Rigidbody2D or trigger setting needed as Unity needs them; boxes that only
					// share an edge do not count.
					if (a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y) {
						now.Add ((colliders [i], colliders [j]));
					}
				}
			}
			foreach (var pair in now.Except (touching).ToArray ()) {
				Trigger ("OnTriggerEnter2D", pair.Item1, pair.Item2);
			}
			foreach (var pair in touching.Except (now).ToArray ()) {
				Trigger ("OnTriggerExit2D", pair.Item1, pair.Item2);
			}
			touching = now;
		}

		static void Trigger (string message, Collider2D a, Collider2D b) {
			foreach (var (self, other) in new[] { (a, b), (b, a) }) {
				foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour> ().Where (m => m.on)) {
					behaviour.Send (message, other);
				}
			}
		}

		static void Remove (GameObject o) {
			o.destroyed = true;
			o.components.OfType<MonoBehaviour> ().ToList ().ForEach (Refresh);
			objects.Remove (o);
			routines.RemoveAll (r => r.owner.gameObject == o);
		}

		static void Clear () {
			objects.ToList ().ForEach (Remove);
			touching.Clear ();
		}
	}

	public static class Time {
		public static float timeScale = 1;

		public static float deltaTime {
			get { return Host.Step * timeScale; }
		}

		public static float unscaledTime { get; internal set; }
	}

	/// <summary>
	/// Counts scaled time, so a time scale of 0 holds it.
	/// </summary>
	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Kept as key=value lines in prefs.txt in the current directory, read at first use and rewritten on
	/// each change.
	/// </summary>
	public static class PlayerPrefs {
		const string path = "prefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string> ();
					foreach (string line in File.Exists (path) ? File.ReadAllLines (path) : new string[0]) {
						int split = line.IndexOf ('=');
						if (split > 0) {
							values [line.Substring (0, split)] = line.Substring (split + 1);
						}
					}
				}
				return values;
			}
		}

		public static bool HasKey (string key) {
			return Values.ContainsKey (key);
		}

		public static string GetString (string key) {
			return HasKey (key) ? values [key] : "";
		}

		public static void SetString (string key, string value) {
			Values [key] = value;
			File.WriteAllLines (path, values.Select (pair => pair.Key + "=" + pair.Value));
		}

		public static int GetInt (string key, int defaultValue) {
			return HasKey (key) ? int.Parse (values [key]) : defaultValue;
		}

		public static void SetInt (string key, int value) {
			SetString (key, value.ToString ());
		}

		public static float GetFloat (string key, float defaultValue) {
			return HasKey (key) ? float.Parse (values [key], CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetFloat (string key, float value) {
			SetString (key, value.ToString (CultureInfo.InvariantCulture));
		}

		public static void DeleteAll () {
			Values.Clear ();
			File.Delete (path);
		}
	}

	/// <summary>
	/// A load takes place at the end of the frame.
	/// </summary>
	public static class Application {
		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName {
			get { return Host.scenes [loadedLevel].name; }
		}

		public static void LoadLevel (int index) {
			Host.pendingScene = index;
		}

		public static void LoadLevel (string name) {
			// An unknown name gives index -1, which loads nothing, raises no error and cancels a
			// load already pending; Unity logs an error instead.
			LoadLevel (Host.scenes.FindIndex (scene => scene.name == name));
		}
	}

	public enum KeyCode {
		Escape
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Host.down.Contains (key);
		}
	}
}
