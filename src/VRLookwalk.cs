/*
 * Holds the player still until both the right and left objects are inactive, then starts the road
 * crossing with the other characters and the parents animating. Past z 28 it fades out and loads
 * normal_game2_vr.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.XR;

public class VRLookwalk : MonoBehaviour {
	int timer_i;
	float timer_f;
	public GameObject right;
	public GameObject left;
	public controller player;
	public Animator g_Animator2;
	public Animator b_Animator2;
	public Animator b_Animator3;

	public GameObject dadg;
	public GameObject momg;
	public Animator dad;
	public Animator mom;
	public int t;

	public Animator fade;
	public Text word;

	public AudioSource bg;

	public GameObject camg;
	// Use this for initialization
	void Start () {
		camg.transform.rotation = Quaternion.Euler (0, 0, 0);
		player.speed = 0;

		GetComponent<controller>().enabled = false;



	}
	
	// Update is called once per frame
	void Update () {
		// The camera's quaternion y component, which lies between -1 and 1, is multiplied by 100
		// and used as a yaw in degrees, so y = 0.3 turns the parent figure to 30 degrees.
		dadg.transform.rotation = Quaternion.Euler (0, (Camera.main.transform.rotation.y)*100, 0);
		momg.transform.rotation = Quaternion.Euler (0, (Camera.main.transform.rotation.y)*100, 0);
		// Once both objects are inactive this block runs on every frame, so the camera yaw is
		// forced back to zero and speed 5 is applied again each frame.
		if (right.activeInHierarchy == false && left.activeInHierarchy == false) {
			GetComponent<controller> ().enabled = true;

			camg.transform.rotation = Quaternion.Euler (0, 0, 0);
			word.fontSize = 50;
			word.text = "(走到馬路對面)";
			g_Animator2.SetBool ("GO", true);
			b_Animator2.SetBool ("GO", true);
			b_Animator3.SetBool ("GO", true);
			player.speed = 5;
		
			// Walking only counts at full deflection (exactly 1 or -1) on an axis, so partial
			// input stops the parents' animation.
			if (Input.GetAxis ("Vertical") == 1 || Input.GetAxis ("Vertical") == -1 || Input.GetAxis ("Horizontal") == -1 || Input.GetAxis ("Horizontal") == 1) {
				dad.SetBool ("GO", true);
				mom.SetBool ("GO", true);
			} 
			else 
			{
				dad.SetBool ("GO", false);
				mom.SetBool ("GO", false);
			}


		}
		if (transform.position.z > 28) {
			word.text = "終於可以去玩沙囉！";
			StartCoroutine("leave");
		}
	}
	IEnumerator leave(){

		fade.SetBool ("f", true);
		bg.Stop ();
		yield return new WaitForSeconds (1.5f);
		SceneManager.LoadScene ("normal_game2_vr");
	}
}
