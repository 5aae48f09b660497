/*
 * Shows a child overwhelmed by other kids. Touching a kid-tagged object plays a timed sequence
 * that ends by letting the player move, and leaving the area fades to sick_game3_vr.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class touch3 : MonoBehaviour {
	public Text word;
	public controller player;
	public Animator fade;
	public GameObject bg;
	public GameObject sayno;
	public GameObject together;
	public GameObject heart;
	// Use this for initialization
	void Start () {
		// The player starts frozen; nonono gives speed 5 back 13 s after contact.
		player.speed = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Leaving the area (z > -11, or x outside -3.3 to 1.2) starts leave once: this script then
		// stops updating.
		if (transform.position.z > -11 || transform.position.x < -3.3 || transform.position.x > 1.2) {
			enabled = false;
			StartCoroutine ("leave");
		}
	}

	void OnTriggerEnter(Collider obj){
		if (obj.gameObject.tag == "kid") {
			together.SetActive (true);
			StartCoroutine ("nonono");
		} else 
		{
			return;
		}
	}
	IEnumerator nonono()
	{
		// Timing from contact: the heart appears at 2 s, the first line at 7 s, the second at 9 s,
		// the refusal at 12 s and movement at 13 s.
		yield return new WaitForSeconds (2);
		heart.SetActive (true);
		yield return new WaitForSeconds (5);
		word.text  = "好吵！";
		yield return new WaitForSeconds (2);
		word.text = "不要碰我！";
		yield return new WaitForSeconds (3);
		sayno.SetActive (true);
		yield return new WaitForSeconds (1);
		player.speed = 5;
		word.text = "我受不了了，\n我要離開這裡！";
	}
	IEnumerator leave(){
		fade.SetBool ("f", true);
		bg.SetActive (false);
		yield return new WaitForSeconds (1.7f);

		SceneManager.LoadScene ("sick_game3_vr");

	}
}
