using UnityEngine;

public class Level : MonoBehaviour {
	public enum LevelStates {
		initializing,
		start,
		waves
	}

	LevelStates state;

	void OnEnable () {
		LevelEvents.OnStateRequest = new LevelEvents.StateRequest (GetState);
		LevelEvents.OnBossDeath += new LevelEvents.BossDeath (BossDied);
	}

	void OnDisable () {
		LevelEvents.OnStateRequest = null;
		LevelEvents.OnBossDeath -= new LevelEvents.BossDeath (BossDied);
	}

	/// <summary>
	/// Hands the level to the UI first, then the start state begins the intro.
	/// </summary>
	void Start () {
		LevelEvents.CreateNewLevel (this);
		State = LevelStates.start;
	}

	/// <summary>
	/// Every change is raised, so listeners always know the current state.
	/// </summary>
	public LevelStates State {
		get {
			return state;
		}
		set {
			state = value;
			LevelEvents.UpdateLevelState (state);
		}
	}

	LevelStates GetState () {
		return state;
	}

	/// <summary>
	/// Beating the boss completes the mission, so the difficulty goes up one mission before the finish is
	/// raised.
	/// </summary>
	void BossDied () {
		PrefsManager.Difficulty += 0.01f;
		LevelEvents.FinishLevel (true);
	}
}
