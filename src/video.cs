/*
 * Plays the intro or outro video chosen by the num preference: 1 and 2 are the sick and normal
 * starts, and 3 and 4 the matching ends. Start picks the panels and clips, Update or buttonclick
 * starts the video animation, and stop_music either preloads the first game scene behind a 5
 * second loading screen or, for endings, toggles VR and returns to intro_sick after 3 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class video : MonoBehaviour {
	public GameObject check;
	public Text checkt;
	public static int scenes=1;
	public int num;

	public Animator loadingfade;
	public GameObject loadingg;
	AsyncOperation operation;

	public GameObject canvas;
	public Animator video_aso;
	public GameObject cam;
	public AudioSource aso;
	public AudioClip start_music;
	public AudioClip end_music;

	public GameObject sick_start;
	public GameObject sick_end;

	public GameObject normal_start;
	public GameObject normal_end;

	public GameObject video_canvas;

	public AudioSource talk;
	public AudioClip sick_s;
	public AudioClip sick_e;
	public AudioClip normal_s;
	public AudioClip normal_e;
	// Use this for initialization
	void Start () {
		// A missing key reads as 0, which matches no branch, so no panel or clip is set.
		num = PlayerPrefs.GetInt ("num");
		if (num == 1) {
			aso.clip = start_music;

			talk.clip = sick_s;
			sick_start.SetActive(true);
		} else if(num == 3) {
			check.SetActive (false);
			sick_end.SetActive(true);
			talk.clip = sick_e;
			aso.clip = end_music;
		}

		if (num == 2) {
			normal_start.SetActive (true);
			aso.clip = start_music;
			talk.clip = normal_s;
		} else if(num == 4) {
			check.SetActive (false);
			normal_end.SetActive (true);
			talk.clip = normal_e;
			aso.clip = end_music;
		} 
	}
		
	// Update is called once per frame
	void Update () {
		// Fire1 only starts the start videos; for 3 and 4, the end video is played on every frame
		// in which Fire1 is not fully pressed.
		if (Input.GetAxis ("Fire1") == 1) {
			check.SetActive (false);
			video_canvas.SetActive (true);
			if (num == 1) {
				
				video_aso.Play ("sick_start_video");
			} else if(num == 2){
				
				video_aso.Play ("normal_start_video(VR)");
			} 
		} 
		else if (num == 3) {

			video_aso.Play ("sick_end_video");
		} else if (num == 4) {
			video_aso.Play ("normal_end_video(VR)");
		}
	}
	public void playmusic()
	{
		aso.Play ();
		talk.Play ();
	}

	public void stop_music()
	{
		aso.enabled = false;
		if (num == 1) {
			// For 1 and 2, the game scene loads in the background, with activation held until the
			// close coroutine's 3 s wait and 2 s fade finish.
			operation = SceneManager.LoadSceneAsync ("sick_game1_vr");
			operation.allowSceneActivation = false;

			sick_start.SetActive (false);

			loadingg.SetActive (true);
			StartCoroutine (close_loadings ());
		} else if(num == 2) {
			operation = SceneManager.LoadSceneAsync ("normal_game1_vr");
			operation.allowSceneActivation = false;

			normal_start.SetActive (false);

			loadingg.SetActive (true);
			StartCoroutine(close_loadingn());
		} else if (num == 3 || num == 4) {
			normal_end.SetActive (false);
			sick_end.SetActive (false);
			canvas.SetActive (true);
			StartCoroutine (delay_show());

		}
	}
	/// <summary>
	/// The 3 s wait lets the canvas shown by stop_music display before VR is toggled and intro_sick
	/// loads.
	/// </summary>
	IEnumerator delay_show()
	{
		yield return new WaitForSeconds (3);
		cam.GetComponent<MixedVRCameraController>().ToggleVR ();
		SceneManager.LoadScene ("intro_sick");
	}

	IEnumerator close_loadingn()
	{
					
		yield return new WaitForSeconds (3);
		loadingfade.SetBool ("f", true);
		yield return new WaitForSeconds (2);
		operation.allowSceneActivation = true;
	
	}
	IEnumerator close_loadings()
	{
		yield return new WaitForSeconds (3);
		loadingfade.SetBool ("f", true);
		yield return new WaitForSeconds (2);
		operation.allowSceneActivation = true;

	}

	public void go_to_intro_sick()
	{
		SceneManager.LoadScene ("intro_sick");
	}
	/// <summary>
	/// Makes the same per-num choice as Update, but also toggles VR and starts the music for the
	/// start videos.
	/// </summary>
	public void buttonclick(){
		check.SetActive (false);

		cam.GetComponent<MixedVRCameraController> ().ToggleVR ();

		if (num == 1) {
			video_aso.Play ("sick_start_video");
			aso.Play ();
		} else if(num == 2) {
			video_aso.Play ("normal_start_video(VR)");
			aso.Play ();
		} else if (num == 3) {
			check.SetActive (false);
			video_aso.Play ("sick_end_video");
		} else if (num == 4) {
			check.SetActive (false);
			video_aso.Play ("normal_end_video(VR)");
		}
	}
}
