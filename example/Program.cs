// The example program plays the Unity engine's part: it builds the Menu and Level scenes in code from the
// game's real components, loads Menu, then takes a player's commands from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The scenes as Unity would load them, with their inspector fields and button wiring; art is blank
/// placeholder sprites.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Scene indices follow the order of these calls, Menu 0 and Level 1, and Application.LoadLevel
	/// finds a scene by its name in that list, so this must run before the first load.
	/// </summary>
	public static void Register () {
		Host.AddScene ("Menu", BuildMenu);
		Host.AddScene ("Level", BuildLevel);
	}

	/// <summary>
	/// Each call makes a new object that holds just the one component and returns that component.
	/// With no parent the object stays a root; under an inactive panel it is inactive in the
	/// hierarchy too.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null) where T : Component, new () {
		GameObject gameObject = new GameObject (name);
		gameObject.transform.SetParent (parent == null ? null : parent.transform);
		return gameObject.AddComponent<T> ();
	}

	/// <summary>
	/// A panel starts inactive, so the objects built under it are neither listed by Show nor found
	/// by a click until a listener calls SetActive (true).
	/// </summary>
	static GameObject Panel (string name) {
		GameObject panel = new GameObject (name);
		panel.SetActive (false);
		return panel;
	}

	static Sprite Art (string name) {
		return new Sprite { name = name };
	}

	static void BuildMenu () {
		Add<FirstStart> ("FirstStart");
		Add<Text> ("Coins").gameObject.AddComponent<UI_Coins> ();
		GameObject shop = Panel ("UpgradePanel");
		// There is one window per Upgrade.Type value. Each has its own level text, price text and
		// buy button, named after the type, and all of them sit inside the hidden shop panel.
		foreach (Upgrade.Type type in Enum.GetValues (typeof (Upgrade.Type))) {
			UpgradeWindow window = Add<UpgradeWindow> (type.ToString (), shop);
			window.upgradeType = type;
			window.upgradeLevelText = Add<Text> (type + "Level", window.gameObject);
			window.upgradePriceText = Add<Text> (type + "Price", window.gameObject);
			window.upgradeButton = Add<Button> (type + "Buy", window.gameObject);
		}
		Add<Button> ("Shop").onClick.AddListener (() => shop.SetActive (true));

		VibrationWindow vibration = Add<VibrationWindow> ("Vibration");
		vibration.buttonON = Add<Button> ("ON", vibration.gameObject);
		// The label sits on the button's own object, so Show prints a text line and a button line
		// for each of ON and OFF.
		vibration.textON = vibration.buttonON.gameObject.AddComponent<Text> ();
		vibration.textON.text = "ON";
		vibration.buttonOFF = Add<Button> ("OFF", vibration.gameObject);
		vibration.textOFF = vibration.buttonOFF.gameObject.AddComponent<Text> ();
		vibration.textOFF.text = "OFF";

		SpriteRenderer background = Add<SpriteRenderer> ("Background");
		background.sprite = Art ("Background1");
		ChangeBackgorunds change = Add<ChangeBackgorunds> ("ChangeBackground");
		change.images = new[] { background.sprite, Art ("Background2"), Art ("Background3") };
		change.background = background.gameObject;
		change.gameObject.AddComponent<Button> ().onClick.AddListener (change.Change);

		LoadLevel play = Add<LoadLevel> ("Play");
		play.levelName = "Level";
		// The Play object carries both a LoadLevel aimed at Level and a button, but the click is
		// wired only to the launcher's EventLaunchShip.
		play.gameObject.AddComponent<Button> ().onClick.AddListener (play.gameObject.AddComponent<ButtonEventLauncher> ().EventLaunchShip);
	}

	static void BuildLevel () {
		Add<Level> ("Level");
		// The camera is a 20 by 10 box tagged MainCamera, the same size as the background tile's
		// box, so both take part in the host's overlap checks.
		Collider2D view = Add<Collider2D> ("Camera");
		view.gameObject.tag = "MainCamera";
		view.size = new Vector2 (20, 10);
		Background_Control tile = Add<Background_Control> ("BackgroundTile");
		tile.gameObject.AddComponent<Collider2D> ().size = new Vector2 (20, 10);
		tile.gameObject.AddComponent<SpriteRenderer> ().sprite = Art ("Space");

		// The player box spans x -5.5 to -4.5, and the 0.5 wide drop at x -4 spans -4.25 to -3.75,
		// so they start 0.25 apart.
		Collider2D player = Add<Collider2D> ("Player");
		player.gameObject.tag = "Player";
		player.size = new Vector2 (1, 1);
		player.transform.position = new Vector3 (-5, 0, 0);
		Drop_Control drop = Add<Drop_Control> ("Drop");
		drop.dropType = Drop_Control.Drop_TYPES.Fireblast;
		drop.transform.position = new Vector3 (-4, 0, 0);
		drop.gameObject.AddComponent<Rigidbody2D> ();
		drop.gameObject.AddComponent<Collider2D> ().size = new Vector2 (0.5f, 0.5f);
		drop.gameObject.AddComponent<AudioSource> ();
		drop.gameObject.AddComponent<SpriteRenderer> ().sprite = Art ("Bonus");

		Add<ObjectPooler> ("Pooler");
		ParticlesSorting particles = Add<ParticlesSorting> ("Particles");
		particles.orderInLayer = 5;
		particles.gameObject.AddComponent<ParticleSystem> ();
		particles.gameObject.AddComponent<Renderer> ();

		UI_Intro intro = Add<UI_Intro> ("Intro");
		intro.panel_CinematicEffect = Add<Animator> ("CinematicPanel").gameObject;
		intro.text_IntroText = Add<Text> ("IntroText").gameObject;

		Pause_Control pause = Add<Pause_Control> ("PauseControl");
		UI_Outro outro = Add<UI_Outro> ("Outro");
		outro.panel_Statistics = Panel ("StatisticsPanel");
		outro.textFinishState = Add<Text> ("FinishText", outro.panel_Statistics);
		outro.textNextButton = Add<Text> ("Next", outro.panel_Statistics);
		// Next on the statistics panel restarts the level through the pause control, whether the
		// mission was won or lost.
		outro.textNextButton.gameObject.AddComponent<Button> ().onClick.AddListener (pause.RestartLevel);

		GameObject pausePanel = Panel ("PausePanel");
		Button pauseButton = Add<Button> ("PauseButton");
		pauseButton.gameObject.AddComponent<UI_PauseButton> ();
		pauseButton.onClick.AddListener (pause.Pause);
		// Listeners run in the order they were added, so the game pauses before the pause panel is
		// shown.
		pauseButton.onClick.AddListener (() => pausePanel.SetActive (true));
		Button resume = Add<Button> ("Resume", pausePanel);
		resume.onClick.AddListener (pause.Unpause);
		resume.onClick.AddListener (() => pausePanel.SetActive (false));
		Add<Button> ("Restart", pausePanel).onClick.AddListener (pause.RestartLevel);
		LoadLevel menu = Add<LoadLevel> ("Menu", pausePanel);
		menu.levelName = "Menu";
		menu.gameObject.AddComponent<Button> ();
	}
}

