using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On level finish, fills in the result line and the next-button label according to the outcome.
/// The statistics panel appears 2 seconds later.
/// </summary>
public class UI_Outro : MonoBehaviour {
	public GameObject panel_Statistics;
	public Text textFinishState;
	public Text textNextButton;

	void OnEnable () {
		LevelEvents.OnLevelFinish += new LevelEvents.LevelFinish (ShowPanel);
	}

	void OnDisable () {
		LevelEvents.OnLevelFinish -= new LevelEvents.LevelFinish (ShowPanel);
	}



	void ShowPanel (bool outcome) {
		// A completed mission shows the rounded difficulty × 100; a failed one adds one, matching
		// the intro's number. At difficulty 0.04 that is 4 on success and 5 on failure.
		if (outcome) {
			textFinishState.text = Localisation.GetString ("Mission") + "." + (Mathf.RoundToInt (PrefsManager.Difficulty * 100f)).ToString () + "." + Localisation.GetString ("Complete");
			textNextButton.text = Localisation.GetString ("Next");
		} else {
			textFinishState.text = Localisation.GetString ("Mission") + "." + (Mathf.RoundToInt (PrefsManager.Difficulty * 100f) + 1).ToString () + "." + Localisation.GetString ("Fail");
			// On failure the next button is labelled Restart instead of Next.
			textNextButton.text = Localisation.GetString ("Restart");
		}

		StartCoroutine (Delay (2f));
	}

	IEnumerator Delay (float delay) {
		yield return new WaitForSeconds (delay);
		panel_Statistics.SetActive (true);
		StartCoroutine (InterstitialDelay ());
	}

	IEnumerator InterstitialDelay () {
		yield return new WaitForSeconds (2f);
	}
}
