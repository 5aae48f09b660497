/*
 * Runs the ending when a Player-tagged collider enters. The player is stopped and pinned in place,
 * and the mother animator talks with voice and caption. The script then stores 4 under the num
 * preference and loads ChooseVideo behind a loading screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.XR;

public class touch1 : MonoBehaviour {
	int timer_i;
	float timer_f;
	public Text word;
	public Animator mother;
	public Animator fade;
	public Animator fadel;
	public int num;

	public GameObject me;
	public controller mec;
	public Camera target;
	public AudioSource bg;
	public GameObject loading;
	AsyncOperation operation;

	public GameObject camg;

	public AudioSource momtalk;
	// Use this for initialization
	void Start () {
		camg.transform.rotation = Quaternion.Euler(0, 180, 0);

	}
	
	// Update is called once per frame
	void Update () {
		// While speed is 0, the player object is held at a fixed spot and facing every frame; this
		// takes effect once Whathappen sets speed to 0.
		if (mec.speed == 0) {
			me.transform.position = new Vector3 (-1.17f, 5.01f, -5.07f);
			me.transform.rotation = Quaternion.Euler (0, -38.75f, 0);
		}
	}

	/// <summary>
	/// Fires on the first Player-tagged contact; the trigger's collider is then disabled.
	/// </summary>
	void OnTriggerEnter(Collider obj){
		if (obj.gameObject.tag == "Player") {
			GetComponent<Collider> ().enabled = false;
			word.text = "他怎麼了?";
			XRDevice.DisableAutoXRCameraTracking (target, true);
			StartCoroutine ("Whathappen");
		} else {
			return;
		}
	}

	IEnumerator Whathappen(){
		Debug.Log ("leave");
		yield return new WaitForSeconds (1);
		mec.speed = 0;
		XRDevice.DisableAutoXRCameraTracking (target, true);
		mother.Play ("talk");
		yield return new WaitForSeconds (2);
		word.fontSize = 30;
		momtalk.Play ();
		word.text = "因為聲音太大聲，同時也太多人，\n讓他很緊張。\n這種時候可以讓他在旁邊靜一靜，\n他就不會這麼慌張了！";
		yield return new WaitForSeconds (7);
		fade.SetBool ("f", true);
		bg.Stop ();
		num = 4;
		// video.Start reads num back from this preference, where 4 selects the normal ending.
		PlayerPrefs.SetInt ("num", num);
		yield return new WaitForSeconds (1);
		num = PlayerPrefs.GetInt ("num");
		loading.SetActive (true);
		operation = SceneManager.LoadSceneAsync ("ChooseVideo");
		// Scene activation is held back so the loading screen shows for 7 s plus a 2 s fade before
		// ChooseVideo appears.
		operation.allowSceneActivation = false;
		yield return new WaitForSeconds (7);
		fadel.SetBool ("f", true);
		yield return new WaitForSeconds (2);
		loading.SetActive (false);
		operation.allowSceneActivation = true;
	}
}