static class Program {
	static void Main () {
		Scenes.Register ();
		// This only makes the load pending. Of the five frames that Host.Run (0.1f) runs, the
		// first builds Menu at its end, and the second awakes, enables and starts its behaviours.
		Application.LoadLevel ("Menu");
		Host.Run (0.1f);
		Show ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			// The line is split at the first space only, so an object name containing spaces stays
			// whole; a bare word leaves the argument empty.
			string[] words = line.Trim ().Split (' ', 2);
			string argument = words.Length > 1 ? words [1] : "";
			// The target is looked up before the verb is known. It is null for a missing or
			// inactive object, which turns a click on that object into an unknown command.
			GameObject target = GameObject.Find (argument);
			KeyCode key;
			float seconds = 0.1f;
			Console.WriteLine ("> " + line);
			if (words [0] == "click" && target != null) {
				ExecuteEvents.Execute<IPointerClickHandler> (target, new PointerEventData (EventSystem.current), ExecuteEvents.pointerClickHandler);
			} else if (words [0] == "key" && Enum.TryParse (argument, out key)) {
				Host.Press (key);
			} else if (words [0] == "focus" && (argument == "on" || argument == "off")) {
				Host.Focus (argument == "on");
			} else if (words [0] != "wait" || !float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				Console.WriteLine ("unknown command or object: " + line);
				continue;
			}
			Host.Run (seconds);
			Show ();
		}
	}

	/// <summary>
	/// Prints what a player would see.
	/// </summary>
	static void Show () {
		Console.WriteLine ("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale);
		// Objects are visited in creation order, and only while active in the hierarchy. One
		// object can print several lines, such as a text and a button.
		foreach (GameObject o in Host.objects.Where (o => o.activeInHierarchy)) {
			Text text = o.GetComponent<Text> ();
			Button button = o.GetComponent<Button> ();
			Animator animator = o.GetComponent<Animator> ();
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer> ();
			if (text != null) {
				Console.WriteLine ("  text " + o.name + ": \"" + text.text + "\" " + text.color);
			}
			if (button != null) {
				Console.WriteLine ("  button " + o.name + (button.interactable ? "" : " (off)"));
			}
			if (animator != null) {
				Console.WriteLine ("  animator " + o.name + ": " + string.Join (", ", animator.triggers));
			}
			if (sprite != null) {
				Console.WriteLine ("  sprite " + o.name + " at x " + o.transform.position.x.ToString ("0.00", CultureInfo.InvariantCulture) + ": " + sprite.sprite.name);
			}
		}
	}
}
