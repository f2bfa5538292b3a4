// Stands in for the Unity engine: its UI, events and event system, only the members the game calls.
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events {
	public delegate void UnityAction ();

	public class UnityEvent {
		UnityAction calls;

		public void AddListener (UnityAction call) {
			calls += call;
		}

		public void Invoke () {
			calls?.Invoke ();
		}
	}
}

namespace UnityEngine.EventSystems {
	public interface IPointerClickHandler {
		void OnPointerClick (PointerEventData eventData);
	}

	public class EventSystem {
		public static EventSystem current;
	}

	public class PointerEventData {
		public PointerEventData (EventSystem eventSystem) {
		}
	}

	public static class ExecuteEvents {
		public delegate void EventFunction<T> (T handler, PointerEventData eventData);

		public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = (handler, eventData) => handler.OnPointerClick (eventData);

		/// <summary>
		/// Hands the event to each component of the target that handles it.
		/// </summary>
		public static bool Execute<T> (GameObject target, PointerEventData eventData, EventFunction<T> functor) {
			T[] handlers = target.components.OfType<T> ().ToArray ();
			foreach (T handler in handlers) {
				functor (handler, eventData);
			}
			return handlers.Length > 0;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
		public Color color;
	}

	/// <summary>
	/// A click invokes onClick only while the button is interactable.
	/// </summary>
	public class Button : Component, IPointerClickHandler {
		public UnityEvent onClick = new UnityEvent ();
		public bool interactable = true;

		public void OnPointerClick (PointerEventData eventData) {
			if (interactable) {
				onClick.Invoke ();
			}
		}
	}
}
