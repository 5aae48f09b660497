/*
 * Public handlers that switch from the animated camera to mecam with the joystick, set caption
 * lines and play the red_light animation. watch_car waits two seconds, then clears the caption,
 * plays the sick_game1_camera animation and deactivates all_gameobj.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class sick_game1_camera : MonoBehaviour {
	public GameObject mecam;
	public GameObject anicam;
	public GameObject joystick;
	public Text os;
	public Animator anicam_ani;
	public GameObject all_gameobj;
	public Animator light;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void control_move(){
		mecam.SetActive (true);
		anicam.SetActive (false);
		joystick.SetActive (true);
		os.text = "對面就是公園了，但每次經過馬路時的聲音都讓我感到不舒服。\n(往前走至公園)";
	}
	public void changetext(){
		os.text = "小心車！現在是紅燈！";
	}
	public void watch_car(){
		StartCoroutine ("car");
	}
	IEnumerator car(){
		yield return new WaitForSeconds (2f);
		os.text = string.Empty;
		anicam_ani.Play ("sick_game1_camera");
		all_gameobj.SetActive (false);
	}
	public void lighting(){
		light.Play ("red_light");
	}
}
