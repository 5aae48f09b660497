/*
 * Scripts a red-light crossing. The player is frozen while the cars drive and the camera animates,
 * and after 22 seconds movement, head tracking and the other characters' GO animations are
 * released. As the player moves up the z axis, four sound objects switch on in turn. Touching one
 * named wall mutes them, fades out and loads sick_game2_vr.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.XR;

public class VRLookwalk1 : MonoBehaviour {
	public Animator g_Animator2;

	public Animator g_Animator4;
	public Animator b_Animator2;
	public Animator b_Animator3;

	public Animator car2;
	public Animator car3;

	public Animator fade;

	public GameObject dadg;
	public GameObject momg;
	public GameObject stop;
	public Animator dad;
	public Animator mom;

	public Animator camlook;

	public GameObject hint;

	public AudioSource bg;
	public AudioSource car;


	public GameObject walk;
	public GameObject tree;
	public GameObject trump;
	public GameObject play;

	public Text word;

	public GameObject camg;
	// Use this for initialization
	void Start () {
		car2.speed = 0;
		car3.speed = 0;
		GetComponent<controller>().enabled = false;

		// Head tracking stays off from scene start until go turns it back on at 22 seconds.
		XRDevice.DisableAutoXRCameraTracking(Camera.main, true);
		StartCoroutine("change_text");
		StartCoroutine("go");

	}
	
	// Update is called once per frame
	void Update () {
		dadg.transform.rotation = Quaternion.Euler (0, (Camera.main.transform.rotation.y)*100, 0);
		momg.transform.rotation = Quaternion.Euler (0, (Camera.main.transform.rotation.y)*100, 0);
		if (dad.isActiveAndEnabled && mom.isActiveAndEnabled) {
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
		// The thresholds are checked every frame and only switch objects on, so several stay
		// active at once: at z 16, walk, tree and trump are on, and past z 22 all four are.
		if(gameObject.transform.position.z > 3)
		{
			walk.SetActive (true);
		}
		if(gameObject.transform.position.z > 11)
		{
			tree.SetActive (true);
		}
		if(gameObject.transform.position.z > 15)
		{
			trump.SetActive (true);
		}
		if(gameObject.transform.position.z > 22)
		{
			play.SetActive (true);
		}

	}
	/// <summary>
	/// The warning appears at 0.8 s. At 2.8 s it clears, the cars start and treesound is scheduled,
	/// so the tree object comes on near 18.8 s even if the player has not walked.
	/// </summary>
	IEnumerator change_text()
	{
		yield return new WaitForSeconds (0.8f);
		word.text = "小心車!現在是紅燈";
		yield return new WaitForSeconds (2);
		word.text = " ";
		car2.speed = 1;
		car3.speed = 1;
		camlook.Play ("cam_lightcar");
		StartCoroutine ("treesound");
	}

	IEnumerator treesound()
	{
		yield return new WaitForSeconds (16);
		tree.SetActive (true);
	}
	IEnumerator go()
	{
		// The 22 s wait is counted from Start, in parallel with change_text, not after it.
		yield return new WaitForSeconds (22);
		camg.transform.rotation = Quaternion.Euler (0, 180, 0);
		g_Animator2.SetBool ("GO", true);
		g_Animator4.SetBool ("GO", true);
		b_Animator2.SetBool ("GO", true);
		b_Animator3.SetBool ("GO", true);
		stop.SetActive (false);
		XRDevice.DisableAutoXRCameraTracking(Camera.main, false);
		GetComponent<controller>().enabled = true;
		word.fontSize = 50;
		word.text = "對面就是公園了，\n但每次過馬路的聲音都讓我好不舒服。\n(往前走至公園)";
		dadg.SetActive (true);
		momg.SetActive (true);
		bg.Play ();
		car.Stop ();
	}

	IEnumerator leave(){
		hint.SetActive (false);
		bg.Stop ();
		walk.GetComponent<AudioSource>().enabled = false;
		tree.GetComponent<AudioSource>().enabled = false;
		trump.GetComponent<AudioSource>().enabled = false;
		play.GetComponent<AudioSource>().enabled = false;
		fade.SetBool ("f", true);
		yield return new WaitForSeconds (1.7f);
		SceneManager.LoadScene ("sick_game2_vr");
	}

	/// <summary>
	/// Disabling the wall's collider keeps leave from starting again on a later contact.
	/// </summary>
	void OnTriggerEnter(Collider hit) {
		if (hit.gameObject.name == "OrnateWall_Wall_LongShort (3)") {
			hit.GetComponent<BoxCollider>().enabled = false;
			StartCoroutine("leave");
		} 
	}
}
