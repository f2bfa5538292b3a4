using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the level's intro and finish cinematics. It stores the Level sent on creation. When the
/// state becomes start, it scrambles the mission line into view, removes the cinematic bars, hides
/// the text, and switches the level to waves. The bars are shown again 1.5 s after the level
/// finishes. The stored level must arrive before the intro ends, because the last step writes to
/// it.
/// </summary>
public class UI_Intro : MonoBehaviour {
	Level level;
	public GameObject panel_CinematicEffect;
	public GameObject text_IntroText;
	Text text;

	void OnEnable () {
		LevelEvents.OnLevelFinish += new LevelEvents.LevelFinish (LevelFinish);
		LevelEvents.OnNewLevelCreate += new LevelEvents.LevelCreate (GetLevel);
		LevelEvents.OnStateUpdate += new LevelEvents.StateUpdate (CheckLevelState);
	}

	void OnDisable () {
		LevelEvents.OnLevelFinish -= new LevelEvents.LevelFinish (LevelFinish);
		LevelEvents.OnNewLevelCreate -= new LevelEvents.LevelCreate (GetLevel);
		LevelEvents.OnStateUpdate -= new LevelEvents.StateUpdate (CheckLevelState);
	}

	void LevelFinish (bool outcome) {
		StartCoroutine (Delay (1.5f));
	}

	IEnumerator Delay (float delay) {
		yield return new WaitForSeconds (delay);
		panel_CinematicEffect.GetComponent<Animator> ().SetTrigger ("ShowLines");
	}

	void Awake () {
		// Awake runs before OnEnable, so the Text is cached before any state event can start the
		// intro.
		text = text_IntroText.GetComponent<Text> ();

	}

	void GetLevel (Level level) {
		this.level = level;		
	}

	void CheckLevelState (Level.LevelStates state) {
		if (state == Level.LevelStates.start) {
			// Mission number is difficulty times 100 plus one, e.g. difficulty 0.04 gives
			// "Mission.5.Start".
			StartCoroutine (DelayedText (Localisation.GetString ("Mission") + "." + (Mathf.RoundToInt (PrefsManager.Difficulty * 100f) + 1).ToString () + "." + Localisation.GetString ("Start")));
		}
	}

	IEnumerator DelayedText (string textLine) {
		// Noise characters; Random.Range with ints excludes the upper bound, so every index is
		// valid.
		string st = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ./,:;?{}[]";
		// Phase one: step i shows i random characters, so the garble grows one character per 0.03
		// s. A 16-character line takes 16 steps, about 0.48 s.
		for (int i = 0; i < textLine.Length; i++) {
			string tempString = string.Empty;
			for (int a = 0; a < i; a++) {
				tempString += st [Random.Range (0, st.Length)];

			}
			text.text = tempString;
			yield return new WaitForSeconds (0.03f);

		}
		// Phase two: step i keeps the first i real characters and randomises the rest, so the text
		// resolves left to right. In a line shorter than 30, later steps show it whole. In a
		// longer one, characters past index 29 stay random until the final assignment below.
		for (int i = 0; i < 30; i++) {
			StringBuilder builderString = new StringBuilder (textLine);
			for (int a = i; a < textLine.Length; a++) {
				builderString [a] = st [Random.Range (0, st.Length)];

			}
			text.text = builderString.ToString ();

			yield return new WaitForSeconds (0.03f);
		}
		text.text = textLine;

		yield return new WaitForSeconds (0.5f);
		panel_CinematicEffect.GetComponent<Animator> ().SetTrigger ("RemoveLines");
		text_IntroText.SetActive (false);
		yield return new WaitForSeconds (1f);
		// Switching to waves is the last step, after the bars start leaving and the text is
		// hidden.
		level.State = Level.LevelStates.waves;
	}
}
