/*
 * Reads n from PlayerPrefs and loads sick_game1 for 1 or normal_game1 for 2 asynchronously. It
 * shows LoadingScreen and yields each frame until the load completes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class loading_scene : MonoBehaviour {
	public GameObject LoadingScreen;
	public int n;
	// Use this for initialization
	void Start () {
		StartCoroutine (LoadAsyn ());
	}
	IEnumerator LoadAsyn(){
		n = PlayerPrefs.GetInt ("n");
		// Any other value, such as 0 when the key was never saved, loads nothing.
		if(n == 1){
		AsyncOperation operation = SceneManager.LoadSceneAsync ("sick_game1");
			LoadingScreen.SetActive (true);
		while (!operation.isDone) {
				yield return null;
		}
		}
		if(n == 2){
		AsyncOperation operation = SceneManager.LoadSceneAsync ("normal_game1");
		LoadingScreen.SetActive (true);
		while(!operation.isDone){
				yield return null;
			}
		}
		
	}

}
