/*
 * Drives a sandbox scene. While sensor is set, holding Fire1 slides the sand toward x -3.24.
 * Reaching that point starts find, which runs the caneraAim animation for 7 seconds before
 * swapping the girls and letting the player walk. Entering the children trigger stops the player,
 * fixes the view, plays sick_child's scared animation and after 10 seconds fades to
 * normal_game3_vr.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.XR;

public class touch : MonoBehaviour {
	public Camera target;
	public GameObject controllers;
	public GameObject sand;
	public GameObject taik;
	public controller_normal_game2 player;
	public AudioSource sands;
	public Text word;
	public Animator fade;
	public AudioSource bg;
	public Animator sick_child;
	public Animator caneraAim;
	public AudioSource yell;

	public GameObject camg;

	public bool sensor;

	public GameObject girl1_first;
	public GameObject girl1_sec;
	public GameObject girl2_first;
	public GameObject girl2_sec;
	public GameObject touchchild;

	// Use this for initialization
	void Start () {
		XRDevice.DisableAutoXRCameraTracking(target, true);

		camg.transform.rotation = Quaternion.Euler (0, 180f, 0);
		player.speed = 0f;
	}
	
	// Update is called once per frame
	void Update () {

		if(sensor){
			if (Input.GetAxis ("Fire1") == 1) {
				if (sand.transform.position.x >= -3.24f) {
					Vector3 nextPoint = new Vector3 (-3.24f, sand.transform.position.y, sand.transform.position.z);
					// MoveTowards returns nextPoint exactly once the remaining distance is within
					// the step of 1 unit per second, which is what makes the exact equality check
					// below reachable.
					sand.transform.position = Vector3.MoveTowards (sand.transform.position, nextPoint, Time.deltaTime * 1f);
					if (!sands.isPlaying)
						sands.Play ();
				}


			} 
	
			if(sand.transform.position.x == -3.24f)
			{
				controllers.SetActive (false);
				StartCoroutine ("find");
			}
		}
	
	}

	void OnTriggerEnter(Collider obj){
		if (obj.gameObject.name == "children") {
			player.speed = 0;
			word.text = "要一起玩嗎?";
			// The children collider is disabled so this sequence runs once. together and next run
			// in parallel, giving the scare and yell at 3 s and the fade at 10 s.
			obj.gameObject.GetComponent<Collider> ().enabled = false;
			gameObject.transform.position = new Vector3 (4.12f, 3, -12.08f);
			camg.transform.rotation = Quaternion.Euler (15f, 180f, 0);
			XRDevice.DisableAutoXRCameraTracking(target, true);
			touchchild.SetActive (true);
			StartCoroutine ("together");
			StartCoroutine ("next");
		} else {
			return;
		}

	}
	IEnumerator find(){

		camg.transform.rotation = Quaternion.Euler (0, 0, 0);
		// Moving the sand to -3.25 makes both the >= and the == checks in Update false, so the
		// sand stops moving and find is not started again.
		sand.transform.position = new Vector3 (-3.25f, sand.transform.position.y, sand.transform.position.z);
		XRDevice.DisableAutoXRCameraTracking(target, true);
		word.text = "那個男生看起來很緊張耶！\n是不是因為沒人陪他玩?";

		caneraAim.SetBool ("go", true);
		yield return new WaitForSeconds (7);


		caneraAim.SetBool ("go", false);



		girl1_first.SetActive (false);
		girl2_first.SetActive (false);
		girl1_sec.SetActive (true);
		girl2_sec.SetActive (true);
		player.speed = 5;
		word.text = "那我們去找他一起來!";
		XRDevice.DisableAutoXRCameraTracking(target, false);
		camg.transform.rotation = Quaternion.Euler (0, 0, 0);
	}
	IEnumerator together()
	{
		yield return new WaitForSeconds (2);
		sick_child.Play ("scared");
		yield return new WaitForSeconds (1);
		yell.Play ();
		word.text = "你怎麼了？!";
	}
	IEnumerator next()
	{
		yield return new WaitForSeconds (10);
		fade.SetBool ("f", true);
		bg.Stop ();
		yield return new WaitForSeconds (1.5f);
		SceneManager.LoadScene ("normal_game3_vr");
	}

}
