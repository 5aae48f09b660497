/*
 * Switches on the noise object when a Player-tagged collider enters.
 */
using UnityEngine;

public class touch2 : MonoBehaviour {
	public GameObject noise;

	void OnTriggerEnter(Collider obj){
		if (obj.gameObject.tag == "Player") {
			noise.SetActive (true);
		} else {
			return;
		}
	}
}
