using UnityEngine;

/// <summary>
/// Pause controls for the level. It records each broadcast level state, freezes or resumes time via
/// timeScale, and reloads the current scene at normal speed. Losing application focus pauses the
/// game unless the level is still initializing or at its start state.
/// </summary>
public class Pause_Control : MonoBehaviour {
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

	public void Pause () {
		Time.timeScale = 0;
	}

	public void Unpause () {
		Time.timeScale = 1;
	}

	public void RestartLevel () {
		// Reset before reloading; timeScale survives a scene load, so a restart from pause would
		// stay frozen.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	void OnApplicationFocus (bool focusStatus) {
		if (focusStatus == false && levelState != Level.LevelStates.initializing && levelState != Level.LevelStates.start) {
			Pause ();
		}
	}
}
