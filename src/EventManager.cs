/*
 * Static hub of gameplay events shared by player, HUD, damage, coin, settings and camera code.
 * Each raiser method invokes its event only when something has subscribed, so raising with no
 * listeners does nothing. Handlers run synchronously in subscription order. Because the events are
 * static, subscribers keep being called until they unsubscribe.
 */
using UnityEngine;

public static class EventManager {
	//events, notifactions, actions types float values
	/*----------PLAYER.CS-------------*/
	public delegate void DropPickUpAction (Drop_Control.Drop_TYPES arg);

	public static event DropPickUpAction OnDropPickupEvent;

	/// <summary>
	/// Also posts the drop type's name as notification text, e.g. Fireblast posts "Fireblast". This
	/// happens only when the pickup event has subscribers, and only after they have all run.
	/// </summary>
	public static void PickUpDrop (Drop_Control.Drop_TYPES arg) {
		if (OnDropPickupEvent != null) {
			OnDropPickupEvent (arg);
			UpdateNotification (arg.ToString ());
		}
	}
	/*----------PLAYER.CS-------------*/

	/*--------SCREENWISE.CS-----------*/
	public delegate void PlayerHealthUpdate (float arg);

	public static event PlayerHealthUpdate OnPlayerHealthChangeEvent;

	/// <summary>
	/// The health value is forwarded unchanged; its scale is decided by the caller and the
	/// listeners.
	/// </summary>
	public static void UpdateHealthBar (float healthArg) {
		if (OnPlayerHealthChangeEvent != null) {
			OnPlayerHealthChangeEvent (healthArg);
		}
	}

	public delegate void ControlsChange (Controls.Type type);

	public static event ControlsChange OnControlsChange;

	public static void ChangeControls (Controls.Type type) {
		if (OnControlsChange != null) {
			OnControlsChange (type);
		}
	}

	public delegate void DamageUpdate (float argDmg, Vector3 dmgPos);

	public static event DamageUpdate OnDamageAppliedOnScreenEvent;

	/// <summary>
	/// Forwards both the damage amount and the world position where it landed, so listeners can
	/// place on-screen numbers there.
	/// </summary>
	public static void ReceiveDamage (float argDmg, Vector3 dmgPos) {
		if (OnDamageAppliedOnScreenEvent != null) {
			OnDamageAppliedOnScreenEvent (argDmg, dmgPos);
		}
	}

	public delegate void ScoreUpdate (int argScore);

	public static event ScoreUpdate OnScoreUpdateEvent;

	public static void UpdateScore (int argScore) {
		if (OnScoreUpdateEvent != null) {
			OnScoreUpdateEvent (argScore);
		}
	}

	public delegate void NotificationTextUpdate (string arg);

	public static event NotificationTextUpdate OnNotificationTextUpdate;

	public static void UpdateNotification (string arg) {
		if (OnNotificationTextUpdate != null) {
			OnNotificationTextUpdate (arg);
		}
	}
	/*--------SCREENWISE.CS-----------*/

	/*--------DAMAGEABLE.CS-----------*/

	public delegate void ObjectDestruction (GameObject arg, bool yes);

	public static event ObjectDestruction OnObjectDestoyedByPlayer;

	/// <summary>
	/// Both arguments reach every subscriber unchanged; this method adds no meaning to the bool.
	/// </summary>
	public static void ObjectDestroyed (GameObject arg, bool yes)
	{
		if (OnObjectDestoyedByPlayer != null) {
			OnObjectDestoyedByPlayer (arg, yes);
		}
	}

	/*--------DAMAGEABLE.CS-----------*/

	/*--------COINS.CS-----------*/
	public delegate void CoinPickUp ();

	public static event CoinPickUp OnCoinPickUp;

	/// <summary>
	/// Carries no amount; listeners decide what a pickup is worth.
	/// </summary>
	public static void CoinPickedUp () {
		if (OnCoinPickUp != null) {
			OnCoinPickUp ();
		}
	}

	/*--------COINS.CS-----------*/

	/*--------Settings.CS-----------*/
	public delegate void OSTisActive (bool newState);

	public static event OSTisActive OnOSTstateChange;

	/// <summary>
	/// The new on/off state of the soundtrack is pushed to listeners rather than read by them.
	/// </summary>
	public static void ChangeOST (bool newState) {
		if (OnOSTstateChange != null) {
			OnOSTstateChange (newState);
		}
	}

	public delegate void SFXisActive (bool newState);

	public static event SFXisActive OnSFXstateChange;

	public static void ChangeSFX (bool newState) {
		if (OnSFXstateChange != null) {
			OnSFXstateChange (newState);
		}
	}
	/*--------Settings.CS-----------*/


	/*----------Camera_Control.cs---------*/
	public delegate void CameraEvent (float arg);

	public static event CameraEvent OnCameraShakeEvent;  

	/// <summary>
	/// Only the duration is sent; how strong the shake is depends on the listener.
	/// </summary>
	public static void BeginCameraShake (float duration) {
		if (OnCameraShakeEvent != null) {
			OnCameraShakeEvent (duration);
		}
	}

	public delegate void CameraFocus (Vector3 targetPosition, float targetCameraSize);

	public static event CameraFocus OnCameraFocus;

	/// <summary>
	/// Passes the target position and orthographic-size value as given, with no clamping here.
	/// </summary>
	public static void FocusCamera (Vector3 targetPosition, float targetCameraSize) {
		if (OnCameraFocus != null) {
			OnCameraFocus (targetPosition, targetCameraSize);
		}
	}
	/*----------Camera_Control.cs--------*/
}
