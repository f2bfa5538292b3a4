/*
 * Each Change call puts the next sprite from images on background and wraps after the last one;
 * index starts at 0, so the first call shows images[1].
 */
using UnityEngine;


public class ChangeBackgorunds : MonoBehaviour {
	int index = 0;

	public Sprite[] images;
	public GameObject background;

	public void Change () {

		if (index + 1 < images.Length) {
			index++;
		} else {
			index = 0;
		}
		background.GetComponent<SpriteRenderer> ().sprite = images [index];
	}
}
