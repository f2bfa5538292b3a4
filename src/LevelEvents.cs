using UnityEngine;

/// <summary>
/// Static events that carry level lifecycle news: creation, state changes, enemy spawns, boss
/// death, coin pickups and level finish. Most raisers invoke their event only when it has
/// listeners. One member, the state request, returns a value instead of broadcasting one.
/// </summary>
public static class LevelEvents {
	public delegate void LevelCreate (Level level);

	public static event LevelCreate OnNewLevelCreate;

	public static void CreateNewLevel (Level level) {
		if (OnNewLevelCreate != null) {
			OnNewLevelCreate (level);
		}
	}

	public delegate void StateUpdate (Level.LevelStates state);

	public static event StateUpdate OnStateUpdate;

	public static void UpdateLevelState (Level.LevelStates state) {
		if (OnStateUpdate != null) {
			OnStateUpdate (state);
		}
	}

	public delegate Level.LevelStates StateRequest ();

	/// <summary>
	/// A plain delegate field rather than an event, so a provider may assign it directly and
	/// replace any earlier one. If several are combined, the last one's return value wins.
	/// </summary>
	public static StateRequest OnStateRequest;

	public static Level.LevelStates RequestLevelState () {
		if (OnStateRequest != null) {
			return OnStateRequest ();
		}
		// With no provider attached, callers see initializing.
		return Level.LevelStates.initializing;
	}

	public delegate void EnemySpawn ();

	public static event EnemySpawn OnEnemySpawn;

	public static void SpawnEnemy () {
		if (OnEnemySpawn != null) {
			OnEnemySpawn ();
		}
	}

	public delegate void BossDeath ();

	public static event BossDeath OnBossDeath;

	public static void BossDied () {
		if (OnBossDeath != null) {
			OnBossDeath ();
		}
	}

	public delegate void CoinPickup (int value);

	public static event CoinPickup OnCoinPickUp;

	/// <summary>
	/// Unlike EventManager.CoinPickedUp, this one carries the coin value to listeners.
	/// </summary>
	public static void PickUpCoin (int value) {
		if (OnCoinPickUp != null) {
			OnCoinPickUp (value);
		}
	}

	public delegate void LevelFinish (bool completedOrFailed);

	public static event LevelFinish OnLevelFinish;

	/// <summary>
	/// UI_Outro treats true as completed and false as failed.
	/// </summary>
	public static void FinishLevel (bool completedOrFailed) {
		if (OnLevelFinish != null) {
			OnLevelFinish (completedOrFailed);
		}
	}


}
