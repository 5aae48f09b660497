/*
 * Moves the Rigidbody toward target[current] at speed units per second. On reaching that waypoint
 * exactly, it advances current, wrapping to 0 after the last one.
 */
using UnityEngine;

public class people_follow : MonoBehaviour {
	public Transform[] target;
	public Transform me;
	public float speed;
	private int current;
	void Update () {
		if (transform.position != target [current].position) {
			Vector3 pos = Vector3.MoveTowards (transform.position, target [current].position, speed * Time.deltaTime);
			GetComponent<Rigidbody> ().MovePosition (pos);
		}
		else current = (current + 1) % target.Length;
	
	}
}
