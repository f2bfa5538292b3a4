/*
 * Tests the static event hubs and the upgrade records directly, without building a scene. The hub
 * test raises every event once with no listeners, then attaches one listener per event and raises
 * them all again. It expects each listener to hear its value exactly once, in the order raised.
 * The upgrade test writes an upgrade's fields through the prefs and reads them into a second
 * instance of the same name.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DataTests : SceneTest {
	[Fact]
	public void HubsHandEachRaiseToTheirListeners () {
		var heard = new List<object> ();
		System.Action raise = () => {
			EventManager.PickUpDrop (Drop_Control.Drop_TYPES.Overdrive);
			EventManager.UpdateHealthBar (0.5f);
			EventManager.ChangeControls (Controls.Type.joystick);
			EventManager.ReceiveDamage (2f, Vector3.zero);
			EventManager.UpdateScore (3);
			EventManager.UpdateNotification ("note");
			EventManager.ObjectDestroyed (null, true);
			EventManager.CoinPickedUp ();
			EventManager.ChangeOST (false);
			EventManager.ChangeSFX (true);
			EventManager.BeginCameraShake (4f);
			EventManager.FocusCamera (Vector3.zero, 5f);
			LevelEvents.CreateNewLevel (null);
			LevelEvents.UpdateLevelState (Level.LevelStates.waves);
			LevelEvents.SpawnEnemy ();
			LevelEvents.BossDied ();
			LevelEvents.PickUpCoin (6);
			LevelEvents.FinishLevel (false);
			GUIEvents.UpdateCoins ();
			GUIEvents.ForceUpdateUI ();
			MenuEvents.LaunchShip ();
		};
		// The first round runs with no listeners attached, so each raise must cope with an empty
		// event.
		raise ();
		EventManager.OnPlayerHealthChangeEvent += v => heard.Add (v);
		EventManager.OnControlsChange += v => heard.Add (v);
		EventManager.OnDamageAppliedOnScreenEvent += (v, position) => heard.Add (v);
		EventManager.OnScoreUpdateEvent += v => heard.Add (v);
		EventManager.OnNotificationTextUpdate += v => heard.Add (v);
		EventManager.OnObjectDestoyedByPlayer += (o, v) => heard.Add (v);
		EventManager.OnCoinPickUp += () => heard.Add ("coin");
		EventManager.OnOSTstateChange += v => heard.Add (v);
		EventManager.OnSFXstateChange += v => heard.Add (v);
		EventManager.OnCameraShakeEvent += v => heard.Add (v);
		EventManager.OnCameraFocus += (position, v) => heard.Add (v);
		LevelEvents.OnNewLevelCreate += v => heard.Add ("level");
		LevelEvents.OnStateUpdate += v => heard.Add (v);
		LevelEvents.OnEnemySpawn += () => heard.Add ("enemy");
		LevelEvents.OnBossDeath += () => heard.Add ("boss");
		LevelEvents.OnCoinPickUp += v => heard.Add (v);
		LevelEvents.OnLevelFinish += v => heard.Add (v);
		GUIEvents.UpdateCoinsEvent += () => heard.Add ("coins");
		GUIEvents.UpdateUIEvent += () => heard.Add ("ui");
		MenuEvents.LaunchShipEvent += () => heard.Add ("launch");
		// PickUpDrop leads this round but adds nothing, because no drop listener is attached yet.
		raise ();
		Assert.Equal (new object[] { 0.5f, Controls.Type.joystick, 2f, 3, "note", true, "coin", false, true, 4f, 5f, "level", Level.LevelStates.waves, "enemy", "boss", 6, false, "coins", "ui", "launch" }, heard);
		heard.Clear ();
		EventManager.OnDropPickupEvent += v => heard.Add (v);
		EventManager.PickUpDrop (Drop_Control.Drop_TYPES.Overdrive);
		// With the earlier listeners still attached, one pickup must be heard twice: first as the
		// drop type, then as the text Overdrive.
		Assert.Equal (new object[] { Drop_Control.Drop_TYPES.Overdrive, "Overdrive" }, heard);
	}

	[Fact]
	public void UpgradeDataReadsBackAndPricesByLevel () {
		Upgrade upgrade = new Upgrade ("Armor");
		// A name that was never saved reads back false.
		Assert.False (upgrade.InitializeUsingPrefsData ());
		upgrade.NewData (3, 10, 50, 5);
		// These four arguments must price the next upgrade at 1000.
		Assert.Equal (1000, upgrade.UpgradePrice);
		upgrade.currentLevel = 12;
		upgrade.maxLevel = 34;
		upgrade.startingCost = 56;
		upgrade.upgradeCostMultiplier = 78;
		upgrade.UpdateData ();
		Upgrade loaded = new Upgrade ("Armor");
		Assert.True (loaded.InitializeUsingPrefsData ());
		Assert.Equal (new[] { 12, 34, 56, 78 }, new[] { loaded.currentLevel, loaded.maxLevel, loaded.startingCost, loaded.upgradeCostMultiplier });
		PrefsManager.Coins = 1000000;
		// With ample coins, CanUpgrade is true below the maximum level and false once the current
		// level equals it.
		Assert.True (loaded.CanUpgrade ());
		loaded.currentLevel = 34;
		Assert.False (loaded.CanUpgrade ());
	}
}
