/*
 * Moves the player with the joystick using the same dead-zone rules as the sick-scene controller,
 * animating girl1 and girl2. Touching a collider tagged sick_child starts a scripted meeting that
 * hides the joystick and main camera, shows the meeting objects and caption, and starts two
 * coroutines. reachout plays reach_out at 5 s, while slow_text_normal2 plays scared at 6 s, the
 * yell at 7.5 s and the next caption at 10 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class player_normal_game2_control : MonoBehaviour {

	public Joystick joystick;
	public float moveSpeed = 4;
	public float RotateSpeed = 20;
	public float limitVerticalMax;
	public float limitVerticalMin;
	public float limitHorizontalMax;
	public float limitHorizontalMin;
	public AudioSource sick_game1_noisy;
	public AudioSource sick_game1_bg;
	public GameObject mecam;
	public Animator girl1;
	public Animator girl2;
	public Text text;
	public Animator sick_ani;
	public AudioSource sick_yell;
	public GameObject joystick_game;
	public Animator me_reachout;
	public GameObject me;
	public GameObject playtogether_aso;
	public GameObject see_sickchild;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Scene currentScene = SceneManager.GetActiveScene ();
		//左右旋轉
		if (joystick.Horizontal > limitHorizontalMax || joystick.Horizontal < limitHorizontalMin) {
			// As in the dead-zone rule, small vertical input still moves the player while it
			// turns.
			if (joystick.Vertical <= limitVerticalMax && joystick.Vertical >= limitVerticalMin)
				transform.Translate(joystick.Vertical * moveSpeed * Time.deltaTime * Vector3.forward);
			transform.Rotate (joystick.Horizontal * RotateSpeed * Time.deltaTime * Vector3.up);
		}
		//前後走
		if (joystick.Vertical > limitVerticalMax || joystick.Vertical < limitVerticalMin) {
			transform.Translate(joystick.Vertical * moveSpeed * Time.deltaTime * Vector3.forward);
			girl1.Play ("walk1");
			girl2.Play ("walk1");

		} else if (joystick.Vertical <= limitVerticalMax || joystick.Vertical >= limitVerticalMin) {
			girl1.Play ("idle1");
			girl2.Play ("idle1");
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "sick_child"){
			see_sickchild.SetActive (true);
			joystick_game.SetActive (false);
			mecam.SetActive (false);
			Debug.Log ("y");
			text.text = "一起玩麻！";
			playtogether_aso.SetActive (true);
			me.SetActive (true);
			StartCoroutine ("reachout");
			// Turning off the child's collider stops later contacts from starting both coroutines
			// again.
			other.gameObject.GetComponent<Collider> ().enabled = false;
			StartCoroutine ("slow_text_normal2");
		}	}
	IEnumerator reachout(){
		yield return new WaitForSeconds (5);
		me_reachout.Play ("reach_out");
	}
	IEnumerator slow_text_normal2(){
		yield return new WaitForSeconds (6.0f);
		sick_ani.Play ("scared");
		yield return new WaitForSeconds (1.5f);
		sick_yell.Play ();
		yield return new WaitForSeconds (2.5f);
		text.text = "你怎麼了？！";
	}
}
