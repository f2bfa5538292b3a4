// Stands in for the Unity engine: its objects and components, only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Copies the object and its components, without children, as a new root object.
		/// </summary>
		public static Object Instantiate (Object original) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components) {
				Component clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour) {
					behaviour.awake = behaviour.on = behaviour.started = false;
				}
				copy.components.Add (clone);
			}
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)Instantiate (original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			Host.destroying.Add ((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool destroyed;

		public GameObject (string name = "GameObject") {
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add (this);
		}

		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Enables or disables at once the behaviours of this object and those below it.
		/// </summary>
		public void SetActive (bool value) {
			if (activeSelf != value) {
				activeSelf = value;
				foreach (GameObject o in Host.objects.ToArray ()) {
					for (Transform t = o.transform; t != null; t = t.parent) {
						if (t == transform) {
							o.components.OfType<MonoBehaviour> ().ToList ().ForEach (Host.Refresh);
						}
					}
				}
			}
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name) {
			return Host.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = Vector3.one;
		public Transform parent;

		public void SetParent (Transform parent) {
			this.parent = parent;
		}
	}

	public class MonoBehaviour : Component {
		internal bool awake, on, started;

		/// <summary>
		/// Runs the routine to its first yield at once; the host resumes it in later frames.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Host.Resume (this, routine);
		}

		internal void Send (string message, params object[] args) {
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	/// <summary>
	/// A box; its bounds are the size times |localScale| around the position.
	/// </summary>
	public class Collider2D : Component {
		public Vector2 size;

		public Bounds bounds {
			get { return new Bounds (transform.position, new Vector3 (size.x * Math.Abs (transform.localScale.x), size.y * Math.Abs (transform.localScale.y), 0)); }
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;

		/// <summary>
		/// A force on a mass of 1 over one physics step.
		/// </summary>
		public void AddForce (Vector2 force) {
			velocity = velocity + force * Host.Step;
		}
	}

	public class AudioSource : Component {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public class Animator : Component {
		public List<string> triggers = new List<string> ();

		public void SetTrigger (string name) {
			triggers.Add (name);
		}
	}

	public class Sprite : Object {
	}

	public class Renderer : Component {
		public string sortingLayerName;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class ParticleSystem : Component {
	}

	public class ExecuteInEditMode : Attribute {
	}
}
