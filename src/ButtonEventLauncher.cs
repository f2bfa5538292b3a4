/*
 * Public hook for a UI button to raise MenuEvents.LaunchShip.
 */
using UnityEngine;

public class ButtonEventLauncher : MonoBehaviour {
	public void EventLaunchShip () {
		MenuEvents.LaunchShip ();
	}
}
