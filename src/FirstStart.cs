/*
 * On its first run, writes default data for each upgrade type that has no saved entry yet. Each
 * type is loaded from PlayerPrefs by name. Only when no key exists is it seeded with start level,
 * max level, starting cost and cost multiplier. Existing progress is therefore never overwritten.
 */
using UnityEngine;

public class FirstStart : MonoBehaviour {
	void Start () {
		foreach (Upgrade.Type upgradeType in System.Enum.GetValues(typeof(Upgrade.Type))) {


			Upgrade upgrade = new Upgrade (upgradeType.ToString ());
			if (!upgrade.InitializeUsingPrefsData ()) {
				if (upgradeType == Upgrade.Type.Armor) {
					// Armor starts at level 3 of 10, so its first price is 5 × 50 × (3 + 1) = 1000
					// coins.
					NewUpgrade (upgrade, 3, 10, 50, 5);
				}
				if (upgradeType == Upgrade.Type.MainGun) {
					NewUpgrade (upgrade, 1, 5, 150, 3);
				}
				if (upgradeType == Upgrade.Type.Defenders) {
					NewUpgrade (upgrade, 0, 4, 250, 3);
				}
				if (upgradeType == Upgrade.Type.Drones) {
					NewUpgrade (upgrade, 0, 5, 500, 2);
				}
			}
		}
	}

	public void NewUpgrade (Upgrade upgrade, int startLevel, int maxLevel, int startingCost, int costMultiplier) {
		upgrade.NewData (startLevel, maxLevel, startingCost, costMultiplier);
	}
}
