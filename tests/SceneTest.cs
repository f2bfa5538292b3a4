using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test begins with the example's scenes registered, empty prefs, no objects and no listeners on the
/// event hubs.
/// </summary>
public abstract class SceneTest {
	protected SceneTest () {
		Host.Reset ();
		PlayerPrefs.DeleteAll ();
		foreach (Type hub in new[] { typeof (EventManager), typeof (LevelEvents), typeof (GUIEvents), typeof (MenuEvents) }) {
			foreach (FieldInfo field in hub.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				field.SetValue (null, null);
			}
		}
		Scenes.Register ();
	}

	/// <summary>
	/// Loads the scene and runs its first frames.
	/// </summary>
	protected static void Load (string scene) {
		Application.LoadLevel (scene);
		Host.Run (0.1f);
	}

	protected static void Click (string name) {
		ExecuteEvents.Execute<IPointerClickHandler> (Get (name), new PointerEventData (EventSystem.current), ExecuteEvents.pointerClickHandler);
	}

	/// <summary>
	/// Finds an object of the scene, active or not.
	/// </summary>
	protected static GameObject Get (string name) {
		return Host.objects.First (o => o.name == name);
	}

	protected static T Get<T> (string name) {
		return Get (name).GetComponent<T> ();
	}
}
