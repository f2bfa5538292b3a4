using UnityEngine;

/// <summary>
/// The player's saved values, kept in PlayerPrefs.
/// </summary>
public static class PrefsManager {
	public static int Coins {
		get {
			return PlayerPrefs.GetInt ("Coins", 0);
		}
		set {
			PlayerPrefs.SetInt ("Coins", value);
		}
	}

	/// <summary>
	/// 0 for mission 1; each mission adds 0.01.
	/// </summary>
	public static float Difficulty {
		get {
			return PlayerPrefs.GetFloat ("Difficulty", 0f);
		}
		set {
			PlayerPrefs.SetFloat ("Difficulty", value);
		}
	}

	/// <summary>
	/// On when never set.
	/// </summary>
	public static bool Vibration {
		get {
			return PlayerPrefs.GetInt ("Vibration", 1) == 1;
		}
		set {
			PlayerPrefs.SetInt ("Vibration", value ? 1 : 0);
		}
	}
}
