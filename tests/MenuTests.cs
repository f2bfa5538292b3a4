/*
 * Drives the Menu scene through the Load, Click and Get helpers, then checks PlayerPrefs,
 * PrefsManager and the UI. Prefs and listeners are seeded before Load because the scene reads them
 * in its first frames.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest {
	[Fact]
	public void FirstStartWritesOnlyMissingDefaults () {
		// This record is saved before the scene loads, so start-up must keep it while writing
		// defaults for the other three keys.
		new Upgrade ("MainGun").NewData (4, 5, 150, 3);
		Load ("Menu");
		Assert.Equal ("<3><10><50><5>", PlayerPrefs.GetString ("Armor"));
		Assert.Equal ("<4><5><150><3>", PlayerPrefs.GetString ("MainGun"));
		Assert.Equal ("<0><4><250><3>", PlayerPrefs.GetString ("Defenders"));
		Assert.Equal ("<0><5><500><2>", PlayerPrefs.GetString ("Drones"));
	}

	[Fact]
	public void ShopBuysWhileCoinsAndLevelsLast () {
		PrefsManager.Coins = 1950;
		// With its first two fields equal, Defenders shows as MAX, with no price and a disabled
		// buy button.
		new Upgrade ("Defenders").NewData (4, 4, 250, 3);
		Load ("Menu");
		Click ("Shop");
		Host.Run (0.1f);
		Assert.Equal ("Level:3", Get<Text> ("ArmorLevel").text);
		Assert.Equal ("1000", Get<Text> ("ArmorPrice").text);
		Assert.True (Get<Button> ("DronesBuy").interactable);
		Assert.Equal ("Level:MAX", Get<Text> ("DefendersLevel").text);
		Assert.Equal ("", Get<Text> ("DefendersPrice").text);
		Assert.False (Get<Button> ("DefendersBuy").interactable);
		Click ("ArmorBuy");
		// 1950 coins minus the 1000 Armor price leaves 950, which is too little for Drones, so its
		// button turns off.
		Assert.Equal ("950", Get<Text> ("Coins").text);
		Assert.Equal ("Level:4", Get<Text> ("ArmorLevel").text);
		Assert.Equal ("1250", Get<Text> ("ArmorPrice").text);
		Assert.Equal ("<4><10><50><5>", PlayerPrefs.GetString ("Armor"));
		Assert.False (Get<Button> ("DronesBuy").interactable);
		// Clicking a non-interactable Button does nothing, so the coins and the Drones record stay
		// unchanged.
		Click ("DronesBuy");
		Assert.Equal (950, PrefsManager.Coins);
		Assert.Equal ("<0><5><500><2>", PlayerPrefs.GetString ("Drones"));
	}

	[Fact]
	public void VibrationButtonsSaveAndPaintTheChoice () {
		Color white = new Color (1f, 1f, 1f), grey = new Color (0.5f, 0.5f, 0.5f);
		Load ("Menu");
		Click ("OFF");
		Assert.False (PrefsManager.Vibration);
		Load ("Menu");
		// After a reload, the saved choice is painted white and the other option grey.
		Assert.Equal (new[] { grey, white }, new[] { Get<Text> ("ON").color, Get<Text> ("OFF").color });
		Click ("ON");
		Assert.True (PrefsManager.Vibration);
		Assert.Equal (new[] { white, grey }, new[] { Get<Text> ("ON").color, Get<Text> ("OFF").color });
	}

	[Fact]
	public void PlayButtonLaunchesTheShipAndLoadsTheLevelUnpaused () {
		int launches = 0;
		MenuEvents.LaunchShipEvent += () => launches++;
		Load ("Menu");
		// Time is zeroed first so the next assertion shows that the Play click itself restores
		// normal time.
		Time.timeScale = 0;
		Click ("Play");
		Assert.Equal (1, launches);
		Assert.Equal (1, Time.timeScale);
		Host.Run (Host.Step);
		Assert.Equal ("Level", Application.loadedLevelName);
	}

	[Fact]
	public void BackgroundCyclesThroughItsSpritesAndWraps () {
		Load ("Menu");
		var shown = new List<string> ();
		for (int i = 0; i < 3; i++) {
			Click ("ChangeBackground");
			shown.Add (Get<SpriteRenderer> ("Background").sprite.name);
		}
		// Starting from the first sprite, three clicks show the second, then the third, then wrap
		// back to the first.
		Assert.Equal (new[] { "Background2", "Background3", "Background1" }, shown);
	}
}
