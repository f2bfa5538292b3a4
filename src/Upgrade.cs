using UnityEngine;

/// <summary>
/// One upgrade's level and price data, stored in PlayerPrefs under its name as
/// "&lt;level&gt;&lt;max&gt;&lt;cost&gt;&lt;multiplier&gt;". InitializeUsingPrefsData parses that
/// string into the fields. BuyUpgradeLevel changes coins and level in memory; the new level is
/// saved only when UpdateData or NewData writes the string.
/// </summary>
public class Upgrade {
	public enum Type {
				Armor,
				MainGun,
				Defenders,
				Drones
}
	public string name;
	public int currentLevel;
	public int maxLevel;
	public int startingCost;
	public int upgradeCostMultiplier;

	public Upgrade (string name) {
		this.name = name;
	}
	
	public bool CanUpgrade () {
		// Both conditions must hold: enough coins for the current price, and a level still below
		// maxLevel.
		if (PrefsManager.Coins >= UpgradePrice && currentLevel < maxLevel) {
			return true;
		} else {
			return false;
		}
	}

	public void BuyUpgradeLevel () {
		// Coins are charged through PrefsManager, but currentLevel changes only in memory until
		// UpdateData saves it.
		PrefsManager.Coins -= UpgradePrice;
		currentLevel += 1;
	}

	public int CurrentUpgradeLevel {
		get {
			return currentLevel;
		}
	}

	public int UpgradePrice {
		get {
			// The price grows linearly with level. Defenders (cost 250, multiplier 3) cost 750 at
			// level 0, then 1500 at level 1.
			return upgradeCostMultiplier * startingCost * (currentLevel + 1);
		}
	}



	public void UpdateData () {
		Debug.Log ("<" + currentLevel + "><" + maxLevel + "><" + startingCost + "><" + upgradeCostMultiplier + ">");
		// Produces strings like "<1><5><150><3>", in the order the parser reads them.
		PlayerPrefs.SetString (name, "<" + currentLevel + "><" + maxLevel + "><" + startingCost + "><" + upgradeCostMultiplier + ">");
	}

	public void NewData (int currentLevel, int maxLevel, int startingCost, int upgradeCostMultiplier) {
		PlayerPrefs.SetString (name, "<" + currentLevel + "><" + maxLevel + "><" + startingCost + "><" + upgradeCostMultiplier + ">");
		// Reads back what was just written, so the fields match the stored string.
		InitializeUsingPrefsData ();
	}

	public int LoadValue (int index) {
		// Reads from PlayerPrefs, not from the fields, so unsaved changes are not reflected.
		return GetValueFromPrefs (index);
	}

	public bool InitializeUsingPrefsData () {
		if (PlayerPrefs.HasKey (name)) {
			currentLevel = GetValueFromPrefs (0);
			maxLevel = GetValueFromPrefs (1);
			startingCost = GetValueFromPrefs (2);
			upgradeCostMultiplier = GetValueFromPrefs (3);
			return true;
		} else {
			return false;
		}
	}

	int GetValueFromPrefs (int index) {
		string data = PlayerPrefs.GetString (name);
		// Takes the text between the index-th '<' and the index-th '>'. For "<1><5><150><3>" and
		// index 2, these are at positions 6 and 10, giving "150". Substring or int.Parse throws if
		// the stored string lacks that many markers or holds a non-number.
		int startPos = Pos ("<", index, data) + 1;
		int length = Pos (">", index, data) - startPos;
		string value = data.Substring (startPos, length);

		
		return int.Parse (value);
	}

	int Pos (string element, int elementNumber, string data) {

		// Starting at -1 makes elementNumber zero-based: the first match lifts count to 0.
		int count = -1;

		for (int i = 0; i < data.Length; i++) {
			if (data [i] == element [0]) { //takes first char from string. '<','>' symbols are chars, not strings
				count++;
				if (count == elementNumber) {
					return i;
				}
			}
		}

		// Returned when fewer than elementNumber + 1 matches exist.
		return -1; //error
	}
}
