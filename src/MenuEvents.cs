/*
 * Static launch-ship event; LaunchShip notifies subscribers and does nothing when none are
 * registered.
 */
using UnityEngine;

public static class MenuEvents {
    public delegate void LaunchShipDelegate();

    public static event LaunchShipDelegate LaunchShipEvent;

    public static void LaunchShip() {
        if (LaunchShipEvent != null) {
            LaunchShipEvent();
        }
    }
}
