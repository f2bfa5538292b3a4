using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Makes this pause button clickable by Escape and by the app losing focus. Both send a synthetic
/// pointer click to this GameObject's click handlers, so they run the button's own click handling.
/// Neither works while the last broadcast state is initializing or start.
/// </summary>
public class UI_PauseButton : MonoBehaviour {
	Level.LevelStates levelState;


	void OnEnable () {
		LevelEvents.OnStateUpdate += new LevelEvents.StateUpdate (GetLevelState);
	}
	void OnDisable () {
		LevelEvents.OnStateUpdate -= new LevelEvents.StateUpdate (GetLevelState);
	}

	void GetLevelState (Level.LevelStates levelState) {
		this.levelState = levelState;
	}

	void OnApplicationFocus (bool focusStatus) {
		if (focusStatus == false && levelState != Level.LevelStates.initializing && levelState != Level.LevelStates.start) {
			// Executing the click handler directly gives the same result as a tap, without
			// duplicating the pause logic here.
			ExecuteEvents.Execute<IPointerClickHandler> (gameObject, new PointerEventData (EventSystem.current), ExecuteEvents.pointerClickHandler);
		}
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && levelState != Level.LevelStates.initializing && levelState != Level.LevelStates.start) {
			ExecuteEvents.Execute<IPointerClickHandler> (gameObject, new PointerEventData (EventSystem.current), ExecuteEvents.pointerClickHandler);
		}
	}
}
