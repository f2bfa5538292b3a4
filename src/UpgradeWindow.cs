using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop panel for one upgrade type. It shows the level and price and enables the buy button only
/// when the upgrade is affordable and not maxed. Each refresh rebuilds the Upgrade from PlayerPrefs
/// instead of caching it. A purchase saves and then raises the coin and UI refresh events, so every
/// open window, including this one, recomputes affordability from the new coin total.
/// </summary>
public class UpgradeWindow : MonoBehaviour {
	public Upgrade.Type upgradeType;

	public Text upgradeLevelText;
	public Text upgradePriceText;
	public Button upgradeButton;

	void Start () {
		upgradeButton.onClick.AddListener (() => {
			UpgradeSelectedType ();
		});
	}

	void OnEnable () {
		GUIEvents.UpdateUIEvent += new GUIEvents.UpdateUI (ForceUpdate);
		Upgrade tempUpgrade = new Upgrade (upgradeType.ToString ());
		tempUpgrade.InitializeUsingPrefsData ();
		ShowUpgradeInfo (tempUpgrade);
	}

	void OnDisable () {
		GUIEvents.UpdateUIEvent -= new GUIEvents.UpdateUI (ForceUpdate);
	}

	void ForceUpdate () {
		Upgrade tempUpgrade = new Upgrade (upgradeType.ToString ());
		tempUpgrade.InitializeUsingPrefsData ();
		ShowUpgradeInfo (tempUpgrade);
	}

	void ShowUpgradeInfo (Upgrade upgrade) {
		// These are two separate checks. If a stored level were above maxLevel, neither branch
		// would run, and the texts would keep their previous values.
		if (upgrade.currentLevel < upgrade.maxLevel) {
			upgradeLevelText.text = Localisation.GetString ("Level") + ":" + upgrade.CurrentUpgradeLevel.ToString ();
			upgradePriceText.text = upgrade.UpgradePrice.ToString ();
			upgradeButton.interactable = upgrade.CanUpgrade ();
		}

		if (upgrade.currentLevel == upgrade.maxLevel) {
			upgradeLevelText.text = Localisation.GetString ("Level") + ":" + Localisation.GetString ("MAX");
			upgradePriceText.text = string.Empty;
			upgradeButton.interactable = false;
		}
	}

	public void UpgradeSelectedType () {
		// Reloaded from PlayerPrefs at click time, so the purchase uses the saved level and price,
		// not a stale copy.
		Upgrade tempUpgrade = new Upgrade (upgradeType.ToString ());
		tempUpgrade.InitializeUsingPrefsData ();
		if (tempUpgrade.CanUpgrade ()) {
			tempUpgrade.BuyUpgradeLevel ();
			tempUpgrade.UpdateData ();
			// Raised only after UpdateData has saved, so listeners read the new level and coin
			// count.
			GUIEvents.UpdateCoins ();
			GUIEvents.ForceUpdateUI ();
		}
	}
}
