/*
 * Runs in the editor too and, on enable, moves the particle renderer into the "Ships" sorting
 * layer at orderInLayer. This lets particles sort against sprites.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticlesSorting : MonoBehaviour {
	public int orderInLayer;
	const string sortingLayer = "Ships";

	void OnEnable () {
		GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingLayerName = sortingLayer;
		GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingOrder = orderInLayer;
	}
}
