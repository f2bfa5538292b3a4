/*
 * A collectable drop that is pushed left when it spawns and spins until the player touches it. On
 * the first player contact it reports its dropType through EventManager.PickUpDrop and plays its
 * sound. It then drops to zero scale, drifts toward the player, and destroys itself 0.241 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Drop_Control : MonoBehaviour {
	public enum Drop_TYPES {
		Plasma_Spiral,
		Fireblast,
		Overdrive
	}

	public Drop_TYPES dropType;

	public bool spinBonus = true;
	float value;
	bool isTriggered;
	GameObject player;

	void Start () {
		GetComponent<Rigidbody2D> ().AddForce (-Vector2.right * 5f);
	}

	void Update () {
		if (player != null) {
			transform.position = Vector2.MoveTowards (transform.position, player.transform.position, Time.deltaTime * 5f);
		}
		// The x scale follows 1.3·cos(unscaledTime), so it passes through zero and goes negative,
		// which mirrors the sprite like a turning coin. Unscaled time keeps it spinning while the
		// game is paused.
		if (spinBonus == true && !isTriggered) {
			transform.localScale = new Vector2 (Mathf.Cos (Time.unscaledTime) * 1.3f, 1.3f);
		}
	}

	void OnTriggerEnter2D (Collider2D colliderr) {
		if (colliderr.tag == "Player" && !isTriggered) {
			// Set before anything else, so later overlaps during the 0.241 s wait cannot report
			// the same drop twice.
			isTriggered = true;
			EventManager.PickUpDrop (dropType);
			player = colliderr.gameObject;
			GetComponent<AudioSource> ().Play ();
			StartCoroutine (WaitFor (0.241f));
		}
	}



	IEnumerator WaitFor (float seconds) {
		transform.localScale = Vector3.zero;

		yield return new WaitForSeconds (seconds);
		Destroy (gameObject);
	}
}
