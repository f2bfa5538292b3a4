using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Two-button vibration setting. It writes PrefsManager.Vibration on click, then highlights the
/// chosen option in white and greys the other. The highlight is read from the stored value at Start
/// and after each click, not from the button pressed.
/// </summary>
public class VibrationWindow : MonoBehaviour {
	public Text textON;
	public Text textOFF;
	public Button buttonON;
	public Button buttonOFF;

	void Start () {
		GetCurrentState ();
		buttonON.onClick.AddListener (() => {
			PrefsManager.Vibration = true;
			GetCurrentState ();
		});

		buttonOFF.onClick.AddListener (() => {
			PrefsManager.Vibration = false;
			GetCurrentState ();
		});
	}

	void GetCurrentState () {
		if (PrefsManager.Vibration == true) {
			textON.color = new Color (1f, 1f, 1f);
			textOFF.color = new Color (0.5f, 0.5f, 0.5f);
		}
		if (PrefsManager.Vibration == false) {
			textON.color = new Color (0.5f, 0.5f, 0.5f);
			textOFF.color = new Color (1f, 1f, 1f);
		}
	}
}
