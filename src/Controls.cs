public class Controls {
	/// <summary>
	/// The on-screen control schemes.
	/// </summary>
	public enum Type {
		touch,
		joystick
	}
}
