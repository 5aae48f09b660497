using UnityEngine;

/// <summary>
/// Headset walker: moves the player along its own forward axis by the Vertical axis and its right
/// axis by the Horizontal axis, speed metres a second at full tilt.
/// </summary>
public class controller : MonoBehaviour {
	public float speed = 5;

	// Update is called once per frame
	void Update () {
		transform.Translate (new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical")) * speed * Time.deltaTime);
	}
}
