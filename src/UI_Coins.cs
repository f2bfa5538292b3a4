using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Shows the saved coin total in this object's Text component. It refreshes on every UpdateCoins
/// event and once on enable, so coins that changed while it was disabled are shown at once.
/// </summary>
public class UI_Coins : MonoBehaviour {
	void OnEnable () {
		GUIEvents.UpdateCoinsEvent += new GUIEvents.UpdateCoinsDelegate (UpdateCoins);
		UpdateCoins ();
	}

	void OnDisable () {
		GUIEvents.UpdateCoinsEvent -= new GUIEvents.UpdateCoinsDelegate (UpdateCoins);
	}

	void UpdateCoins () {
		GetComponent<Text> ().text = PrefsManager.Coins.ToString ();
	}
}
