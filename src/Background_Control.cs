/*
 * Builds an endless scrolling background from copies of one tile. Each tile moves by camera_SPD
 * per second in FixedUpdate (default -2, so leftward). When the main camera's trigger enters a
 * tile, the tile clones itself just past its right edge. A tile the camera has left is destroyed
 * 10 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Background_Control : MonoBehaviour {
	public float camera_SPD = -2;
	public bool spawnNew = true;

	void OnTriggerEnter2D (Collider2D colliderr) {
		if (colliderr.tag == "MainCamera" && spawnNew) {
			// The clone's x is 2·bounds.max.x − x, which mirrors the centre across the right edge:
			// centre 0 with max.x 5 gives 10, so the copy sits flush beside this tile. It also
			// copies spawnNew and camera_SPD.
			GameObject temp = (GameObject)Instantiate (gameObject, new Vector3 ((GetComponent<Collider2D> ().bounds.max.x) * 2 - transform.position.x, transform.position.y, transform.position.z), transform.rotation);
			temp.name = gameObject.name;
			temp.transform.SetParent (transform.parent);
			temp.transform.localScale = transform.localScale;
		}

	}

	void OnTriggerExit2D (Collider2D colliderr) {
		if (colliderr.tag == "MainCamera") {
			StartCoroutine (DieInSeconds ());
		}
	}

	IEnumerator DieInSeconds () {
		yield return new WaitForSeconds (10f);
		Destroy (gameObject);
	}

	void FixedUpdate () {
		transform.position += Vector3.right * Time.deltaTime * camera_SPD;
	}
}
