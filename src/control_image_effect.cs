/*
 * Public methods that show a button, play the camera_dowm animation and swap the caption text.
 * change_os also activates baba one second later through the ba coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class control_image_effect : MonoBehaviour {
	public Animator me;
	public Text os;
	public GameObject btn;
	public GameObject camera_watch_yourself;
	public GameObject baba;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void show_btn() {
		btn.SetActive (true);
	}
	public void Underarm_button(){
	    me.Play ("camera_dowm");
	}

	IEnumerator slow(){
		yield return new WaitForSeconds (4);
		camera_watch_yourself.SetActive (true);	
	}
	public void change_os(){
		os.text = "巴巴巴巴巴....";
		StartCoroutine ("ba");
	}
	/// <summary>
	/// Waits one second after change_os sets the caption, then activates baba.
	/// </summary>
	IEnumerator ba(){
		yield return new WaitForSeconds (1);
		baba.SetActive (true);
	}
	public void change_os2(){
		os.text = "抱抱..";
	}

}
