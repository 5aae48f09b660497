/*
 * Drives an intro or ending video scene. Start grabs the VideoPlayer, AudioSource and Animator on
 * this object and runs Video_end, which picks a branch by the active scene's name, plays the
 * matching animation, waits a fixed time and calls Initiate.Fade with the next scene. The two
 * start-video branches also store n in PlayerPrefs, which loading_scene reads to choose the game
 * scene to load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
public class control_video : MonoBehaviour {
	public Animator ani;
	public VideoPlayer vp;
	public AudioSource aud;
	public int n =0;
	// Use this for initialization
	void Start () {
		// These assignments replace whatever was set on the public fields in the Inspector with
		// the components on this same object.
		vp = gameObject.GetComponent<VideoPlayer> ();
		aud = gameObject.GetComponent<AudioSource> ();
		ani = GetComponent<Animator> ();
		StartCoroutine ("Video_end");
	}
	public void stop_music(){
		aud.enabled =false;
	}
	public void playmusic(){
		aud.Play ();
	}
	IEnumerator Video_end(){
		
		Scene currentScene = SceneManager.GetActiveScene();
		if(currentScene == SceneManager.GetSceneByName("sick_start_video")){
		ani.Play ("sick_start_video");
		yield return new WaitForSeconds(11);
		Initiate.Fade ("load", Color.black, 2f);	
			// 1 makes loading_scene load sick_game1, and the 2 stored in the normal branch makes
			// it load normal_game1.
			n=1;
			PlayerPrefs.SetInt ("n", n);
		}
		if(currentScene == SceneManager.GetSceneByName("sick_end_video")){
			ani.Play ("sick_end_video");
			yield return new WaitForSeconds(15);
			Initiate.Fade ("intro_sick", Color.black, 2f);
		}
		if(currentScene == SceneManager.GetSceneByName("normal_start_video")){
			ani.Play ("normal_start_video");
			yield return new WaitForSeconds( 10 );
			aud.Pause ();
			Initiate.Fade ("load", Color.black, 2f);
			n = 2;
			PlayerPrefs.SetInt ("n", n);
		}
		if(currentScene == SceneManager.GetSceneByName("normal_end_video")){
			ani.Play ("normal_end_video");
			yield return new WaitForSeconds(13.5f );
			aud.Pause ();
			Initiate.Fade ("intro_sick", Color.black, 2f);
		}	
	}
}
