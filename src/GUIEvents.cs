/*
 * Two parameterless UI refresh events, one for the coin counter and one for the upgrade windows.
 * Each is raised only when it has subscribers.
 */
using UnityEngine;

public static class GUIEvents {
	public delegate void UpdateCoinsDelegate ();

	public static event UpdateCoinsDelegate UpdateCoinsEvent;

	public static void UpdateCoins () {
		if (UpdateCoinsEvent != null) {
			UpdateCoinsEvent ();
		}
	}

	public delegate void UpdateUI ();

	public static event UpdateUI UpdateUIEvent;

	public static void ForceUpdateUI () {
		if (UpdateUIEvent != null) {
			UpdateUIEvent ();
		}
	}
}
