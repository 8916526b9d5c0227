/*
 * Particle hits turn on the hit object's mesh renderer if it is on layer 12, or its light if on
 * layer 11.
 */
using UnityEngine;

public class AppearOnCollide : MonoBehaviour {

	private void OnParticleCollision (GameObject other) {
		// bushes
		if (other.layer == 12) {
			other.GetComponent<BoxCollider> ().GetComponent<MeshRenderer> ().enabled = true;
		}
		// light
		if (other.layer == 11) {
			other.GetComponent<Light> ().enabled = true;
		}
	}
}
