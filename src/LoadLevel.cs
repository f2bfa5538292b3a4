/*
 * Button that reloads or switches scene by levelName. It first resets timeScale to 1, because time
 * scale persists across scene loads and a paused game would otherwise start frozen.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadLevel : MonoBehaviour {
	public string levelName;

	void Start () {

		GetComponent<Button> ().onClick.AddListener (() => {
			Time.timeScale = 1;
			Application.LoadLevel (levelName);
		});
	}
}
